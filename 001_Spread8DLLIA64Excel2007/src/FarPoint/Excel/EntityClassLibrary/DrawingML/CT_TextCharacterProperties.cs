using System.Xml.Serialization;

namespace FarPoint.Excel.EntityClassLibrary.DrawingML
{
	/// <summary>
	/// Character Formatting Properties for Text Runs
	/// </summary>
	[XmlType(Namespace="http://schemas.openxmlformats.org/drawingml/2006/main")]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.1432")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.CLSCompliant(false)]
	public class CT_TextCharacterProperties {
        public CT_TextCharacterProperties()
        {
            this.dirty = true;
            this.err = false;
            this.smtClean = true;
            this.smtId = ((uint)(0));
        }

		/// <remarks/>
		public CT_LineProperties ln
		{
			get;
			set;
		}

		/// <remarks/>
		public CT_NoFillProperties noFill
		{
			get;
			set;
		}

		/// <remarks/>
		public CT_SolidColorFillProperties solidFill
		{
			get;
			set;
		}

		/// <remarks/>
		public CT_GradientFillProperties gradFill
		{
			get;
			set;
		}

		/// <remarks/>
		public CT_PatternFillProperties pattFill
		{
			get;
			set;
		}

		/// <remarks/>
		public CT_GroupFillProperties grpFill
		{
			get;
			set;
		}

		/// <remarks/>
		public CT_EffectList effectLst
		{
			get;
			set;
		}

		/// <remarks/>
		public CT_EffectContainer effectDag
		{
			get;
			set;
		}

		/// <remarks/>
		public CT_Color highlight
		{
			get;
			set;
		}

		/// <remarks/>
		public CT_TextUnderlineLineFollowText uLnTx
		{
			get;
			set;
		}

		/// <remarks/>
		public CT_LineProperties uLn
		{
			get;
			set;
		}

		/// <remarks/>
		public CT_TextUnderlineFillFollowText uFillTx
		{
			get;
			set;
		}

		/// <remarks/>
		public CT_TextUnderlineFillGroupWrapper uFill
		{
			get;
			set;
		}

		/// <remarks/>
		public CT_TextFont latin
		{
			get;
			set;
		}

		/// <remarks/>
		public CT_TextFont ea
		{
			get;
			set;
		}

		/// <remarks/>
		public CT_TextFont cs
		{
			get;
			set;
		}

		/// <remarks/>
		public CT_TextFont sym
		{
			get;
			set;
		}

		/// <remarks/>
		public CT_Hyperlink hlinkClick
		{
			get;
			set;
		}

		/// <remarks/>
		public CT_Hyperlink hlinkMouseOver
		{
			get;
			set;
		}

		/// <remarks/>
		public CT_Boolean rtl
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
		[XmlAttributeAttribute()]
		public bool kumimoji
		{
			get;
			set;
		}

		/// <remarks/>
		[XmlIgnoreAttribute()]
		public bool kumimojiSpecified
		{
			get;
			set;
		}

		/// <remarks/>
		[XmlAttributeAttribute()]
		public string lang
		{
			get;
			set;
		}

		/// <remarks/>
		[XmlAttributeAttribute()]
		public string altLang
		{
			get;
			set;
		}

		/// <remarks/>
		[XmlAttributeAttribute()]
		public int sz
		{
			get;
			set;
		}

		/// <remarks/>
		[XmlIgnoreAttribute()]
		public bool szSpecified
		{
			get;
			set;
		}

		/// <remarks/>
		[XmlAttributeAttribute()]
		public bool b
		{
			get;
			set;
		}

		/// <remarks/>
		[XmlIgnoreAttribute()]
		public bool bSpecified
		{
			get;
			set;
		}

		/// <remarks/>
		[XmlAttributeAttribute()]
		public bool i
		{
			get;
			set;
		}

		/// <remarks/>
		[XmlIgnoreAttribute()]
		public bool iSpecified
		{
			get;
			set;
		}

		/// <remarks/>
		[XmlAttributeAttribute()]
		public ST_TextUnderlineType u
		{
			get;
			set;
		}

		/// <remarks/>
		[XmlIgnoreAttribute()]
		public bool uSpecified
		{
			get;
			set;
		}

		/// <remarks/>
		[XmlAttributeAttribute()]
		public ST_TextStrikeType strike
		{
			get;
			set;
		}

		/// <remarks/>
		[XmlIgnoreAttribute()]
		public bool strikeSpecified
		{
			get;
			set;
		}

		/// <remarks/>
		[XmlAttributeAttribute()]
		public int kern
		{
			get;
			set;
		}

		/// <remarks/>
		[XmlIgnoreAttribute()]
		public bool kernSpecified
		{
			get;
			set;
		}

		/// <remarks/>
		[XmlAttributeAttribute()]
		public ST_TextCapsType cap
		{
			get;
			set;
		}

		/// <remarks/>
		[XmlIgnoreAttribute()]
		public bool capSpecified
		{
			get;
			set;
		}

		/// <remarks/>
		[XmlAttributeAttribute()]
		public string spc
		{
			get;
			set;
		}

		/// <remarks/>
		[XmlAttributeAttribute()]
		public bool normalizeH
		{
			get;
			set;
		}

		/// <remarks/>
		[XmlIgnoreAttribute()]
		public bool normalizeHSpecified
		{
			get;
			set;
		}

		/// <remarks/>
		[XmlAttributeAttribute()]
		public string baseline
		{
			get;
			set;
		}

		/// <remarks/>
		[XmlAttributeAttribute()]
		public bool noProof
		{
			get;
			set;
		}

		/// <remarks/>
		[XmlIgnoreAttribute()]
		public bool noProofSpecified
		{
			get;
			set;
		}

		/// <remarks/>
		[XmlAttributeAttribute()]
		[System.ComponentModel.DefaultValueAttribute(true)]
		public bool dirty
		{
			get;
			set;
		}

		/// <remarks/>
		[XmlAttributeAttribute()]
		[System.ComponentModel.DefaultValueAttribute(false)]
		public bool err
		{
			get;
			set;
		}

		/// <remarks/>
		[XmlAttributeAttribute()]
		[System.ComponentModel.DefaultValueAttribute(true)]
		public bool smtClean
		{
			get;
			set;
		}

		/// <remarks/>
		[XmlAttributeAttribute()]
		[System.ComponentModel.DefaultValueAttribute(typeof(int), "0")]
		public uint smtId
		{
			get;
			set;
		}

		/// <remarks/>
		[XmlAttributeAttribute()]
		public string bmk
		{
			get;
			set;
		}
	}
}
