#pragma warning disable 1591

using FarPoint.Excel.EntityClassLibrary.DrawingML;

namespace FarPoint.Excel.EntityClassLibrary.DrawingVML {
	
	
	/// <remarks/>
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.openxmlformats.org/drawingml/2006/diagram")]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CLSCompliant(false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.1432")]
	[System.Serializable()]
	public class CT_NumericRule {
		
		private CT_OfficeArtExtensionList extLstField;

		private ST_ConstraintType typeField;

		private ST_ConstraintRelationship forField;
		
		private string forNameField;

		private ST_ElementType[] ptTypeField;

		private double valField;

		private double factField;

		private double maxField;

		public CT_NumericRule() {
			this.forField = ST_ConstraintRelationship.self;
			this.forNameField = "";
			this.ptTypeField = new ST_ElementType[1];
			this.valField = ((double)(0));
			this.factField = ((double)(0));
			this.maxField = ((double)(0));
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
		public ST_ConstraintType type {
			get {
				return this.typeField;
			}
			set {
				this.typeField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		[System.ComponentModel.DefaultValueAttribute(ST_ConstraintRelationship.self)]
		public ST_ConstraintRelationship @for {
			get {
				return this.forField;
			}
			set {
				this.forField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		[System.ComponentModel.DefaultValueAttribute("")]
		public string forName {
			get {
				return this.forNameField;
			}
			set {
				this.forNameField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public ST_ElementType[] ptType {
			get {
				return this.ptTypeField;
			}
			set {
				this.ptTypeField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		[System.ComponentModel.DefaultValueAttribute(0)]
		public double val {
			get {
				return this.valField;
			}
			set {
				this.valField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		[System.ComponentModel.DefaultValueAttribute(0)]
		public double fact {
			get {
				return this.factField;
			}
			set {
				this.factField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		[System.ComponentModel.DefaultValueAttribute(0)]
		public double max {
			get {
				return this.maxField;
			}
			set {
				this.maxField = value;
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
	public class CT_Shape {
		
		private CT_Adj[] adjLstField;

		private CT_OfficeArtExtensionList extLstField;

		private double rotField;
		
		private string typeField;

		private string blipField;

		private int zOrderOffField;

		private bool hideGeomField;

		private bool lkTxEntryField;

		private bool blipPhldrField;

		public CT_Shape() {
			this.rotField = ((double)(0));
			this.typeField = "none";
			this.blipField = "";
			this.zOrderOffField = 0;
			this.hideGeomField = false;
			this.lkTxEntryField = false;
			this.blipPhldrField = false;
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlArrayItemAttribute("adj", IsNullable=false)]
		public CT_Adj[] adjLst {
			get {
				return this.adjLstField;
			}
			set {
				this.adjLstField = value;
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
		[System.ComponentModel.DefaultValueAttribute(0)]
		public double rot {
			get {
				return this.rotField;
			}
			set {
				this.rotField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		[System.ComponentModel.DefaultValueAttribute("none")]
		public string type {
			get {
				return this.typeField;
			}
			set {
				this.typeField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute(Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://schemas.openxmlformats.org/officeDocument/2006/relationships")]
		[System.ComponentModel.DefaultValueAttribute("")]
		public string blip {
			get {
				return this.blipField;
			}
			set {
				this.blipField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		[System.ComponentModel.DefaultValueAttribute(0)]
		public int zOrderOff {
			get {
				return this.zOrderOffField;
			}
			set {
				this.zOrderOffField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		[System.ComponentModel.DefaultValueAttribute(false)]
		public bool hideGeom {
			get {
				return this.hideGeomField;
			}
			set {
				this.hideGeomField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		[System.ComponentModel.DefaultValueAttribute(false)]
		public bool lkTxEntry {
			get {
				return this.lkTxEntryField;
			}
			set {
				this.lkTxEntryField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		[System.ComponentModel.DefaultValueAttribute(false)]
		public bool blipPhldr {
			get {
				return this.blipPhldrField;
			}
			set {
				this.blipPhldrField = value;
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
	public class CT_Adj {
		
		private uint idxField;

		private double valField;

		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public uint idx {
			get {
				return this.idxField;
			}
			set {
				this.idxField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public double val {
			get {
				return this.valField;
			}
			set {
				this.valField = value;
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
	public class CT_LayoutVariablePropertySet {
		
		private CT_OrgChart orgChartField;

		private CT_ChildMax chMaxField;

		private CT_ChildPref chPrefField;

		private CT_BulletEnabled bulletEnabledField;
		
		private CT_Direction dirField;

		private CT_HierBranchStyle hierBranchField;

		private CT_AnimOne animOneField;

		private CT_AnimLvl animLvlField;

		private CT_ResizeHandles resizeHandlesField;
		
		/// <remarks/>
		public CT_OrgChart orgChart {
			get {
				return this.orgChartField;
			}
			set {
				this.orgChartField = value;
			}
		}
		
		/// <remarks/>
		public CT_ChildMax chMax {
			get {
				return this.chMaxField;
			}
			set {
				this.chMaxField = value;
			}
		}
		
		/// <remarks/>
		public CT_ChildPref chPref {
			get {
				return this.chPrefField;
			}
			set {
				this.chPrefField = value;
			}
		}
		
		/// <remarks/>
		public CT_BulletEnabled bulletEnabled {
			get {
				return this.bulletEnabledField;
			}
			set {
				this.bulletEnabledField = value;
			}
		}
		
		/// <remarks/>
		public CT_Direction dir {
			get {
				return this.dirField;
			}
			set {
				this.dirField = value;
			}
		}
		
		/// <remarks/>
		public CT_HierBranchStyle hierBranch {
			get {
				return this.hierBranchField;
			}
			set {
				this.hierBranchField = value;
			}
		}
		
		/// <remarks/>
		public CT_AnimOne animOne {
			get {
				return this.animOneField;
			}
			set {
				this.animOneField = value;
			}
		}
		
		/// <remarks/>
		public CT_AnimLvl animLvl {
			get {
				return this.animLvlField;
			}
			set {
				this.animLvlField = value;
			}
		}
		
		/// <remarks/>
		public CT_ResizeHandles resizeHandles {
			get {
				return this.resizeHandlesField;
			}
			set {
				this.resizeHandlesField = value;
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
	public class CT_OrgChart {
		
		private bool valField;

		public CT_OrgChart() {
			this.valField = false;
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		[System.ComponentModel.DefaultValueAttribute(false)]
		public bool val {
			get {
				return this.valField;
			}
			set {
				this.valField = value;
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
	public class CT_ChildMax {
		
		private int valField;
		
		public CT_ChildMax() {
			this.valField = -1;
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		[System.ComponentModel.DefaultValueAttribute(-1)]
		public int val {
			get {
				return this.valField;
			}
			set {
				this.valField = value;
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
	public class CT_ChildPref {
		
		private int valField;
		
		public CT_ChildPref() {
			this.valField = -1;
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		[System.ComponentModel.DefaultValueAttribute(-1)]
		public int val {
			get {
				return this.valField;
			}
			set {
				this.valField = value;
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
	public class CT_BulletEnabled {
		
		private bool valField;
		
		public CT_BulletEnabled() {
			this.valField = false;
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		[System.ComponentModel.DefaultValueAttribute(false)]
		public bool val {
			get {
				return this.valField;
			}
			set {
				this.valField = value;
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
	public class CT_Direction {
		
		private ST_Direction valField;
		
		public CT_Direction() {
			this.valField = ST_Direction.norm;
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		[System.ComponentModel.DefaultValueAttribute(ST_Direction.norm)]
		public ST_Direction val {
			get {
				return this.valField;
			}
			set {
				this.valField = value;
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
	public class CT_HierBranchStyle {
		
		private ST_HierBranchStyle valField;
		
		public CT_HierBranchStyle() {
			this.valField = ST_HierBranchStyle.std;
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		[System.ComponentModel.DefaultValueAttribute(ST_HierBranchStyle.std)]
		public ST_HierBranchStyle val {
			get {
				return this.valField;
			}
			set {
				this.valField = value;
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
	public class CT_AnimOne {
		
		private ST_AnimOneStr valField;
		
		public CT_AnimOne() {
			this.valField = ST_AnimOneStr.one;
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		[System.ComponentModel.DefaultValueAttribute(ST_AnimOneStr.one)]
		public ST_AnimOneStr val {
			get {
				return this.valField;
			}
			set {
				this.valField = value;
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
	public class CT_AnimLvl {
		
		private ST_AnimLvlStr valField;
		
		public CT_AnimLvl() {
			this.valField = ST_AnimLvlStr.none;
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		[System.ComponentModel.DefaultValueAttribute(ST_AnimLvlStr.none)]
		public ST_AnimLvlStr val {
			get {
				return this.valField;
			}
			set {
				this.valField = value;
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
	public class CT_ResizeHandles {
		
		private ST_ResizeHandlesStr valField;
		
		public CT_ResizeHandles() {
			this.valField = ST_ResizeHandlesStr.rel;
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		[System.ComponentModel.DefaultValueAttribute(ST_ResizeHandlesStr.rel)]
		public ST_ResizeHandlesStr val {
			get {
				return this.valField;
			}
			set {
				this.valField = value;
			}
		}
	}
}

#pragma warning restore 1591
