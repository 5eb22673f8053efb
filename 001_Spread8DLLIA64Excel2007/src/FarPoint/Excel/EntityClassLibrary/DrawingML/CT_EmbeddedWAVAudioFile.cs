using System.Xml.Serialization;

namespace FarPoint.Excel.EntityClassLibrary.DrawingML
{
	/// <remarks/>
	[XmlType(Namespace="http://schemas.openxmlformats.org/drawingml/2006/main")]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.1432")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.CLSCompliant(false)]
	public class CT_EmbeddedWAVAudioFile {
        public CT_EmbeddedWAVAudioFile()
        {
            this.name = "";
        }

		/// <remarks/>
		[XmlAttribute(Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://schemas.openxmlformats.org/officeDocument/2006/relationships")]
		public string embed
		{
			get;
			set;
		}

		/// <remarks/>
		[XmlAttributeAttribute()]
		[System.ComponentModel.DefaultValueAttribute("")]
		public string name
		{
			get;
			set;
		}
	}
}
