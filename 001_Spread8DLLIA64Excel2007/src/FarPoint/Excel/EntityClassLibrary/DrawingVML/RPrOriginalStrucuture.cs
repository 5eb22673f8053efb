/*
 * Models two constructs, CT_Bar and CT_BorderBox, for XmlSerializer, each built from a property
 * record and one CT_OMathArg child named e. CT_BarPr holds a CT_TopBot position and a CT_CtrlPr,
 * while CT_BorderBoxPr holds eight CT_OnOff1 switches and a CT_CtrlPr. None of the child-element
 * properties carries an XmlElement attribute, so each element takes its property name and the math
 * namespace. Children are written in declaration order, and null ones are omitted.
 */
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace FarPoint.Excel.EntityClassLibrary.DrawingVML
{
	[XmlType(Namespace="http://schemas.openxmlformats.org/officeDocument/2006/math"), DebuggerStepThrough, GeneratedCode("xsd", "2.0.50727.1432"), DesignerCategory("code"), Serializable, CLSCompliant(false)]
	public class CT_Bar
	{
		private CT_BarPr	barPrField;

		private CT_OMathArg	eField;

		/// <summary>
		/// barPr is declared before e, so when both are set the barPr element is written before the
		/// e element.
		/// </summary>
		public CT_BarPr barPr
		{
			get
			{
				return this.barPrField;
			}
			set
			{
				this.barPrField = value;
			}
		}

		public CT_OMathArg	e
		{
			get
			{
				return this.eField;
			}
			set
			{
				this.eField = value;
			}
		}

		/// <summary>
		/// The constructor leaves barPr and e null, so only the children that are assigned appear
		/// in the output.
		/// </summary>
		public CT_Bar()
		{
		}
	}

	[XmlType(Namespace="http://schemas.openxmlformats.org/officeDocument/2006/math"), CLSCompliant(false), Serializable, GeneratedCode("xsd", "2.0.50727.1432"), DebuggerStepThrough, DesignerCategory("code")]
	public class CT_BarPr
	{
		private CT_TopBot	posField;

		private CT_CtrlPr	ctrlPrField;

		/// <summary>
		/// pos and ctrlPr are independent children, and either may be null and therefore absent.
		/// </summary>
		public CT_TopBot pos
		{
			get
			{
				return this.posField;
			}
			set
			{
				this.posField = value;
			}
		}

		public CT_CtrlPr	ctrlPr
		{
			get
			{
				return this.ctrlPrField;
			}
			set
			{
				this.ctrlPrField = value;
			}
		}

		public CT_BarPr()
		{
		}
	}

	[XmlType(Namespace="http://schemas.openxmlformats.org/officeDocument/2006/math"), DesignerCategory("code"), GeneratedCode("xsd", "2.0.50727.1432"), DebuggerStepThrough, CLSCompliant(false), Serializable]
	public class CT_TopBot
	{


		private ST_TopBot	valField;

		/// <summary>
		/// val is an enum attribute with no Specified flag, so it is always written, using the
		/// enum's default value when it was never assigned.
		/// </summary>
		[XmlAttribute(Form=XmlSchemaForm.Qualified)]
		public ST_TopBot val
		{
			get
			{
				return this.valField;
			}
			set
			{
				this.valField = value;
			}
		}

		public CT_TopBot()
		{
		}
	}

	[XmlType(Namespace="http://schemas.openxmlformats.org/officeDocument/2006/math"), DesignerCategory("code"), Serializable, GeneratedCode("xsd", "2.0.50727.1432"), DebuggerStepThrough, CLSCompliant(false)]
	public class CT_BorderBox
	{


		private CT_BorderBoxPr	borderBoxPrField;

		private CT_OMathArg	eField;

		/// <summary>
		/// borderBoxPr comes before e in the output for the same declaration-order reason as in
		/// CT_Bar.
		/// </summary>
		public CT_BorderBoxPr borderBoxPr
		{
			get
			{
				return this.borderBoxPrField;
			}
			set
			{
				this.borderBoxPrField = value;
			}
		}

		public CT_OMathArg	e
		{
			get
			{
				return this.eField;
			}
			set
			{
				this.eField = value;
			}
		}

		public CT_BorderBox()
		{
		}
	}

	[XmlType(Namespace="http://schemas.openxmlformats.org/officeDocument/2006/math"), DebuggerStepThrough, CLSCompliant(false), DesignerCategory("code"), Serializable, GeneratedCode("xsd", "2.0.50727.1432")]
	public class CT_BorderBoxPr
	{
		private CT_OnOff1	hideTopField;

		private CT_OnOff1	hideBotField;

		private CT_OnOff1	hideLeftField;

		private CT_OnOff1	hideRightField;

		private CT_OnOff1	strikeHField;

		private CT_OnOff1	strikeVField;

		private CT_OnOff1	strikeBLTRField;

		private CT_OnOff1	strikeTLBRField;

		private CT_CtrlPr	ctrlPrField;

		/// <summary>
		/// The eight CT_OnOff1 properties are independent of one another. The class does not tie
		/// the hide flags together or one strike to another, and each stays null, and is omitted,
		/// until it is set.
		/// </summary>
		public CT_OnOff1 hideTop
		{
			get
			{
				return this.hideTopField;
			}
			set
			{
				this.hideTopField = value;
			}
		}

		public CT_OnOff1 hideBot
		{
			get
			{
				return this.hideBotField;
			}
			set
			{
				this.hideBotField = value;
			}
		}

		public CT_OnOff1 hideLeft
		{
			get
			{
				return this.hideLeftField;
			}
			set
			{
				this.hideLeftField = value;
			}
		}

		public CT_OnOff1 hideRight
		{
			get
			{
				return this.hideRightField;
			}
			set
			{
				this.hideRightField = value;
			}
		}

		public CT_OnOff1 strikeH
		{
			get
			{
				return this.strikeHField;
			}
			set
			{
				this.strikeHField = value;
			}
		}

		public CT_OnOff1 strikeV
		{
			get
			{
				return this.strikeVField;
			}
			set
			{
				this.strikeVField = value;
			}
		}

		public CT_OnOff1 strikeBLTR
		{
			get
			{
				return this.strikeBLTRField;
			}
			set
			{
				this.strikeBLTRField = value;
			}
		}

		public CT_OnOff1 strikeTLBR
		{
			get
			{
				return this.strikeTLBRField;
			}
			set
			{
				this.strikeTLBRField = value;
			}
		}

		/// <summary>
		/// ctrlPr is declared after the eight switches, so it is written last in the record's
		/// content.
		/// </summary>
		public CT_CtrlPr	ctrlPr
		{
			get
			{
				return this.ctrlPrField;
			}
			set
			{
				this.ctrlPrField = value;
			}
		}

		public CT_BorderBoxPr()
		{
		}
	}
}
