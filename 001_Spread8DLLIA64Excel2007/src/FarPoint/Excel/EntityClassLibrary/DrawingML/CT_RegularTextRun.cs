using System.Xml.Serialization;

namespace FarPoint.Excel.EntityClassLibrary.DrawingML
{
	/// <summary>
	/// Regular Text Run
	/// </summary>
	[XmlType(Namespace="http://schemas.openxmlformats.org/drawingml/2006/main")]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.1432")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.CLSCompliant(false)]
	public class CT_RegularTextRun {

		/// <remarks/>
		public CT_TextCharacterProperties rPr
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
	}
}
