/*
 * Exposes thirty-six settings of a hosted ActiveX control as typed .NET properties on the
 * AxralraNo wrapper, each forwarding a get or set to the ocx field. Every accessor first checks
 * ocx for null and throws AxHost.InvalidActiveXStateException when it is null, so no accessor
 * reaches the control without it. Most values pass through unchanged. Color properties are
 * converted to and from OLE color integers, and Image properties to and from COM picture objects,
 * by AxHost helpers. The DispId attributes, numbered 111 to 146 in file order, give each property
 * its automation identifier.
 */
namespace AxRalraNoADO
{
	using System;
	using System.ComponentModel;
	using System.Runtime.InteropServices;
	using System.Windows.Forms;
	using System.Drawing;

	public partial class AxralraNo : AxHost
	{
		/// <summary>
		/// Hidden serialization keeps the Windows Forms designer from writing this property as its
		/// own assignment in generated code, which is why every property here carries it; values a
		/// form needs at run time are set in code once the control exists.
		/// </summary>
		[DispId(111)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool ScrollBarShowMax
		{
			get
			{
				// The null check comes before any use of ocx, so reading while ocx is null fails
				// with a descriptive AxHost exception rather than a NullReferenceException; every
				// accessor in this file repeats the same guard.
				if (ocx == null)
				{
					// The exception names the property and PropertyGet so the failing access can
					// be told apart from a failed write, which the setter reports with
					// PropertySet.
					throw new AxHost.InvalidActiveXStateException("ScrollBarShowMax", ActiveXInvokeKind.PropertyGet);
				}

				// Nothing is cached in the wrapper, so each read asks ocx again and can return a
				// different value than the previous read if the control changed in between.
				return ocx.ScrollBarShowMax;
			}
			set
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("ScrollBarShowMax", ActiveXInvokeKind.PropertySet);
				}

				// No range check or conversion happens here; the value goes to ocx as given, and
				// any validation or rejection of it belongs to ocx.
				ocx.ScrollBarShowMax = value;
			}
		}

		/// <summary>
		/// SelBlockCol and SelBlockCol2 are forwarded independently, so setting both takes two
		/// separate calls and nothing in this wrapper keeps either value in any order relative to
		/// the other.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(112)]
		public virtual int SelBlockCol
		{
			get
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("SelBlockCol", ActiveXInvokeKind.PropertyGet);
				}

