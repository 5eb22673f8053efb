#pragma warning disable 1591

namespace FarPoint.Excel.EntityClassLibrary.DrawingVML {
	using System.Xml.Serialization;

	/// <remarks/>
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.openxmlformats.org/drawingml/2006/diagram")]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.CLSCompliant(false)]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.1432")]
	[System.Serializable()]
	public class CT_SampleData {
		
		private CT_DataModel dataModelField;

		private bool useDefField;

		public CT_SampleData() {
			this.useDefField = false;
		}
		
		/// <remarks/>
		public CT_DataModel dataModel {
			get {
				return this.dataModelField;
			}
			set {
				this.dataModelField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		[System.ComponentModel.DefaultValueAttribute(false)]
		public bool useDef {
			get {
				return this.useDefField;
			}
			set {
				this.useDefField = value;
			}
		}
	}

	/// <remarks/>
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.openxmlformats.org/drawingml/2006/diagram")]
	[System.Xml.Serialization.XmlRootAttribute("dataModel", Namespace="http://schemas.openxmlformats.org/drawingml/2006/diagram", IsNullable=false)]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.CLSCompliant(false)]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.1432")]
	[System.Serializable()]
	public class CT_DataModel {
		
		private CT_Pt[] ptLstField;
		
		private CT_Cxn[] cxnLstField;
		
		private CT_BackgroundFormatting bgField;
		
		private CT_WholeE2oFormatting wholeField;
		
		private CT_OfficeArtExtensionList extLstField;
		
		/// <remarks/>
		[System.Xml.Serialization.XmlArrayItemAttribute("pt", IsNullable=false)]
		public CT_Pt[] ptLst {
			get {
				return this.ptLstField;
			}
			set {
				this.ptLstField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlArrayItemAttribute("cxn", IsNullable=false)]
		public CT_Cxn[] cxnLst {
			get {
				return this.cxnLstField;
			}
			set {
				this.cxnLstField = value;
			}
		}
		
		/// <remarks/>
		public CT_BackgroundFormatting bg {
			get {
				return this.bgField;
			}
			set {
				this.bgField = value;
			}
		}
		
		/// <remarks/>
		public CT_WholeE2oFormatting whole {
			get {
				return this.wholeField;
			}
			set {
				this.wholeField = value;
			}
		}
		
		/// <remarks/>
		public CT_OfficeArtExtensionList extLst {
			get {
				return this.extLstField;
			}
			set {
				this.extLstField = value;
			}
		}
	}

	/// <remarks/>
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.openxmlformats.org/drawingml/2006/diagram")]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.CLSCompliant(false)]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.1432")]
	[System.Serializable()]
	public class CT_Pt {
		
		private CT_ElemPropSet prSetField;
		
		private CT_ShapeProperties spPrField;
		
		private CT_TextBody tField;
		
		private CT_OfficeArtExtensionList extLstField;
		
		private string modelIdField;
		
		private ST_PtType typeField;
		
		private string cxnIdField;
		
		public CT_Pt() {
			this.typeField = ST_PtType.node;
			this.cxnIdField = "0";
		}
		
		/// <remarks/>
		public CT_ElemPropSet prSet {
			get {
				return this.prSetField;
			}
			set {
				this.prSetField = value;
			}
		}
		
		/// <remarks/>
		public CT_ShapeProperties spPr {
			get {
				return this.spPrField;
			}
			set {
				this.spPrField = value;
			}
		}
		
		/// <remarks/>
		public CT_TextBody t {
			get {
				return this.tField;
			}
			set {
				this.tField = value;
			}
		}
		
		/// <remarks/>
		public CT_OfficeArtExtensionList extLst {
			get {
				return this.extLstField;
			}
			set {
				this.extLstField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string modelId {
			get {
				return this.modelIdField;
			}
			set {
				this.modelIdField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		[System.ComponentModel.DefaultValueAttribute(ST_PtType.node)]
		public ST_PtType type {
			get {
				return this.typeField;
			}
			set {
				this.typeField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		[System.ComponentModel.DefaultValueAttribute("0")]
		public string cxnId {
			get {
				return this.cxnIdField;
			}
			set {
				this.cxnIdField = value;
			}
		}
	}

	/// <remarks/>
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.openxmlformats.org/drawingml/2006/diagram")]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.CLSCompliant(false)]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.1432")]
	[System.Serializable()]
	public class CT_ElemPropSet {
		
		private CT_LayoutVariablePropertySet presLayoutVarsField;
		
		private CT_ShapeStyle styleField;
		
		private string presAssocIDField;
		
		private string presNameField;
		
		private string presStyleLblField;
		
		private int presStyleIdxField;
		
		private bool presStyleIdxFieldSpecified;
		
		private int presStyleCntField;
		
		private bool presStyleCntFieldSpecified;
		
		private string loTypeIdField;
		
		private string loCatIdField;
		
		private string qsTypeIdField;
		
		private string qsCatIdField;
		
		private string csTypeIdField;
		
		private string csCatIdField;
		
		private bool coherent3DOffField;
		
		private bool coherent3DOffFieldSpecified;
		
		private string phldrTField;
		
		private bool phldrField;
		
		private bool phldrFieldSpecified;
		
		private int custAngField;
		
		private bool custAngFieldSpecified;
		
		private bool custFlipVertField;
		
		private bool custFlipVertFieldSpecified;
		
		private bool custFlipHorField;
		
		private bool custFlipHorFieldSpecified;
		
		private int custSzXField;
		
		private bool custSzXFieldSpecified;
		
		private int custSzYField;
		
		private bool custSzYFieldSpecified;
		
		private int custScaleXField;
		
		private bool custScaleXFieldSpecified;
		
		private int custScaleYField;
		
		private bool custScaleYFieldSpecified;
		
		private bool custTField;
		
		private bool custTFieldSpecified;
		
		private int custLinFactXField;
		
		private bool custLinFactXFieldSpecified;
		
		private int custLinFactYField;
		
		private bool custLinFactYFieldSpecified;
		
		private int custLinFactNeighborXField;
		
		private bool custLinFactNeighborXFieldSpecified;
		
		private int custLinFactNeighborYField;
		
		private bool custLinFactNeighborYFieldSpecified;
		
		private int custRadScaleRadField;
		
		private bool custRadScaleRadFieldSpecified;
		
		private int custRadScaleIncField;
		
		private bool custRadScaleIncFieldSpecified;
		
		/// <remarks/>
		public CT_LayoutVariablePropertySet presLayoutVars {
			get {
				return this.presLayoutVarsField;
			}
			set {
				this.presLayoutVarsField = value;
			}
		}
		
		/// <remarks/>
		public CT_ShapeStyle style {
			get {
				return this.styleField;
			}
			set {
				this.styleField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string presAssocID {
			get {
				return this.presAssocIDField;
			}
			set {
				this.presAssocIDField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string presName {
			get {
				return this.presNameField;
			}
			set {
				this.presNameField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string presStyleLbl {
			get {
				return this.presStyleLblField;
			}
			set {
				this.presStyleLblField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public int presStyleIdx {
			get {
				return this.presStyleIdxField;
			}
			set {
				this.presStyleIdxField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool presStyleIdxSpecified {
			get {
				return this.presStyleIdxFieldSpecified;
			}
			set {
				this.presStyleIdxFieldSpecified = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public int presStyleCnt {
			get {
				return this.presStyleCntField;
			}
			set {
				this.presStyleCntField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool presStyleCntSpecified {
			get {
				return this.presStyleCntFieldSpecified;
			}
			set {
				this.presStyleCntFieldSpecified = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string loTypeId {
			get {
				return this.loTypeIdField;
			}
			set {
				this.loTypeIdField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string loCatId {
			get {
				return this.loCatIdField;
			}
			set {
				this.loCatIdField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string qsTypeId {
			get {
				return this.qsTypeIdField;
			}
			set {
				this.qsTypeIdField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string qsCatId {
			get {
				return this.qsCatIdField;
			}
			set {
				this.qsCatIdField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string csTypeId {
			get {
				return this.csTypeIdField;
			}
			set {
				this.csTypeIdField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string csCatId {
			get {
				return this.csCatIdField;
			}
			set {
				this.csCatIdField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public bool coherent3DOff {
			get {
				return this.coherent3DOffField;
			}
			set {
				this.coherent3DOffField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool coherent3DOffSpecified {
			get {
				return this.coherent3DOffFieldSpecified;
			}
			set {
				this.coherent3DOffFieldSpecified = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string phldrT {
			get {
				return this.phldrTField;
			}
			set {
				this.phldrTField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public bool phldr {
			get {
				return this.phldrField;
			}
			set {
				this.phldrField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool phldrSpecified {
			get {
				return this.phldrFieldSpecified;
			}
			set {
				this.phldrFieldSpecified = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public int custAng {
			get {
				return this.custAngField;
			}
			set {
				this.custAngField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool custAngSpecified {
			get {
				return this.custAngFieldSpecified;
			}
			set {
				this.custAngFieldSpecified = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public bool custFlipVert {
			get {
				return this.custFlipVertField;
			}
			set {
				this.custFlipVertField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool custFlipVertSpecified {
			get {
				return this.custFlipVertFieldSpecified;
			}
			set {
				this.custFlipVertFieldSpecified = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public bool custFlipHor {
			get {
				return this.custFlipHorField;
			}
			set {
				this.custFlipHorField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool custFlipHorSpecified {
			get {
				return this.custFlipHorFieldSpecified;
			}
			set {
				this.custFlipHorFieldSpecified = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public int custSzX {
			get {
				return this.custSzXField;
			}
			set {
				this.custSzXField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool custSzXSpecified {
			get {
				return this.custSzXFieldSpecified;
			}
			set {
				this.custSzXFieldSpecified = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public int custSzY {
			get {
				return this.custSzYField;
			}
			set {
				this.custSzYField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool custSzYSpecified {
			get {
				return this.custSzYFieldSpecified;
			}
			set {
				this.custSzYFieldSpecified = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public int custScaleX {
			get {
				return this.custScaleXField;
			}
			set {
				this.custScaleXField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool custScaleXSpecified {
			get {
				return this.custScaleXFieldSpecified;
			}
			set {
				this.custScaleXFieldSpecified = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public int custScaleY {
			get {
				return this.custScaleYField;
			}
			set {
				this.custScaleYField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool custScaleYSpecified {
			get {
				return this.custScaleYFieldSpecified;
			}
			set {
				this.custScaleYFieldSpecified = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public bool custT {
			get {
				return this.custTField;
			}
			set {
				this.custTField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool custTSpecified {
			get {
				return this.custTFieldSpecified;
			}
			set {
				this.custTFieldSpecified = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public int custLinFactX {
			get {
				return this.custLinFactXField;
			}
			set {
				this.custLinFactXField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool custLinFactXSpecified {
			get {
				return this.custLinFactXFieldSpecified;
			}
			set {
				this.custLinFactXFieldSpecified = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public int custLinFactY {
			get {
				return this.custLinFactYField;
			}
			set {
				this.custLinFactYField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool custLinFactYSpecified {
			get {
				return this.custLinFactYFieldSpecified;
			}
			set {
				this.custLinFactYFieldSpecified = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public int custLinFactNeighborX {
			get {
				return this.custLinFactNeighborXField;
			}
			set {
				this.custLinFactNeighborXField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool custLinFactNeighborXSpecified {
			get {
				return this.custLinFactNeighborXFieldSpecified;
			}
			set {
				this.custLinFactNeighborXFieldSpecified = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public int custLinFactNeighborY {
			get {
				return this.custLinFactNeighborYField;
			}
			set {
				this.custLinFactNeighborYField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool custLinFactNeighborYSpecified {
			get {
				return this.custLinFactNeighborYFieldSpecified;
			}
			set {
				this.custLinFactNeighborYFieldSpecified = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public int custRadScaleRad {
			get {
				return this.custRadScaleRadField;
			}
			set {
				this.custRadScaleRadField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool custRadScaleRadSpecified {
			get {
				return this.custRadScaleRadFieldSpecified;
			}
			set {
				this.custRadScaleRadFieldSpecified = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public int custRadScaleInc {
			get {
				return this.custRadScaleIncField;
			}
			set {
				this.custRadScaleIncField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool custRadScaleIncSpecified {
			get {
				return this.custRadScaleIncFieldSpecified;
			}
			set {
				this.custRadScaleIncFieldSpecified = value;
			}
		}
	}

}

#pragma warning restore 1591
