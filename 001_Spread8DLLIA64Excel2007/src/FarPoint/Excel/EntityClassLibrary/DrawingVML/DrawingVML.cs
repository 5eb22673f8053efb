using System.Xml.Serialization;
namespace FarPoint.Excel.EntityClassLibrary.DrawingVML
{
	[System.Serializable]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.1432")]
	[System.Xml.Serialization.XmlRootAttribute("stroke", Namespace="urn:schemas-microsoft-com:vml", IsNullable=false)]
	[System.Diagnostics.DebuggerStepThroughAttribute]
	[System.CLSCompliantAttribute(false)]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-microsoft-com:vml")]
	public class CT_Stroke
	{
		[System.Xml.Serialization.XmlElementAttribute(Namespace="urn:schemas-microsoft-com:office:office")]
		public CT_StrokeChild left { get; set; }

		[System.Xml.Serialization.XmlElementAttribute(Namespace="urn:schemas-microsoft-com:office:office")]
		public CT_StrokeChild top { get; set; }

		[System.Xml.Serialization.XmlElementAttribute(Namespace="urn:schemas-microsoft-com:office:office")]
		public CT_StrokeChild right { get; set; }

		[System.Xml.Serialization.XmlElementAttribute(Namespace="urn:schemas-microsoft-com:office:office")]
		public CT_StrokeChild bottom { get; set; }

		[System.Xml.Serialization.XmlElementAttribute(Namespace="urn:schemas-microsoft-com:office:office")]
		public CT_StrokeChild column { get; set; }

		[System.Xml.Serialization.XmlAttributeAttribute]
		public string id { get; set; }

		[System.Xml.Serialization.XmlAttributeAttribute]
		public ST_TrueFalse on { get; set; }

		[System.Xml.Serialization.XmlIgnoreAttribute]
		public bool onSpecified { get; set; }

		[System.Xml.Serialization.XmlAttributeAttribute]
		public string weight { get; set; }

		[System.Xml.Serialization.XmlAttributeAttribute]
		public string color { get; set; }

		[System.Xml.Serialization.XmlAttributeAttribute]
		public string opacity { get; set; }

		[System.Xml.Serialization.XmlAttributeAttribute]
		public ST_StrokeLineStyle linestyle { get; set; }

		[System.Xml.Serialization.XmlIgnoreAttribute]
		public bool linestyleSpecified { get; set; }

		[System.Xml.Serialization.XmlAttributeAttribute]
		public decimal miterlimit { get; set; }

		[System.Xml.Serialization.XmlIgnoreAttribute]
		public bool miterlimitSpecified { get; set; }

		[System.Xml.Serialization.XmlAttributeAttribute]
		public ST_StrokeJoinStyle joinstyle { get; set; }

		[System.Xml.Serialization.XmlIgnoreAttribute]
		public bool joinstyleSpecified { get; set; }

		[System.Xml.Serialization.XmlAttributeAttribute]
		public ST_StrokeEndCap endcap { get; set; }

		[System.Xml.Serialization.XmlIgnoreAttribute]
		public bool endcapSpecified { get; set; }

		[System.Xml.Serialization.XmlAttributeAttribute]
		public string dashstyle { get; set; }

		[System.Xml.Serialization.XmlAttributeAttribute]
		public ST_FillType1 filltype { get; set; }

		[System.Xml.Serialization.XmlIgnoreAttribute]
		public bool filltypeSpecified { get; set; }

		[System.Xml.Serialization.XmlAttributeAttribute]
		public string src { get; set; }

		[System.Xml.Serialization.XmlAttributeAttribute]
		public ST_ImageAspect imageaspect { get; set; }

		[System.Xml.Serialization.XmlIgnoreAttribute]
		public bool imageaspectSpecified { get; set; }

		[System.Xml.Serialization.XmlAttributeAttribute]
		public string imagesize { get; set; }

		[System.Xml.Serialization.XmlAttributeAttribute]
		public ST_TrueFalse imagealignshape { get; set; }

