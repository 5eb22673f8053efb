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
	public class CT_Hyperlink {
        public CT_Hyperlink()
        {
            this.invalidUrl = "";
            this.action = "";
            this.tgtFrame = "";
            this.tooltip = "";
            this.history = true;
            this.highlightClick = false;
            this.endSnd = false;
        }

		/// <remarks/>
		public CT_EmbeddedWAVAudioFile snd
		{
			get;
			set;
		}

		/// <remarks/>
		public CT_OfficeArtExtensionList extLst
		{
			get;
			set;
		}

		/// <remarks/>
		[XmlAttribute(Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://schemas.openxmlformats.org/officeDocument/2006/relationships")]
		public string id
		{
			get;
			set;
		}

		/// <remarks/>
		[XmlAttributeAttribute()]
		[System.ComponentModel.DefaultValueAttribute("")]
		public string invalidUrl
		{
			get;
			set;
		}

		/// <remarks/>
		[XmlAttributeAttribute()]
		[System.ComponentModel.DefaultValueAttribute("")]
		public string action
		{
			get;
			set;
		}

		/// <remarks/>
		[XmlAttributeAttribute()]
		[System.ComponentModel.DefaultValueAttribute("")]
		public string tgtFrame
		{
			get;
			set;
		}

		/// <remarks/>
		[XmlAttributeAttribute()]
		[System.ComponentModel.DefaultValueAttribute("")]
		public string tooltip
		{
			get;
			set;
		}

		/// <remarks/>
		[XmlAttributeAttribute()]
		[System.ComponentModel.DefaultValueAttribute(true)]
		public bool history
		{
			get;
			set;
		}

		/// <remarks/>
		[XmlAttributeAttribute()]
		[System.ComponentModel.DefaultValueAttribute(false)]
		public bool highlightClick
		{
			get;
			set;
		}

		/// <remarks/>
		[XmlAttributeAttribute()]
		[System.ComponentModel.DefaultValueAttribute(false)]
		public bool endSnd
		{
			get;
			set;
		}
	}
}
