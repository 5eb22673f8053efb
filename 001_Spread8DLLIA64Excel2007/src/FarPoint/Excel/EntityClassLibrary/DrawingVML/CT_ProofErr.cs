/*
 * Wraps one namespace-qualified WordprocessingML attribute of enum type ST_ProofErr. It has no
 * Specified flag, so the serializer always writes it, using the enum's default value when nothing
 * was assigned.
 */
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace FarPoint.Excel.EntityClassLibrary.DrawingVML
{
	[XmlType(Namespace="http://schemas.openxmlformats.org/wordprocessingml/2006/main"), CLSCompliant(false), GeneratedCode("xsd", "2.0.50727.1432"), Serializable, DesignerCategory("code"), DebuggerStepThrough]
	public class CT_ProofErr
	{


		private ST_ProofErr typeField;

		[XmlAttribute(Form=XmlSchemaForm.Qualified)]
		public ST_ProofErr type
		{
			get
			{
				return this.typeField;
			}
			set
			{
				this.typeField = value;
			}
		}

		public CT_ProofErr()
		{
		}
	}
}