		[System.Xml.Serialization.XmlIgnoreAttribute]
		public bool imagealignshapeSpecified { get; set; }

		[System.Xml.Serialization.XmlAttributeAttribute]
		public string color2 { get; set; }

		[System.Xml.Serialization.XmlAttributeAttribute]
		public ST_StrokeArrowType startarrow { get; set; }

		[System.Xml.Serialization.XmlIgnoreAttribute]
		public bool startarrowSpecified { get; set; }

		[System.Xml.Serialization.XmlAttributeAttribute]
		public ST_StrokeArrowWidth startarrowwidth { get; set; }

		[System.Xml.Serialization.XmlIgnoreAttribute]
		public bool startarrowwidthSpecified { get; set; }

		[System.Xml.Serialization.XmlAttributeAttribute]
		public ST_StrokeArrowLength startarrowlength { get; set; }

		[System.Xml.Serialization.XmlIgnoreAttribute]
		public bool startarrowlengthSpecified { get; set; }

		[System.Xml.Serialization.XmlAttributeAttribute]
		public ST_StrokeArrowType endarrow { get; set; }

		[System.Xml.Serialization.XmlIgnoreAttribute]
		public bool endarrowSpecified { get; set; }

		[System.Xml.Serialization.XmlAttributeAttribute]
		public ST_StrokeArrowWidth endarrowwidth { get; set; }

		[System.Xml.Serialization.XmlIgnoreAttribute]
		public bool endarrowwidthSpecified { get; set; }

		[System.Xml.Serialization.XmlAttributeAttribute]
		public ST_StrokeArrowLength endarrowlength { get; set; }

		[System.Xml.Serialization.XmlIgnoreAttribute]
		public bool endarrowlengthSpecified { get; set; }

		[System.Xml.Serialization.XmlAttributeAttribute(Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="urn:schemas-microsoft-com:office:office")]
		public string href { get; set; }

		[System.Xml.Serialization.XmlAttributeAttribute(Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="urn:schemas-microsoft-com:office:office")]
		public string althref { get; set; }

		[System.Xml.Serialization.XmlAttributeAttribute(Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="urn:schemas-microsoft-com:office:office")]
		public string title { get; set; }

		[System.Xml.Serialization.XmlAttributeAttribute(Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="urn:schemas-microsoft-com:office:office")]
		public ST_TrueFalse forcedash { get; set; }

		[System.Xml.Serialization.XmlIgnoreAttribute]
		public bool forcedashSpecified { get; set; }

