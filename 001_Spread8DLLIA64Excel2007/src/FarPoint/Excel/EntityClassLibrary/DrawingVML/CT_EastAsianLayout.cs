/*
 * Maps an element of namespace-qualified WordprocessingML attributes onto a plain object so that
 * XmlSerializer can read and write each attribute through the matching public property. The id is
 * kept as text. Each bool or enum attribute is paired with an XmlIgnore flag, and that flag
 * decides whether the attribute appears in the output at all.
 */
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace FarPoint.Excel.EntityClassLibrary.DrawingVML
{
	[Serializable, XmlType(Namespace="http://schemas.openxmlformats.org/wordprocessingml/2006/main"), CLSCompliant(false)]
	[DebuggerStepThrough, GeneratedCode("xsd", "2.0.50727.1432"), DesignerCategory("code")]
	public class CT_EastAsianLayout
	{


		private string idField;

		private bool combineField;

		private bool combineSpecifiedField;

		private ST_CombineBrackets	combineBracketsField;

		private bool combineBracketsSpecifiedField;

		private bool vertField;

		private bool vertSpecifiedField;

		private bool vertCompressField;

		private bool vertCompressSpecifiedField;

		/// <summary>
		/// DataType integer makes the serializer treat the text as an XML integer while still
		/// storing it as a string, so values of any length fit. A null id writes no attribute.
		/// </summary>
		[XmlAttribute(DataType="integer", Form=XmlSchemaForm.Qualified)]
		public string id
		{
			get
			{
				return this.idField;
			}
			set
			{
				this.idField = value;
			}
		}

		[XmlAttribute(Form=XmlSchemaForm.Qualified)]
		public bool combine
		{
			get
			{
				return this.combineField;
			}
			set
			{
				this.combineField = value;
			}
		}

		/// <summary>
		/// XmlSerializer writes combine only when this flag is true, and it sets the flag to true
		/// when the attribute is read. This is how a false combine is told apart from a missing
		/// one. If the flag stays false, the attribute is dropped even after combine was assigned.
		/// </summary>
		[XmlIgnore]
		public bool combineSpecified
		{
			get
			{
				return this.combineSpecifiedField;
			}
			set
			{
				this.combineSpecifiedField = value;
			}
		}

		/// <summary>
		/// An enum cannot be null, so the field holds the enum's default value until it is set.
		/// That value is written only when combineBracketsSpecified is true.
		/// </summary>
		[XmlAttribute(Form=XmlSchemaForm.Qualified)]
		public ST_CombineBrackets	combineBrackets
		{
			get
			{
				return this.combineBracketsField;
			}
			set
			{
				this.combineBracketsField = value;
			}
		}

		[XmlIgnore]
		public bool combineBracketsSpecified
		{
			get
			{
				return this.combineBracketsSpecifiedField;
			}
			set
			{
				this.combineBracketsSpecifiedField = value;
			}
		}

		[XmlAttribute(Form=XmlSchemaForm.Qualified)]
		public bool vert
		{
			get
			{
				return this.vertField;
			}
			set
			{
				this.vertField = value;
			}
		}

		[XmlIgnore]
		public bool vertSpecified
		{
			get
			{
				return this.vertSpecifiedField;
			}
			set
			{
				this.vertSpecifiedField = value;
			}
		}

		[XmlAttribute(Form=XmlSchemaForm.Qualified)]
		public bool vertCompress
		{
			get
			{
				return this.vertCompressField;
			}
			set
			{
				this.vertCompressField = value;
			}
		}

		[XmlIgnore]
		public bool vertCompressSpecified
		{
			get
			{
				return this.vertCompressSpecifiedField;
			}
			set
			{
				this.vertCompressSpecifiedField = value;
			}
		}

		public CT_EastAsianLayout()
		{
		}
	}
}
