/*
 * Holds the child elements of the rPr record that CT_RPrChange carries, each as an array so that
 * the element may repeat or be absent. The class only stores values: reading fills the arrays from
 * the XML, and writing walks the properties in the order they are declared, so moving a property
 * changes the order of the output. Twenty of the thirty-nine properties are CT_OnOff arrays. The
 * rest hold styles, fonts, measures, colors, borders, shading, language and layout records such as
 * CT_Language and CT_EastAsianLayout.
 */
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace FarPoint.Excel.EntityClassLibrary.DrawingVML
{
	[Serializable, CLSCompliant(false), DebuggerStepThrough, DesignerCategory("code"), XmlType(Namespace="http://schemas.openxmlformats.org/wordprocessingml/2006/main"), GeneratedCode("xsd", "2.0.50727.1432")]
	public class CT_RPrOriginal
	{
		/// <summary>
		/// Each field is an array that stays null until the serializer reads at least one matching
		/// element or code assigns it. Callers must check for null before indexing. A null or empty
		/// array writes no element.
		/// </summary>
		private CT_String[] rStyleField;

		private CT_Fonts[] rFontsField;

		private CT_OnOff[] bField;

		private CT_OnOff[] bCsField;

		private CT_OnOff[] iField;

		private CT_OnOff[] iCsField;

		private CT_OnOff[] capsField;

		private CT_OnOff[] smallCapsField;

		private CT_OnOff[] strikeField;

		private CT_OnOff[] dstrikeField;

		private CT_OnOff[] outlineField;

		private CT_OnOff[] shadowField;

		private CT_OnOff[] embossField;

		private CT_OnOff[] imprintField;

		private CT_OnOff[] noProofField;

		private CT_OnOff[] snapToGridField;

		private CT_OnOff[] vanishField;

		private CT_OnOff[] webHiddenField;

		private CT_Color1[] colorField;

		private CT_SignedTwipsMeasure[] spacingField;

		private CT_TextScale[] wField;

		private CT_HpsMeasure[] kernField;

		private CT_SignedHpsMeasure[] positionField;

		private CT_HpsMeasure[] szField;

		private CT_HpsMeasure[] szCsField;

		private CT_Highlight[] highlightField;

		private CT_Underline[] uField;

		private CT_TextEffect[] effectField;

		private CT_Border[] bdrField;

		private CT_Shd[] shdField;

		private CT_FitText[] fitTextField;

		private CT_VerticalAlignRun[] vertAlignField;

		private CT_OnOff[] rtlField;

		private CT_OnOff[] csField;

		private CT_Em[] emField;

		private CT_Language[] langField;

		private CT_EastAsianLayout[] eastAsianLayoutField;

		private CT_OnOff[] specVanishField;

		private CT_OnOff[] oMathField;

		/// <summary>
		/// XmlElement with no wrapper makes each array item a sibling element named rStyle directly
		/// under the parent. For example, three items produce three rStyle elements in a row rather
		/// than one container holding three.
		/// </summary>
		[XmlElement("rStyle")]
		public CT_String[] rStyle
		{
			get
			{
				return this.rStyleField;
			}
			set
			{
				this.rStyleField = value;
			}
		}

		[XmlElement("rFonts")]
		public CT_Fonts[] rFonts
		{
			get
			{
				return this.rFontsField;
			}
			set
			{
				this.rFontsField = value;
			}
		}

		/// <summary>
		/// This is the first of the properties whose item type is CT_OnOff, so any change to
		/// CT_OnOff alters how every one of these flags is read and written.
		/// </summary>
		[XmlElement("b")]
		public CT_OnOff[] b
		{
			get
			{
				return this.bField;
			}
			set
			{
				this.bField = value;
			}
		}

		[XmlElement("bCs")]
		public CT_OnOff[] bCs
		{
			get
			{
				return this.bCsField;
			}
			set
			{
				this.bCsField = value;
			}
		}

		[XmlElement("i")]
		public CT_OnOff[] i
		{
			get
			{
				return this.iField;
			}
			set
			{
				this.iField = value;
			}
		}

		[XmlElement("iCs")]
		public CT_OnOff[] iCs
		{
			get
			{
				return this.iCsField;
			}
			set
			{
				this.iCsField = value;
			}
		}

		[XmlElement("caps")]
		public CT_OnOff[] caps
		{
			get
			{
				return this.capsField;
			}
			set
			{
				this.capsField = value;
			}
		}

		[XmlElement("smallCaps")]
		public CT_OnOff[] smallCaps
		{
			get
			{
				return this.smallCapsField;
			}
			set
			{
				this.smallCapsField = value;
			}
		}

		[XmlElement("strike")]
		public CT_OnOff[] strike
		{
			get
			{
				return this.strikeField;
			}
			set
			{
				this.strikeField = value;
			}
		}

		[XmlElement("dstrike")]
		public CT_OnOff[] dstrike
		{
			get
			{
				return this.dstrikeField;
			}
			set
			{
				this.dstrikeField = value;
			}
		}

		[XmlElement("outline")]
		public CT_OnOff[] outline
		{
			get
			{
				return this.outlineField;
			}
			set
			{
				this.outlineField = value;
			}
		}

		[XmlElement("shadow")]
		public CT_OnOff[] shadow
		{
			get
			{
				return this.shadowField;
			}
			set
			{
				this.shadowField = value;
			}
		}

		[XmlElement("emboss")]
		public CT_OnOff[] emboss
		{
			get
			{
				return this.embossField;
			}
			set
			{
				this.embossField = value;
			}
		}

		[XmlElement("imprint")]
		public CT_OnOff[] imprint
		{
			get
			{
				return this.imprintField;
			}
			set
			{
				this.imprintField = value;
			}
		}

		[XmlElement("noProof")]
		public CT_OnOff[] noProof
		{
			get
			{
				return this.noProofField;
			}
			set
			{
				this.noProofField = value;
			}
		}

		[XmlElement("snapToGrid")]
		public CT_OnOff[] snapToGrid
		{
			get
			{
				return this.snapToGridField;
			}
			set
			{
				this.snapToGridField = value;
			}
		}

		[XmlElement("vanish")]
		public CT_OnOff[] vanish
		{
			get
			{
				return this.vanishField;
			}
			set
			{
				this.vanishField = value;
			}
		}

		[XmlElement("webHidden")]
		public CT_OnOff[] webHidden
		{
			get
			{
				return this.webHiddenField;
			}
			set
			{
				this.webHiddenField = value;
			}
		}

		[XmlElement("color")]
		public CT_Color1[] color
		{
			get
			{
				return this.colorField;
			}
			set
			{
				this.colorField = value;
			}
		}

		/// <summary>
		/// The measure properties from spacing through szCs use four different item types:
		/// CT_SignedTwipsMeasure, CT_TextScale, CT_HpsMeasure and CT_SignedHpsMeasure. The element
		/// name alone does not tell which type the serializer will build. kern, sz and szCs all
		/// share CT_HpsMeasure.
		/// </summary>
		[XmlElement("spacing")]
		public CT_SignedTwipsMeasure[] spacing
		{
			get
			{
				return this.spacingField;
			}
			set
			{
				this.spacingField = value;
			}
		}

		[XmlElement("w")]
		public CT_TextScale[] w
		{
			get
			{
				return this.wField;
			}
			set
			{
				this.wField = value;
			}
		}

		[XmlElement("kern")]
		public CT_HpsMeasure[] kern
		{
			get
			{
				return this.kernField;
			}
			set
			{
				this.kernField = value;
			}
		}

		[XmlElement("position")]
		public CT_SignedHpsMeasure[] position
		{
			get
			{
				return this.positionField;
			}
			set
			{
				this.positionField = value;
			}
		}

		[XmlElement("sz")]
		public CT_HpsMeasure[] sz
		{
			get
			{
				return this.szField;
			}
			set
			{
				this.szField = value;
			}
		}

		[XmlElement("szCs")]
		public CT_HpsMeasure[] szCs
		{
			get
			{
				return this.szCsField;
			}
			set
			{
				this.szCsField = value;
			}
		}

		[XmlElement("highlight")]
		public CT_Highlight[] highlight
		{
			get
			{
				return this.highlightField;
			}
			set
			{
				this.highlightField = value;
			}
		}

		[XmlElement("u")]
		public CT_Underline[] u
		{
			get
			{
				return this.uField;
			}
			set
			{
				this.uField = value;
			}
		}

		[XmlElement("effect")]
		public CT_TextEffect[] effect
		{
			get
			{
				return this.effectField;
			}
			set
			{
				this.effectField = value;
			}
		}

		[XmlElement("bdr")]
		public CT_Border[] bdr
		{
			get
			{
				return this.bdrField;
			}
			set
			{
				this.bdrField = value;
			}
		}

		[XmlElement("shd")]
		public CT_Shd[] shd
		{
			get
			{
				return this.shdField;
			}
			set
			{
				this.shdField = value;
			}
		}

		[XmlElement("fitText")]
		public CT_FitText[] fitText
		{
			get
			{
				return this.fitTextField;
			}
			set
			{
				this.fitTextField = value;
			}
		}

		[XmlElement("vertAlign")]
		public CT_VerticalAlignRun[] vertAlign
		{
			get
			{
				return this.vertAlignField;
			}
			set
			{
				this.vertAlignField = value;
			}
		}

		/// <summary>
		/// rtl and cs sit between vertAlign and em rather than with the earlier CT_OnOff group, so
		/// their elements are written at this point in the sequence.
		/// </summary>
		[XmlElement("rtl")]
		public CT_OnOff[] rtl
		{
			get
			{
				return this.rtlField;
			}
			set
			{
				this.rtlField = value;
			}
		}

		[XmlElement("cs")]
		public CT_OnOff[] cs
		{
			get
			{
				return this.csField;
			}
			set
			{
				this.csField = value;
			}
		}

		[XmlElement("em")]
		public CT_Em[] em
		{
			get
			{
				return this.emField;
			}
			set
			{
				this.emField = value;
			}
		}

		/// <summary>
		/// lang and eastAsianLayout reuse CT_Language and CT_EastAsianLayout. Their attributes are
		/// therefore namespace-qualified, and the bool and enum attributes of CT_EastAsianLayout
		/// are written only when their Specified flags are true.
		/// </summary>
		[XmlElement("lang")]
		public CT_Language[] lang
		{
			get
			{
				return this.langField;
			}
			set
			{
				this.langField = value;
			}
		}

		[XmlElement("eastAsianLayout")]
		public CT_EastAsianLayout[] eastAsianLayout
		{
			get
			{
				return this.eastAsianLayoutField;
			}
			set
			{
				this.eastAsianLayoutField = value;
			}
		}

		[XmlElement("specVanish")]
		public CT_OnOff[] specVanish
		{
			get
			{
				return this.specVanishField;
			}
			set
			{
				this.specVanishField = value;
			}
		}

		[XmlElement("oMath")]
		public CT_OnOff[] oMath
		{
			get
			{
				return this.oMathField;
			}
			set
			{
				this.oMathField = value;
			}
		}

		/// <summary>
		/// The constructor leaves every array null, so a new instance serializes with no child
		/// elements.
		/// </summary>
		public CT_RPrOriginal()
		{
		}
	}
}