				return ocx.SelBlockCol;
			}
			set
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("SelBlockCol", ActiveXInvokeKind.PropertySet);
				}

				ocx.SelBlockCol = value;
			}
		}

		/// <summary>
		/// Like every int property in this file, this is a 32-bit signed value passed through
		/// unchanged, so a negative number such as -1 reaches ocx without any check here.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(113)]
		public virtual int SelBlockCol2
		{
			get
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("SelBlockCol2", ActiveXInvokeKind.PropertyGet);
				}

				return ocx.SelBlockCol2;
			}
			set
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("SelBlockCol2", ActiveXInvokeKind.PropertySet);
				}

				ocx.SelBlockCol2 = value;
			}
		}

		/// <summary>
		/// SelBlockRow and SelBlockRow2 work like the column pair above: two independent forwards
		/// with no ordering enforced by the wrapper.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(114)]
		public virtual int SelBlockRow
		{
			get
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("SelBlockRow", ActiveXInvokeKind.PropertyGet);
				}

				return ocx.SelBlockRow;
			}
			set
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("SelBlockRow", ActiveXInvokeKind.PropertySet);
				}

				ocx.SelBlockRow = value;
			}
		}

		/// <summary>
		/// The properties are virtual, so a subclass can override one to add checks or logging; an
		/// override that does not call the base accessor also bypasses the ocx null check.
		/// </summary>
		[DispId(115)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual int SelBlockRow2
		{
			get
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("SelBlockRow2", ActiveXInvokeKind.PropertyGet);
				}

				return ocx.SelBlockRow2;
			}
			set
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("SelBlockRow2", ActiveXInvokeKind.PropertySet);
				}

				ocx.SelBlockRow2 = value;
			}
		}

		/// <summary>
		/// The enum value is forwarded as is; because a C# enum can hold any integer of its
		/// underlying type, a number cast to this enum outside its declared members also reaches
		/// ocx unchecked.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(116)]
		public virtual RalraNoADO.SelectBlockOptionsConstants SelectBlockOptions
		{
			get
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("SelectBlockOptions", ActiveXInvokeKind.PropertyGet);
				}

				return ocx.SelectBlockOptions;
			}
			set
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("SelectBlockOptions", ActiveXInvokeKind.PropertySet);
				}

				ocx.SelectBlockOptions = value;
			}
		}

		/// <summary>
		/// SelLength, SelStart and SelText are separate forwarded calls, so reading them one after
		/// another gives values from different moments if the control changes between the reads.
		/// </summary>
		[DispId(117)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual int SelLength
		{
			get
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("SelLength", ActiveXInvokeKind.PropertyGet);
				}

				return ocx.SelLength;
			}
			set
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("SelLength", ActiveXInvokeKind.PropertySet);
				}

				ocx.SelLength = value;
			}
		}

		/// <summary>
		/// SelModeIndex, SelModeSelCount and SelModeSelected are independent forwards; setting one
		/// here does not touch the others, and any link between them is kept by ocx.
		/// </summary>
		[DispId(118)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual int SelModeIndex
		{
			get
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("SelModeIndex", ActiveXInvokeKind.PropertyGet);
				}

				return ocx.SelModeIndex;
			}
			set
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("SelModeIndex", ActiveXInvokeKind.PropertySet);
				}

				ocx.SelModeIndex = value;
			}
		}

		[DispId(119)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual int SelModeSelCount
		{
			get
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("SelModeSelCount", ActiveXInvokeKind.PropertyGet);
				}

				return ocx.SelModeSelCount;
			}
			set
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("SelModeSelCount", ActiveXInvokeKind.PropertySet);
				}

				ocx.SelModeSelCount = value;
			}
		}

		[DispId(120)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool SelModeSelected
		{
			get
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("SelModeSelected", ActiveXInvokeKind.PropertyGet);
				}

				return ocx.SelModeSelected;
			}
			set
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("SelModeSelected", ActiveXInvokeKind.PropertySet);
				}

				ocx.SelModeSelected = value;
			}
		}

		[DispId(121)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual int SelStart
		{
			get
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("SelStart", ActiveXInvokeKind.PropertyGet);
				}

				return ocx.SelStart;
			}
			set
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("SelStart", ActiveXInvokeKind.PropertySet);
				}

				ocx.SelStart = value;
			}
		}

		/// <summary>
		/// A null string is handed to ocx as null; the setter does not replace it with an empty
		/// string, so null handling is left to ocx.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(122)]
		public virtual string SelText
		{
			get
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("SelText", ActiveXInvokeKind.PropertyGet);
				}

				return ocx.SelText;
			}
			set
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("SelText", ActiveXInvokeKind.PropertySet);
				}

				ocx.SelText = value;
			}
		}

		/// <summary>
		/// ComAliasName records that the COM side types this property as an unsigned 32-bit value,
		/// while .NET callers see Color; the two AxHost helpers in the accessors convert between
		/// the two forms on every access.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(123)]
		[ComAliasName("System.UInt32")]
		public virtual Color ShadowColor
		{
			get
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("ShadowColor", ActiveXInvokeKind.PropertyGet);
				}

				// GetColorFromOleColor reads the integer as an OLE color, whose low byte holds
				// red, so 0x0000FF comes back as a Color with R=255, G=0, B=0; a value whose high
				// byte is 0x80 is read as a system color.
				return AxHost.GetColorFromOleColor(ocx.ShadowColor);
			}
			set
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("ShadowColor", ActiveXInvokeKind.PropertySet);
				}

				// GetOleColorFromColor does the reverse, so setting Color.Red stores 0x0000FF; the
				// Color's alpha component has no place in the OLE value, so a semi-transparent
				// color reads back opaque.
				ocx.ShadowColor = AxHost.GetOleColorFromColor(value);
			}
		}

		/// <summary>
		/// ShadowDark converts the same way as ShadowColor; because Color is a struct, the getter
		/// returns a fresh value each time and changing it does not affect ocx until it is assigned
		/// back.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(124)]
		[ComAliasName("System.UInt32")]
		public virtual Color ShadowDark
		{
			get
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("ShadowDark", ActiveXInvokeKind.PropertyGet);
				}

				return AxHost.GetColorFromOleColor(ocx.ShadowDark);
			}
			set
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("ShadowDark", ActiveXInvokeKind.PropertySet);
				}

				ocx.ShadowDark = AxHost.GetOleColorFromColor(value);
			}
		}

		/// <summary>
		/// The attributes here are listed in a different order than on the neighbouring properties,
		/// which has no effect; only which attributes are present matters.
		/// </summary>
		[ComAliasName("System.UInt32")]
		[DispId(125)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual Color ShadowText
		{
			get
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("ShadowText", ActiveXInvokeKind.PropertyGet);
				}

				return AxHost.GetColorFromOleColor(ocx.ShadowText);
			}
			set
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("ShadowText", ActiveXInvokeKind.PropertySet);
				}

				ocx.ShadowText = AxHost.GetOleColorFromColor(value);
			}
		}

		/// <summary>
		/// The enum type comes from the RalraNoADO interop namespace, the same type ocx uses, so
		/// the value needs no conversion in either direction.
		/// </summary>
		[DispId(126)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual RalraNoADO.SortByConstants SortBy
		{
			get
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("SortBy", ActiveXInvokeKind.PropertyGet);
				}

				return ocx.SortBy;
			}
			set
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("SortBy", ActiveXInvokeKind.PropertySet);
				}

				ocx.SortBy = value;
			}
		}

		/// <summary>
		/// StartingColNumber and StartingRowNumber are plain int forwards; whatever base or meaning
		/// these numbers have is defined by ocx, not by this wrapper.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(127)]
		public virtual int StartingColNumber
		{
			get
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("StartingColNumber", ActiveXInvokeKind.PropertyGet);
				}

				return ocx.StartingColNumber;
			}
			set
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("StartingColNumber", ActiveXInvokeKind.PropertySet);
				}

				ocx.StartingColNumber = value;
			}
		}

		[DispId(128)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual int StartingRowNumber
		{
			get
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("StartingRowNumber", ActiveXInvokeKind.PropertyGet);
				}

				return ocx.StartingRowNumber;
			}
			set
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("StartingRowNumber", ActiveXInvokeKind.PropertySet);
				}

				ocx.StartingRowNumber = value;
			}
		}

		[DispId(129)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual int TopRow
		{
			get
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("TopRow", ActiveXInvokeKind.PropertyGet);
				}

				return ocx.TopRow;
			}
			set
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("TopRow", ActiveXInvokeKind.PropertySet);
				}

				ocx.TopRow = value;
			}
		}

		/// <summary>
		/// The TypeButton properties from here through TypeButtonType are forwarded one by one, so
		/// changing several of them takes several calls, each with its own null check.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(130)]
		public virtual RalraNoADO.TypeButtonAlignConstants TypeButtonAlign
		{
			get
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("TypeButtonAlign", ActiveXInvokeKind.PropertyGet);
				}

				return ocx.TypeButtonAlign;
			}
			set
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("TypeButtonAlign", ActiveXInvokeKind.PropertySet);
				}

				ocx.TypeButtonAlign = value;
			}
		}

		/// <summary>
		/// This and the other TypeButton colors use the same OLE color conversion as ShadowColor,
		/// including the loss of alpha on the way in.
		/// </summary>
		[DispId(131)]
		[ComAliasName("System.UInt32")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual Color TypeButtonBorderColor
		{
			get
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("TypeButtonBorderColor", ActiveXInvokeKind.PropertyGet);
				}

				return AxHost.GetColorFromOleColor(ocx.TypeButtonBorderColor);
			}
			set
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("TypeButtonBorderColor", ActiveXInvokeKind.PropertySet);
				}

				ocx.TypeButtonBorderColor = AxHost.GetOleColorFromColor(value);
			}
		}

		[DispId(132)]
		[ComAliasName("System.UInt32")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual Color TypeButtonColor
		{
			get
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("TypeButtonColor", ActiveXInvokeKind.PropertyGet);
				}

				return AxHost.GetColorFromOleColor(ocx.TypeButtonColor);
			}
			set
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("TypeButtonColor", ActiveXInvokeKind.PropertySet);
				}

				ocx.TypeButtonColor = AxHost.GetOleColorFromColor(value);
			}
		}

		[ComAliasName("System.UInt32")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(133)]
		public virtual Color TypeButtonDarkColor
		{
			get
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("TypeButtonDarkColor", ActiveXInvokeKind.PropertyGet);
				}

				return AxHost.GetColorFromOleColor(ocx.TypeButtonDarkColor);
			}
			set
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("TypeButtonDarkColor", ActiveXInvokeKind.PropertySet);
				}

				ocx.TypeButtonDarkColor = AxHost.GetOleColorFromColor(value);
			}
		}

		[DispId(134)]
		[ComAliasName("System.UInt32")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual Color TypeButtonLightColor
		{
			get
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("TypeButtonLightColor", ActiveXInvokeKind.PropertyGet);
				}

				return AxHost.GetColorFromOleColor(ocx.TypeButtonLightColor);
			}
			set
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("TypeButtonLightColor", ActiveXInvokeKind.PropertySet);
				}

				ocx.TypeButtonLightColor = AxHost.GetOleColorFromColor(value);
			}
		}

		/// <summary>
		/// ComAliasName marks the COM type as stdole.StdPicture while callers work with
		/// System.Drawing.Image; AxHost picture helpers convert between the two on every access.
		/// </summary>
		[DispId(135)]
		[ComAliasName("stdole.StdPicture")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual Image TypeButtonPicture
		{
			get
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("TypeButtonPicture", ActiveXInvokeKind.PropertyGet);
				}

				// GetPictureFromIPicture returns object, so the cast to Image is needed to give
				// callers the declared property type.
				return (Image)GetPictureFromIPicture(ocx.TypeButtonPicture);
			}
			set
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("TypeButtonPicture", ActiveXInvokeKind.PropertySet);
				}

				// GetIPictureFromPicture also returns object; the cast to stdole.StdPicture
				// matches the type ocx expects for this property.
				ocx.TypeButtonPicture = (stdole.StdPicture)GetIPictureFromPicture(value);
			}
		}

		/// <summary>
		/// TypeButtonPictureDown goes through the same picture conversions as TypeButtonPicture and
		/// is stored through its own ocx property.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[ComAliasName("stdole.StdPicture")]
		[DispId(136)]
		public virtual Image TypeButtonPictureDown
		{
			get
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("TypeButtonPictureDown", ActiveXInvokeKind.PropertyGet);
				}

				return (Image)GetPictureFromIPicture(ocx.TypeButtonPictureDown);
			}
			set
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("TypeButtonPictureDown", ActiveXInvokeKind.PropertySet);
				}

				ocx.TypeButtonPictureDown = (stdole.StdPicture)GetIPictureFromPicture(value);
			}
		}

		/// <summary>
		/// A short limits the value to -32768 through 32767; a caller holding an int must cast, and
		/// an unchecked cast of 40000 wraps to -25536 before it ever reaches ocx.
		/// </summary>
		[DispId(137)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual short TypeButtonShadowSize
		{
			get
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("TypeButtonShadowSize", ActiveXInvokeKind.PropertyGet);
				}

				return ocx.TypeButtonShadowSize;
			}
			set
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("TypeButtonShadowSize", ActiveXInvokeKind.PropertySet);
				}

				ocx.TypeButtonShadowSize = value;
			}
		}

		/// <summary>
		/// As with SelText, a null string is forwarded as null without being replaced by an empty
		/// string.
		/// </summary>
		[DispId(138)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual string TypeButtonText
		{
			get
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("TypeButtonText", ActiveXInvokeKind.PropertyGet);
				}

				return ocx.TypeButtonText;
			}
			set
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("TypeButtonText", ActiveXInvokeKind.PropertySet);
				}

				ocx.TypeButtonText = value;
			}
		}

		[ComAliasName("System.UInt32")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(139)]
		public virtual Color TypeButtonTextColor
		{
			get
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("TypeButtonTextColor", ActiveXInvokeKind.PropertyGet);
				}

				return AxHost.GetColorFromOleColor(ocx.TypeButtonTextColor);
			}
			set
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("TypeButtonTextColor", ActiveXInvokeKind.PropertySet);
				}

				ocx.TypeButtonTextColor = AxHost.GetOleColorFromColor(value);
			}
		}

		/// <summary>
		/// As with the other enum properties, any integer cast to this enum type is forwarded
		/// without checking it against the declared members.
		/// </summary>
		[DispId(140)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual RalraNoADO.TypeButtonTypeConstants TypeButtonType
		{
			get
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("TypeButtonType", ActiveXInvokeKind.PropertyGet);
				}

				return ocx.TypeButtonType;
			}
			set
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("TypeButtonType", ActiveXInvokeKind.PropertySet);
				}

				ocx.TypeButtonType = value;
			}
		}

		[DispId(141)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool TypeCheckCenter
		{
			get
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("TypeCheckCenter", ActiveXInvokeKind.PropertyGet);
				}

				return ocx.TypeCheckCenter;
			}
			set
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("TypeCheckCenter", ActiveXInvokeKind.PropertySet);
				}

				ocx.TypeCheckCenter = value;
			}
		}

		/// <summary>
		/// TypeCheckText is passed through unchanged, with null forwarded as null like the other
		/// string properties.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(142)]
		public virtual string TypeCheckText
		{
			get
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("TypeCheckText", ActiveXInvokeKind.PropertyGet);
				}

				return ocx.TypeCheckText;
			}
			set
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("TypeCheckText", ActiveXInvokeKind.PropertySet);
				}

				ocx.TypeCheckText = value;
			}
		}

		[DispId(143)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual RalraNoADO.TypeCheckTextAlignConstants TypeCheckTextAlign
		{
			get
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("TypeCheckTextAlign", ActiveXInvokeKind.PropertyGet);
				}

				return ocx.TypeCheckTextAlign;
			}
			set
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("TypeCheckTextAlign", ActiveXInvokeKind.PropertySet);
				}

				ocx.TypeCheckTextAlign = value;
			}
		}

		/// <summary>
		/// Being a short, the count cannot exceed 32767 on the .NET side; nothing here compares it
		/// with TypeComboBoxCurSel.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(144)]
		public virtual short TypeComboBoxCount
		{
			get
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("TypeComboBoxCount", ActiveXInvokeKind.PropertyGet);
				}

				return ocx.TypeComboBoxCount;
			}
			set
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("TypeComboBoxCount", ActiveXInvokeKind.PropertySet);
				}

				ocx.TypeComboBoxCount = value;
			}
		}

		/// <summary>
		/// The current selection is forwarded without checking it against TypeComboBoxCount, so
		/// values such as -1 or a number past the count reach ocx as given.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(145)]
		public virtual short TypeComboBoxCurSel
		{
			get
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("TypeComboBoxCurSel", ActiveXInvokeKind.PropertyGet);
				}

				return ocx.TypeComboBoxCurSel;
			}
			set
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("TypeComboBoxCurSel", ActiveXInvokeKind.PropertySet);
				}

				ocx.TypeComboBoxCurSel = value;
			}
		}

		/// <summary>
		/// Like every property in this file, it throws InvalidActiveXStateException instead of
		/// returning a default when ocx is null, so code that may run before the control is ready
		/// must catch that exception.
		/// </summary>
		[DispId(146)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool TypeComboBoxEditable
		{
			get
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("TypeComboBoxEditable", ActiveXInvokeKind.PropertyGet);
				}

				return ocx.TypeComboBoxEditable;
			}
			set
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("TypeComboBoxEditable", ActiveXInvokeKind.PropertySet);
				}

				ocx.TypeComboBoxEditable = value;
			}
		}

	}
}
