using System.Xml.Serialization;

namespace FarPoint.Excel.EntityClassLibrary.DrawingML
{
	/// <summary>
	/// Text Paragraphs
	/// </summary>
	[XmlType(Namespace="http://schemas.openxmlformats.org/drawingml/2006/main")]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.1432")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.CLSCompliant(false)]
	public class CT_TextParagraph {

		/// <remarks/>
		public CT_TextParagraphProperties pPr
		{
			get;
			set;
		}

		/// <remarks/>
		[XmlElement("r")]
		public CT_RegularTextRun[] r
		{
			get;
			set;
		}

		/// <remarks/>
		[XmlElement("br")]
		public CT_TextLineBreak[] br
		{
			get;
			set;
		}

		/// <remarks/>
		[XmlElement("fld")]
		public CT_TextField[] fld
		{
			get;
			set;
		}

		/// <remarks/>
		public CT_TextCharacterProperties endParaRPr
		{
			get;
			set;
		}

	}
}
