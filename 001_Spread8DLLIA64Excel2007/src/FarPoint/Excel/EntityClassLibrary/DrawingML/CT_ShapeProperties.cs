namespace FarPoint.Excel.EntityClassLibrary.DrawingML {

	/// <remarks/>
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.openxmlformats.org/drawingml/2006/main")]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.CLSCompliant(false)]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.1432")]
	[System.Serializable()]
	public class CT_ShapeProperties {
		
		private CT_Transform2D xfrmField;
		
		private CT_CustomGeometry2D custGeomField;

		private CT_PresetGeometry2D prstGeomField;

		private CT_NoFillProperties noFillField;

		private CT_SolidColorFillProperties solidFillField;
		
		private CT_GradientFillProperties gradFillField;

		private CT_PatternFillProperties pattFillField;

		private CT_GroupFillProperties grpFillField;

		private CT_LineProperties lnField;

		private CT_EffectList effectLstField;

		private CT_EffectContainer effectDagField;

		private CT_Scene3D scene3dField;

		private CT_Shape3D sp3dField;

		private CT_OfficeArtExtensionList extLstField;
		
		private ST_BlackWhiteMode bwModeField;
		
		private bool bwModeFieldSpecified;
		
		/// <remarks/>
		public CT_Transform2D xfrm {
			get {
				return this.xfrmField;
			}
			set {
				this.xfrmField = value;
			}
		}
		
		/// <remarks/>
		public CT_CustomGeometry2D custGeom {
			get {
				return this.custGeomField;
			}
			set {
				this.custGeomField = value;
			}
		}
		
		/// <remarks/>
		public CT_PresetGeometry2D prstGeom {
			get {
				return this.prstGeomField;
			}
			set {
				this.prstGeomField = value;
			}
		}
		
		/// <remarks/>
		public CT_NoFillProperties noFill {
			get {
				return this.noFillField;
			}
			set {
				this.noFillField = value;
			}
		}
		
		/// <remarks/>
		public CT_SolidColorFillProperties solidFill {
			get {
				return this.solidFillField;
			}
			set {
				this.solidFillField = value;
			}
		}
		
		/// <remarks/>
		public CT_GradientFillProperties gradFill {
			get {
				return this.gradFillField;
			}
			set {
				this.gradFillField = value;
			}
		}
		
		/// <remarks/>
		public CT_PatternFillProperties pattFill {
			get {
				return this.pattFillField;
			}
			set {
				this.pattFillField = value;
			}
		}
		
		/// <remarks/>
		public CT_GroupFillProperties grpFill {
			get {
				return this.grpFillField;
			}
			set {
				this.grpFillField = value;
			}
		}
		
		/// <remarks/>
		public CT_LineProperties ln {
			get {
				return this.lnField;
			}
			set {
				this.lnField = value;
			}
		}
		
		/// <remarks/>
		public CT_EffectList effectLst {
			get {
				return this.effectLstField;
			}
			set {
				this.effectLstField = value;
			}
		}
		
		/// <remarks/>
		public CT_EffectContainer effectDag {
			get {
				return this.effectDagField;
			}
			set {
				this.effectDagField = value;
			}
		}
		
		/// <remarks/>
		public CT_Scene3D scene3d {
			get {
				return this.scene3dField;
			}
			set {
				this.scene3dField = value;
			}
		}
		
		/// <remarks/>
		public CT_Shape3D sp3d {
			get {
				return this.sp3dField;
			}
			set {
				this.sp3dField = value;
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
		public ST_BlackWhiteMode bwMode {
			get {
				return this.bwModeField;
			}
			set {
				this.bwModeField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool bwModeSpecified {
			get {
				return this.bwModeFieldSpecified;
			}
			set {
				this.bwModeFieldSpecified = value;
			}
		}
	}
}
