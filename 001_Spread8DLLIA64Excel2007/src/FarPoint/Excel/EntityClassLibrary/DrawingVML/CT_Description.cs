using System.Xml.Serialization;
using System.ComponentModel;
using System.CodeDom.Compiler;

namespace FarPoint.Excel.EntityClassLibrary.DrawingVML {

	/// <remarks/>
	[XmlType(Namespace="http://schemas.openxmlformats.org/drawingml/2006/diagram")]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.1432")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.CLSCompliant(false)]
	public class CT_Description {
        public CT_Description() 
        {
            this.lang = "";
        }

		/// <remarks/>
		[XmlAttributeAttribute()]
		[System.ComponentModel.DefaultValueAttribute("")]
		public string lang
		{
			get;
			set;
		}

		/// <remarks/>
		[XmlAttributeAttribute()]
		public string val
		{
			get;
			set;
		}
	}
}
