using FarPoint.Excel.EntityClassLibrary.DrawingML;
using System.Xml.Serialization;

namespace FarPoint.Excel.EntityClassLibrary.DrawingVML
{
	/// <summary>
	/// Whole E2o Formatting
	/// </summary>
	[XmlType(Namespace="http://schemas.openxmlformats.org/drawingml/2006/main")]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.1432")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.CLSCompliant(false)]
	public class CT_WholeE2oFormatting 
	{
		/// <remarks/>
		public CT_LineProperties ln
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
