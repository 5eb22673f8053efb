using FarPoint.Excel.EntityClassLibrary.DrawingML;
using System.Xml.Serialization;
using System.ComponentModel;
using System.CodeDom.Compiler;

namespace FarPoint.Excel.EntityClassLibrary.DrawingVML {
	/// <summary>
	/// Color Catelogs
	/// </summary>
	[XmlType(Namespace="http://schemas.openxmlformats.org/drawingml/2006/diagram")]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.1432")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.CLSCompliant(false)]
	public class CT_Colors {
        public CT_Colors()
        {
            this.meth = ST_ClrAppMethod.span;
            this.hueDir = ST_HueDir.cw;
        }
		/// <remarks/>
		[XmlElement("scrgbClr", Namespace="http://schemas.openxmlformats.org/drawingml/2006/main")]
		public CT_ScRgbColor[] scrgbClr
		{
			get;
			set;
		}

		/// <remarks/>
		[XmlElement("srgbClr", Namespace="http://schemas.openxmlformats.org/drawingml/2006/main")]
		public CT_SRgbColor[] srgbClr
		{
			get;
			set;
		}

		/// <remarks/>
		[XmlElement("hslClr", Namespace="http://schemas.openxmlformats.org/drawingml/2006/main")]
		public CT_HslColor[] hslClr
		{
			get;
			set;
		}

		/// <remarks/>
		[XmlElement("sysClr", Namespace="http://schemas.openxmlformats.org/drawingml/2006/main")]
		public CT_SystemColor[] sysClr
		{
			get;
			set;
		}

		/// <remarks/>
		[XmlElement("schemeClr", Namespace="http://schemas.openxmlformats.org/drawingml/2006/main")]
		public CT_SchemeColor[] schemeClr
		{
			get;
			set;
		}

		/// <remarks/>
		[XmlElement("prstClr", Namespace="http://schemas.openxmlformats.org/drawingml/2006/main")]
		public CT_PresetColor[] prstClr
		{
			get;
			set;
		}

		/// <remarks/>
		[XmlAttributeAttribute()]
		[System.ComponentModel.DefaultValueAttribute(ST_ClrAppMethod.span)]
		public ST_ClrAppMethod meth
		{
			get;
			set;
		}

		/// <remarks/>
		[XmlAttributeAttribute()]
		[System.ComponentModel.DefaultValueAttribute(ST_HueDir.cw)]
		public ST_HueDir hueDir
		{
			get;
			set;
		}
	}
}
