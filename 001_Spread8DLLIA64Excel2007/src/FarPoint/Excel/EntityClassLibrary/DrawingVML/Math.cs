/*
 * Models an argument element and two small property records for XmlSerializer. CT_OMathArg holds
 * an optional CT_OMathArgPr, then many repeatable WordprocessingML markers and tracked-change
 * runs, then an optional CT_CtrlPr. The classes are typed in the math namespace, but every array
 * property moves its elements into the WordprocessingML namespace, so one argument mixes both
 * namespaces in its children. CT_OMathArgPr wraps a single CT_Integer2, whose val attribute
 * carries an integer as text. CT_Bar and CT_BorderBox use CT_OMathArg for their e child.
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
	public class CT_OMathArg
	{
		private CT_OMathArgPr argPrField;

		private CT_ProofErr[] proofErrField;

		private CT_PermStart[] permStartField;

		private CT_Perm[] permEndField;

		private CT_Bookmark[] bookmarkStartField;

		private CT_MarkupRange[] bookmarkEndField;

		private CT_MoveBookmark[] moveFromRangeStartField;

		private CT_MarkupRange[] moveFromRangeEndField;

		private CT_MoveBookmark[] moveToRangeStartField;

		private CT_MarkupRange[] moveToRangeEndField;

		private CT_MarkupRange[] commentRangeStartField;

		private CT_MarkupRange[] commentRangeEndField;

		private CT_TrackChange[] customXmlInsRangeStartField;

		private CT_Markup[] customXmlInsRangeEndField;

		private CT_TrackChange[] customXmlDelRangeStartField;

		private CT_Markup[] customXmlDelRangeEndField;

		private CT_TrackChange[] customXmlMoveFromRangeStartField;

		private CT_Markup[] customXmlMoveFromRangeEndField;

		private CT_TrackChange[] customXmlMoveToRangeStartField;

		private CT_Markup[] customXmlMoveToRangeEndField;

		private CT_RunTrackChange[] insField;

		private CT_RunTrackChange[] delField;

		private CT_RunTrackChange[] moveFromField;

		private CT_RunTrackChange[] moveToField;

		private CT_CtrlPr ctrlPrField;

		/// <summary>
		/// argPr and ctrlPr have no XmlElement attribute, so they are written under their property
		/// names in the class's own math namespace. argPr is declared first and comes out before
		/// all the arrays, and ctrlPr is declared last and comes out after them. A null value
		/// leaves the element out.
		/// </summary>
		public CT_OMathArgPr argPr
		{
			get
			{
				return this.argPrField;
			}
			set
			{
				this.argPrField = value;
			}
		}

		/// <summary>
		/// The Namespace on XmlElement puts these elements in the WordprocessingML namespace even
		/// though the class is typed in the math namespace. Without it, the serializer would look
		/// for proofErr in the math namespace and skip the real elements as unknown when reading.
		/// </summary>
		[XmlElement("proofErr", Namespace="http://schemas.openxmlformats.org/wordprocessingml/2006/main")]
		public CT_ProofErr[] proofErr
		{
			get
			{
				return this.proofErrField;
			}
			set
			{
				this.proofErrField = value;
			}
		}

		[XmlElement("permStart", Namespace="http://schemas.openxmlformats.org/wordprocessingml/2006/main")]
		public CT_PermStart[] permStart
		{
			get
			{
				return this.permStartField;
			}
			set
			{
				this.permStartField = value;
			}
		}

		/// <summary>
		/// permEnd uses the base CT_Perm, while permStart uses CT_PermStart. The XmlInclude on
		/// CT_Perm lets the serializer handle a CT_PermStart placed in a CT_Perm slot.
		/// </summary>
		[XmlElement("permEnd", Namespace="http://schemas.openxmlformats.org/wordprocessingml/2006/main")]
		public CT_Perm[] permEnd
		{
			get
			{
				return this.permEndField;
			}
			set
			{
				this.permEndField = value;
			}
		}

		[XmlElement("bookmarkStart", Namespace="http://schemas.openxmlformats.org/wordprocessingml/2006/main")]
		public CT_Bookmark[] bookmarkStart
		{
			get
			{
				return this.bookmarkStartField;
			}
			set
			{
				this.bookmarkStartField = value;
			}
		}

		/// <summary>
		/// bookmarkEnd, moveFromRangeEnd, moveToRangeEnd, commentRangeStart and commentRangeEnd all
		/// use CT_MarkupRange. Starts and ends are kept in separate arrays, and nothing in this
		/// class links one to the other, so any pairing is left to the caller.
		/// </summary>
		[XmlElement("bookmarkEnd", Namespace="http://schemas.openxmlformats.org/wordprocessingml/2006/main")]
		public CT_MarkupRange[] bookmarkEnd
		{
			get
			{
				return this.bookmarkEndField;
			}
			set
			{
				this.bookmarkEndField = value;
			}
		}

		[XmlElement("moveFromRangeStart", Namespace="http://schemas.openxmlformats.org/wordprocessingml/2006/main")]
		public CT_MoveBookmark[] moveFromRangeStart
		{
			get
			{
				return this.moveFromRangeStartField;
			}
			set
			{
				this.moveFromRangeStartField = value;
			}
		}

		[XmlElement("moveFromRangeEnd", Namespace="http://schemas.openxmlformats.org/wordprocessingml/2006/main")]
		public CT_MarkupRange[] moveFromRangeEnd
		{
			get
			{
				return this.moveFromRangeEndField;
			}
			set
			{
				this.moveFromRangeEndField = value;
			}
		}

		[XmlElement("moveToRangeStart", Namespace="http://schemas.openxmlformats.org/wordprocessingml/2006/main")]
		public CT_MoveBookmark[] moveToRangeStart
		{
			get
			{
				return this.moveToRangeStartField;
			}
			set
			{
				this.moveToRangeStartField = value;
			}
		}

		[XmlElement("moveToRangeEnd", Namespace="http://schemas.openxmlformats.org/wordprocessingml/2006/main")]
		public CT_MarkupRange[] moveToRangeEnd
		{
			get
			{
				return this.moveToRangeEndField;
			}
			set
			{
				this.moveToRangeEndField = value;
			}
		}

		[XmlElement("commentRangeStart", Namespace="http://schemas.openxmlformats.org/wordprocessingml/2006/main")]
		public CT_MarkupRange[] commentRangeStart
		{
			get
			{
				return this.commentRangeStartField;
			}
			set
			{
				this.commentRangeStartField = value;
			}
		}

		[XmlElement("commentRangeEnd", Namespace="http://schemas.openxmlformats.org/wordprocessingml/2006/main")]
		public CT_MarkupRange[] commentRangeEnd
		{
			get
			{
				return this.commentRangeEndField;
			}
			set
			{
				this.commentRangeEndField = value;
			}
		}

		/// <summary>
		/// Each custom XML range is split into a CT_TrackChange start array and a CT_Markup end
		/// array, four such pairs in all, held separately in the same way as the bookmark ranges.
		/// </summary>
		[XmlElement("customXmlInsRangeStart", Namespace="http://schemas.openxmlformats.org/wordprocessingml/2006/main")]
		public CT_TrackChange[] customXmlInsRangeStart
		{
			get
			{
				return this.customXmlInsRangeStartField;
			}
			set
			{
				this.customXmlInsRangeStartField = value;
			}
		}

		[XmlElement("customXmlInsRangeEnd", Namespace="http://schemas.openxmlformats.org/wordprocessingml/2006/main")]
		public CT_Markup[] customXmlInsRangeEnd
		{
			get
			{
				return this.customXmlInsRangeEndField;
			}
			set
			{
				this.customXmlInsRangeEndField = value;
			}
		}

		[XmlElement("customXmlDelRangeStart", Namespace="http://schemas.openxmlformats.org/wordprocessingml/2006/main")]
		public CT_TrackChange[] customXmlDelRangeStart
		{
			get
			{
				return this.customXmlDelRangeStartField;
			}
			set
			{
				this.customXmlDelRangeStartField = value;
			}
		}

		[XmlElement("customXmlDelRangeEnd", Namespace="http://schemas.openxmlformats.org/wordprocessingml/2006/main")]
		public CT_Markup[] customXmlDelRangeEnd
		{
			get
			{
				return this.customXmlDelRangeEndField;
			}
			set
			{
				this.customXmlDelRangeEndField = value;
			}
		}

		[XmlElement("customXmlMoveFromRangeStart", Namespace="http://schemas.openxmlformats.org/wordprocessingml/2006/main")]
		public CT_TrackChange[] customXmlMoveFromRangeStart
		{
			get
			{
				return this.customXmlMoveFromRangeStartField;
			}
			set
			{
				this.customXmlMoveFromRangeStartField = value;
			}
		}

		[XmlElement("customXmlMoveFromRangeEnd", Namespace="http://schemas.openxmlformats.org/wordprocessingml/2006/main")]
		public CT_Markup[] customXmlMoveFromRangeEnd
		{
			get
			{
				return this.customXmlMoveFromRangeEndField;
			}
			set
			{
				this.customXmlMoveFromRangeEndField = value;
			}
		}

		[XmlElement("customXmlMoveToRangeStart", Namespace="http://schemas.openxmlformats.org/wordprocessingml/2006/main")]
		public CT_TrackChange[] customXmlMoveToRangeStart
		{
			get
			{
				return this.customXmlMoveToRangeStartField;
			}
			set
			{
				this.customXmlMoveToRangeStartField = value;
			}
		}

		[XmlElement("customXmlMoveToRangeEnd", Namespace="http://schemas.openxmlformats.org/wordprocessingml/2006/main")]
		public CT_Markup[] customXmlMoveToRangeEnd
		{
			get
			{
				return this.customXmlMoveToRangeEndField;
			}
			set
			{
				this.customXmlMoveToRangeEndField = value;
			}
		}

		/// <summary>
		/// ins, del, moveFrom and moveTo all hold CT_RunTrackChange items. The serializer writes
		/// whole arrays in declaration order, so all ins elements come out before any del. Input
		/// where these elements, or any of the arrays above, were interleaved is therefore
		/// regrouped on a round trip.
		/// </summary>
		[XmlElement("ins", Namespace="http://schemas.openxmlformats.org/wordprocessingml/2006/main")]
		public CT_RunTrackChange[] ins
		{
			get
			{
				return this.insField;
			}
			set
			{
				this.insField = value;
			}
		}

		[XmlElement("del", Namespace="http://schemas.openxmlformats.org/wordprocessingml/2006/main")]
		public CT_RunTrackChange[] del
		{
			get
			{
				return this.delField;
			}
			set
			{
				this.delField = value;
			}
		}

		[XmlElement("moveFrom", Namespace="http://schemas.openxmlformats.org/wordprocessingml/2006/main")]
		public CT_RunTrackChange[] moveFrom
		{
			get
			{
				return this.moveFromField;
			}
			set
			{
				this.moveFromField = value;
			}
		}

		[XmlElement("moveTo", Namespace="http://schemas.openxmlformats.org/wordprocessingml/2006/main")]
		public CT_RunTrackChange[] moveTo
		{
			get
			{
				return this.moveToField;
			}
			set
			{
				this.moveToField = value;
			}
		}

		public CT_CtrlPr ctrlPr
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

		/// <summary>
		/// The constructor sets nothing, so argPr, ctrlPr and every array start as null.
		/// </summary>
		public CT_OMathArg()
		{
		}
	}

	[XmlType(Namespace="http://schemas.openxmlformats.org/officeDocument/2006/math"), CLSCompliant(false), GeneratedCode("xsd", "2.0.50727.1432"), Serializable, DesignerCategory("code"), DebuggerStepThrough]
	public class CT_OMathArgPr
	{
		/// <summary>
		/// argSz has no XmlElement attribute, so it is written as an argSz element in the math
		/// namespace, and a null value leaves it out.
		/// </summary>
		private CT_Integer2 argSzField;

		public CT_Integer2 argSz
		{
			get
			{
				return this.argSzField;
			}
			set
			{
				this.argSzField = value;
			}
		}

		public CT_OMathArgPr()
		{
		}
	}

	[XmlType(Namespace="http://schemas.openxmlformats.org/officeDocument/2006/math"), CLSCompliant(false), GeneratedCode("xsd", "2.0.50727.1432"), Serializable, DesignerCategory("code"), DebuggerStepThrough]
	public class CT_Integer2
	{
		private string valField;

		/// <summary>
		/// The string is read and written as xs:integer text, so its digits are checked against
		/// integer syntax with no fixed upper limit on size. A null val writes no attribute.
		/// </summary>
		[XmlAttribute(DataType="integer", Form=XmlSchemaForm.Qualified)]
		public string val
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

		public CT_Integer2()
		{
		}
	}
}
