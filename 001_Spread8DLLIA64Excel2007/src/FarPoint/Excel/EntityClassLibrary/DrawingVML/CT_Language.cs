/*
 * Holds three namespace-qualified WordprocessingML attributes as strings for XmlSerializer, one
 * per property. No value is parsed or checked here, and any property left null is left out of the
 * written element.
 */
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace FarPoint.Excel.EntityClassLibrary.DrawingVML
{
	[Serializable, XmlType(Namespace="http://schemas.openxmlformats.org/wordprocessingml/2006/main")]
	[DesignerCategory("code"), DebuggerStepThrough, GeneratedCode("xsd", "2.0.50727.1432"), CLSCompliant(false)]
	public class CT_Language
	{
		private string valField;

		private string eastAsiaField;

		private string bidiField;

		/// <summary>
		/// These are reference types, so null already means absent. That is why no Specified flags
		/// are needed here, unlike the bool attributes of CT_EastAsianLayout.
		/// </summary>
		[XmlAttribute(Form=XmlSchemaForm.Qualified)]
		public string val
		{
			get
			{
				return this.valField;
			}
			set
			{
				this.valField = value;
			}
		}

		[XmlAttribute(Form=XmlSchemaForm.Qualified)]
		public string eastAsia
		{
			get
			{
				return this.eastAsiaField;
			}
			set
			{
				this.eastAsiaField = value;
			}
		}

		[XmlAttribute(Form=XmlSchemaForm.Qualified)]
		public string bidi
		{
			get
			{
				return this.bidiField;
			}
			set
			{
				this.bidiField = value;
			}
		}

		public CT_Language()
		{
		}
	}
}