		[System.Xml.Serialization.XmlAttributeAttribute("id", Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://schemas.openxmlformats.org/officeDocument/2006/relationships")]
		public string id1 { get; set; }

		[System.Xml.Serialization.XmlAttributeAttribute]
		public ST_TrueFalse insetpen { get; set; }

		[System.Xml.Serialization.XmlIgnoreAttribute]
		public bool insetpenSpecified { get; set; }

		[System.Xml.Serialization.XmlAttributeAttribute(Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="urn:schemas-microsoft-com:office:office")]
		public string relid { get; set; }

		public CT_Stroke()
		{}
	}

	[System.Serializable]
	[System.CLSCompliantAttribute(false)]
	[System.Diagnostics.DebuggerStepThroughAttribute]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-microsoft-com:office:office")]
	[System.Xml.Serialization.XmlRootAttribute("left", Namespace="urn:schemas-microsoft-com:office:office", IsNullable=false)]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.1432")]
	public class CT_StrokeChild
	{
		[System.Xml.Serialization.XmlAttributeAttribute(Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="urn:schemas-microsoft-com:vml")]
		public ST_Ext ext { get; set; }

		[System.Xml.Serialization.XmlIgnoreAttribute]
		public bool extSpecified { get; set; }

		[System.Xml.Serialization.XmlAttributeAttribute]
		public ST_TrueFalse on { get; set; }

		[System.Xml.Serialization.XmlIgnoreAttribute]
		public bool onSpecified { get; set; }

		[System.Xml.Serialization.XmlAttributeAttribute]
		public string weight { get; set; }

		[System.Xml.Serialization.XmlAttributeAttribute]
		public string color { get; set; }

		[System.Xml.Serialization.XmlAttributeAttribute]
		public string color2 { get; set; }

		[System.Xml.Serialization.XmlAttributeAttribute]
		public string opacity { get; set; }

		[System.Xml.Serialization.XmlAttributeAttribute]
		public ST_StrokeLineStyle linestyle { get; set; }

		[System.Xml.Serialization.XmlIgnoreAttribute]
		public bool linestyleSpecified { get; set; }

		[System.Xml.Serialization.XmlAttributeAttribute]
		public decimal miterlimit { get; set; }

		[System.Xml.Serialization.XmlIgnoreAttribute]
		public bool miterlimitSpecified { get; set; }

		[System.Xml.Serialization.XmlAttributeAttribute]
		public ST_StrokeJoinStyle joinstyle { get; set; }

		[System.Xml.Serialization.XmlIgnoreAttribute]
		public bool joinstyleSpecified { get; set; }

		[System.Xml.Serialization.XmlAttributeAttribute]
		public ST_StrokeEndCap endcap { get; set; }

		[System.Xml.Serialization.XmlIgnoreAttribute]
		public bool endcapSpecified { get; set; }

		[System.Xml.Serialization.XmlAttributeAttribute]
		public string dashstyle { get; set; }

		[System.Xml.Serialization.XmlAttributeAttribute]
		public ST_TrueFalse insetpen { get; set; }

		[System.Xml.Serialization.XmlIgnoreAttribute]
		public bool insetpenSpecified { get; set; }

		[System.Xml.Serialization.XmlAttributeAttribute]
		public ST_FillType1 filltype { get; set; }

		[System.Xml.Serialization.XmlIgnoreAttribute]
		public bool filltypeSpecified { get; set; }

		[System.Xml.Serialization.XmlAttributeAttribute]
		public string src { get; set; }

		[System.Xml.Serialization.XmlAttributeAttribute]
		public ST_ImageAspect imageaspect { get; set; }

		[System.Xml.Serialization.XmlIgnoreAttribute]
		public bool imageaspectSpecified { get; set; }

		[System.Xml.Serialization.XmlAttributeAttribute]
		public string imagesize { get; set; }

		[System.Xml.Serialization.XmlAttributeAttribute]
		public ST_TrueFalse imagealignshape { get; set; }

		[System.Xml.Serialization.XmlIgnoreAttribute]
		public bool imagealignshapeSpecified { get; set; }

		[System.Xml.Serialization.XmlAttributeAttribute]
		public ST_StrokeArrowType startarrow { get; set; }

		[System.Xml.Serialization.XmlIgnoreAttribute]
		public bool startarrowSpecified { get; set; }

		[System.Xml.Serialization.XmlAttributeAttribute]
		public ST_StrokeArrowWidth startarrowwidth { get; set; }

		[System.Xml.Serialization.XmlIgnoreAttribute]
		public bool startarrowwidthSpecified { get; set; }

		[System.Xml.Serialization.XmlAttributeAttribute]
		public ST_StrokeArrowLength startarrowlength { get; set; }

		[System.Xml.Serialization.XmlIgnoreAttribute]
		public bool startarrowlengthSpecified { get; set; }

		[System.Xml.Serialization.XmlAttributeAttribute]
		public ST_StrokeArrowType endarrow { get; set; }

		[System.Xml.Serialization.XmlIgnoreAttribute]
		public bool endarrowSpecified { get; set; }

		[System.Xml.Serialization.XmlAttributeAttribute]
		public ST_StrokeArrowWidth endarrowwidth { get; set; }

		[System.Xml.Serialization.XmlIgnoreAttribute]
		public bool endarrowwidthSpecified { get; set; }

		[System.Xml.Serialization.XmlAttributeAttribute]
		public ST_StrokeArrowLength endarrowlength { get; set; }

		[System.Xml.Serialization.XmlIgnoreAttribute]
		public bool endarrowlengthSpecified { get; set; }

		[System.Xml.Serialization.XmlAttributeAttribute(Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
		public string href { get; set; }

		[System.Xml.Serialization.XmlAttributeAttribute(Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
		public string althref { get; set; }

		[System.Xml.Serialization.XmlAttributeAttribute(Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
		public string title { get; set; }

		[System.Xml.Serialization.XmlAttributeAttribute(Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
		public ST_TrueFalse forcedash { get; set; }

		[System.Xml.Serialization.XmlIgnoreAttribute]
		public bool forcedashSpecified { get; set; }
	}

	[System.Serializable]
	[System.CLSCompliantAttribute(false)]
	[System.Xml.Serialization.XmlRootAttribute("textbox", Namespace="urn:schemas-microsoft-com:vml", IsNullable=false)]
	[System.Diagnostics.DebuggerStepThroughAttribute]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.1432")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-microsoft-com:vml")]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	public class CT_Textbox
	{
		[System.Xml.Serialization.XmlElementAttribute("txbxContent", Namespace="http://schemas.openxmlformats.org/wordprocessingml/2006/main")]
		public CT_TxbxContent Item { get; set; }

		[System.Xml.Serialization.XmlAttributeAttribute]
		public string id { get; set; }

		[System.Xml.Serialization.XmlAttributeAttribute]
		public string style { get; set; }

		[System.Xml.Serialization.XmlAttributeAttribute]
		public string inset { get; set; }

		[System.Xml.Serialization.XmlAttributeAttribute(Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="urn:schemas-microsoft-com:office:office")]
		public ST_TrueFalse singleclick { get; set; }

		[System.Xml.Serialization.XmlIgnoreAttribute]
		public bool singleclickSpecified { get; set; }

		[System.Xml.Serialization.XmlAttributeAttribute(Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="urn:schemas-microsoft-com:office:office"), System.ComponentModel.DefaultValueAttribute(ST_InsetMode.custom)]
		public ST_InsetMode insetmode { get; set; }

		[System.Xml.Serialization.XmlIgnoreAttribute]
		public bool insetmodeSpecified { get; set; }

		public CT_Textbox()
		{
			this.insetmode = ST_InsetMode.custom;
		}
	}

	[System.Serializable]
	[System.Diagnostics.DebuggerStepThroughAttribute]
	[System.CLSCompliantAttribute(false)]
	[System.Xml.Serialization.XmlRootAttribute("textpath", Namespace="urn:schemas-microsoft-com:vml", IsNullable=false)]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.1432")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-microsoft-com:vml")]
	public class CT_TextPath
	{
		[System.Xml.Serialization.XmlAttributeAttribute]
		public string id { get; set; }

		[System.Xml.Serialization.XmlAttributeAttribute]
		public string style { get; set; }

		[System.Xml.Serialization.XmlAttributeAttribute]
		public ST_TrueFalse on { get; set; }

		[System.Xml.Serialization.XmlIgnoreAttribute]
		public bool onSpecified { get; set; }

		[System.Xml.Serialization.XmlAttributeAttribute]
		public ST_TrueFalse fitshape { get; set; }

		[System.Xml.Serialization.XmlIgnoreAttribute]
		public bool fitshapeSpecified { get; set; }

		[System.Xml.Serialization.XmlAttributeAttribute]
		public ST_TrueFalse fitpath { get; set; }

		[System.Xml.Serialization.XmlIgnoreAttribute]
		public bool fitpathSpecified { get; set; }

		[System.Xml.Serialization.XmlAttributeAttribute]
		public ST_TrueFalse trim { get; set; }

		[System.Xml.Serialization.XmlIgnoreAttribute]
		public bool trimSpecified { get; set; }

		[System.Xml.Serialization.XmlAttributeAttribute]
		public ST_TrueFalse xscale { get; set; }

		[System.Xml.Serialization.XmlIgnoreAttribute]
		public bool xscaleSpecified { get; set; }

		[System.Xml.Serialization.XmlAttributeAttribute]
		public string @string { get; set; }
	}
}
