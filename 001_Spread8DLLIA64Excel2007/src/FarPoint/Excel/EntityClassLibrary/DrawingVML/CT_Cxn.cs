using FarPoint.Excel.EntityClassLibrary.DrawingML;
using System.Xml.Serialization;
using System.ComponentModel;
using System.CodeDom.Compiler;
using System;

namespace FarPoint.Excel.EntityClassLibrary.DrawingVML {
	/// <summary>
	/// Connection Type
	/// </summary>
	[XmlType(Namespace="http://schemas.openxmlformats.org/drawingml/2006/diagram")]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.1432")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.CLSCompliant(false)]
	public class CT_Cxn {
        public CT_Cxn() 
        {
            this.type = ST_CxnType.parOf;
            this.parTransId = "0";
            this.sibTransId = "0";
            this.presId = "";
        }

		/// <remarks/>
		public CT_OfficeArtExtensionList extLst
		{
			get;
			set;
		}

		/// <remarks/>
		[XmlAttributeAttribute()]
		public string modelId
		{
			get;
			set;
		}

		/// <remarks/>
		[XmlAttributeAttribute()]
		[System.ComponentModel.DefaultValueAttribute(ST_CxnType.parOf)]
		public ST_CxnType type
		{
			get;
			set;
		}

		/// <remarks/>
		[XmlAttributeAttribute()]
		public string srcId
		{
			get;
			set;
		}

		/// <remarks/>
		[XmlAttributeAttribute()]
		public string destId
		{
			get;
			set;
		}

		/// <remarks/>
		[XmlAttributeAttribute()]
		public uint srcOrd
		{
			get;
			set;
		}

		/// <remarks/>
		[XmlAttributeAttribute()]
		public uint destOrd
		{
			get;
			set;
		}

		/// <remarks/>
		[XmlAttributeAttribute()]
		[System.ComponentModel.DefaultValueAttribute("0")]
		public string parTransId
		{
			get;
			set;
		}

		/// <remarks/>
		[XmlAttributeAttribute()]
		[System.ComponentModel.DefaultValueAttribute("0")]
		public string sibTransId
		{
			get;
			set;
		}

		/// <remarks/>
		[XmlAttributeAttribute()]
		[System.ComponentModel.DefaultValueAttribute("")]
		public string presId
		{
			get;
			set;
		}
	}
}
