using System.Xml.Serialization;
using System.ComponentModel;
using System.CodeDom.Compiler;
using System;

namespace FarPoint.Excel.EntityClassLibrary.DrawingML {
	/// <summary>
	/// Boolean Value
	/// </summary>
	[XmlType(Namespace="http://schemas.openxmlformats.org/drawingml/2006/main")]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.1432")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.CLSCompliant(false)]
	public class CT_Boolean {
        public CT_Boolean()
        {
            this.val = false;
        }

		/// <remarks/>
		[XmlAttribute()]
		public bool val
		{
			get;
			set;
		}
	}
}
