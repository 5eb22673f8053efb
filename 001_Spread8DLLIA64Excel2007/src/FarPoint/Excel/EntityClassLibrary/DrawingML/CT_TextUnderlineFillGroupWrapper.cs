using System.Xml.Serialization;
using System.ComponentModel;
using System.CodeDom.Compiler;
using System;

namespace FarPoint.Excel.EntityClassLibrary.DrawingML {

	/// <remarks/>
	[XmlType(Namespace="http://schemas.openxmlformats.org/drawingml/2006/main")]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.1432")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.CLSCompliant(false)]
	public class CT_TextUnderlineFillGroupWrapper {
		private object itemField;

		/// <remarks/>
		[XmlElementAttribute("gradFill", typeof(CT_GradientFillProperties))]
		[XmlElementAttribute("noFill", typeof(CT_NoFillProperties))]
		[XmlElementAttribute("grpFill", typeof(CT_GroupFillProperties))]
		[XmlElementAttribute("solidFill", typeof(CT_SolidColorFillProperties))]
		[XmlElementAttribute("pattFill", typeof(CT_PatternFillProperties))]
		public object Item {
			get {
				return this.itemField;
			}
			set {
				this.itemField = value;
			}
		}
	}
}
