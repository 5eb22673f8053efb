/*
 * Defines two attribute-only WordprocessingML records for XmlSerializer, where CT_PermStart
 * extends CT_Perm with more attributes. The XmlInclude on CT_Perm lets a CT_PermStart be read or
 * written where a CT_Perm is declared. Every attribute is namespace-qualified.
 */
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace FarPoint.Excel.EntityClassLibrary.DrawingVML
{
	[XmlType(Namespace="http://schemas.openxmlformats.org/wordprocessingml/2006/main"), XmlInclude(typeof(CT_PermStart)), DesignerCategory("code"), Serializable, DebuggerStepThrough, CLSCompliant(false), GeneratedCode("xsd", "2.0.50727.1432")]
	public class CT_Perm
	{
		private string idField;

		private ST_DisplacedByCustomXml displacedByCustomXmlField;

		private bool displacedByCustomXmlSpecifiedField;

		[XmlAttribute(Form=XmlSchemaForm.Qualified)]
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
		public ST_DisplacedByCustomXml displacedByCustomXml
		{
			get
			{
				return this.displacedByCustomXmlField;
			}
			set
			{
				this.displacedByCustomXmlField = value;
			}
		}

		/// <summary>
		/// displacedByCustomXml is an enum and cannot be null. It reaches the output only when this
		/// flag is true, and reading the attribute sets the flag.
		/// </summary>
		[XmlIgnore]
		public bool displacedByCustomXmlSpecified
		{
			get
			{
				return this.displacedByCustomXmlSpecifiedField;
			}
			set
			{
				this.displacedByCustomXmlSpecifiedField = value;
			}
		}

		public CT_Perm()
		{
		}
	}

	[XmlType(Namespace="http://schemas.openxmlformats.org/wordprocessingml/2006/main"), DesignerCategory("code"), Serializable, DebuggerStepThrough, GeneratedCode("xsd", "2.0.50727.1432"), CLSCompliant(false)]
	public class CT_PermStart : CT_Perm
	{


		/// <summary>
		/// A CT_PermStart serializes the inherited id and displacedByCustomXml attributes alongside
		/// these.
		/// </summary>
		private ST_EdGrp edGrpField;

		private bool edGrpSpecifiedField;

		private string edField;

		private string colFirstField;

		private string colLastField;

		[XmlAttribute(Form=XmlSchemaForm.Qualified)]
		public ST_EdGrp edGrp
		{
			get
			{
				return this.edGrpField;
			}
			set
			{
				this.edGrpField = value;
			}
		}

		/// <summary>
		/// edGrp follows the same Specified rule as displacedByCustomXml. ed, colFirst and colLast
		/// are strings and are left out when null.
		/// </summary>
		[XmlIgnore]
		public bool edGrpSpecified
		{
			get
			{
				return this.edGrpSpecifiedField;
			}
			set
			{
				this.edGrpSpecifiedField = value;
			}
		}

		[XmlAttribute(Form=XmlSchemaForm.Qualified)]
		public string ed
		{
			get
			{
				return this.edField;
			}
			set
			{
				this.edField = value;
			}
		}

		/// <summary>
		/// colFirst and colLast are xs:integer text kept as strings. The class stores the two
		/// values independently and does not compare them.
		/// </summary>
		[XmlAttribute(DataType="integer", Form=XmlSchemaForm.Qualified)]
		public string colFirst
		{
			get
			{
				return this.colFirstField;
			}
			set
			{
				this.colFirstField = value;
			}
		}

		[XmlAttribute(DataType="integer", Form=XmlSchemaForm.Qualified)]
		public string colLast
		{
			get
			{
				return this.colLastField;
			}
			set
			{
				this.colLastField = value;
			}
		}

		public CT_PermStart()
		{
		}
	}
}
