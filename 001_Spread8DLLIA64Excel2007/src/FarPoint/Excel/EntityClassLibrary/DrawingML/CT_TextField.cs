using System.Xml.Serialization;
using System.ComponentModel;
using System.CodeDom.Compiler;
using System;

namespace FarPoint.Excel.EntityClassLibrary.DrawingML {
	/// <summary>
	/// Text Field
	/// </summary>
	[XmlType(Namespace="http://schemas.openxmlformats.org/drawingml/2006/main")]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.1432")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.CLSCompliant(false)]
	public class CT_TextField {

		/// <remarks/>
		public CT_TextCharacterProperties rPr
		{
			get;
			set;
		}

		/// <remarks/>
		public CT_TextParagraphProperties pPr
		{
			get;
			set;
		}

		/// <remarks/>
		public string t
		{
			get;
			set;
		}

		/// <remarks/>
		[XmlAttributeAttribute(DataType="token")]
		public string id
		{
			get;
			set;
		}

		/// <remarks/>
		[XmlAttributeAttribute()]
		public string type
		{
			get;
			set;
		}
	}
}
