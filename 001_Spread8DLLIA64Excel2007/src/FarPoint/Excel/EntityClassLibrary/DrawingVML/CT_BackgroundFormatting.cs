using FarPoint.Excel.EntityClassLibrary.DrawingML;
using System.Xml.Serialization;

namespace FarPoint.Excel.EntityClassLibrary.DrawingVML
{
	/// <summary>
	/// Background Formatting
	/// </summary>
	[XmlType(Namespace="http://schemas.openxmlformats.org/drawingml/2006/main")]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.1432")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.CLSCompliant(false)]
	public class CT_BackgroundFormatting {

		/// <remarks/>
		public CT_NoFillProperties noFill
		{
			get;
			set;
		}

		/// <remarks/>
		public CT_SolidColorFillProperties solidFill
		{
			get;
			set;
		}

		/// <remarks/>
		public CT_GradientFillProperties gradFill
		{
			get;
			set;
		}

		/// <remarks/>
		public CT_PatternFillProperties pattFill
		{
			get;
			set;
		}

		/// <remarks/>
		public CT_GroupFillProperties grpFill
		{
			get;
			set;
		}

		/// <remarks/>
		public CT_EffectList effectLst
		{
			get;
			set;
		}

		/// <remarks/>
		public CT_EffectContainer effectDag
		{
			get;
			set;
		}
	}
}
