/*
 * Exposes a block of the wrapped ActiveX control's settings whose names start with Type as
 * ordinary .NET properties on this AxHost-derived wrapper. Every property follows one pattern: if
 * ocx is null it throws InvalidActiveXStateException naming the property and whether a get or a
 * set failed, otherwise it forwards the value straight to the same-named member of ocx. No state
 * is kept here beyond ocx, so each read asks the control and each write is handed to it at once.
 * TypePictPicture alone also converts between System.Drawing.Image and the OLE picture type.
 * Warning 1591 for missing XML documentation is switched off here and restored at the end of the
 * file.
 */
#pragma warning disable 1591

namespace AxRalraNoADO
{
    using System.ComponentModel;
    using System.Runtime.InteropServices;
    using System.Drawing;
    using System.Windows.Forms;
    
    
    /// <summary>
    /// Represents the Windows FarPoint Spread control.
    /// </summary>
    public partial class AxralraNo : AxHost
    {
        
        /// <summary>
        /// DispId 147 is the dispatch identifier COM and AxHost use to match this property to the
        /// control's member. The ids in this file run from 147 to 184 without gaps, so a property
        /// added here needs an unused id. Hidden stops the Windows Forms designer from writing the
        /// value into generated initialization code, so any value wanted at run time has to be
        /// assigned from code.
        /// </summary>
        [DispId(147)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual short TypeComboBoxIndex {
            // Reading before ocx exists raises InvalidActiveXStateException tagged PropertyGet
            // rather than a NullReferenceException, so the failure names both the property and the
            // direction of access.
            get {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("TypeComboBoxIndex", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                // The short comes back exactly as the control reports it; whatever range the value
                // keeps is enforced by the control, not by this wrapper.
                return this.ocx.TypeComboBoxIndex;
            }
            set {
                // The null check has to come before the forwarding line; a subclass overriding
                // this virtual setter without calling base should keep the same guard.
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("TypeComboBoxIndex", AxHost.ActiveXInvokeKind.PropertySet);
                }
                // No range check happens here, so values such as -1 or 500 are forwarded as they
                // are and the control decides what to do with them.
                this.ocx.TypeComboBoxIndex = value;
            }
        }
        
        /// <summary>
        /// Strings are forwarded untouched, including null and the empty string. The wrapper does
        /// no parsing or splitting of the list text, so its format is whatever the control expects.
        /// </summary>
        [DispId(148)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual string TypeComboBoxList {
            get {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("TypeComboBoxList", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.TypeComboBoxList;
            }
            set {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("TypeComboBoxList", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.TypeComboBoxList = value;
            }
        }
        
        /// <summary>
        /// As with TypeComboBoxList, no copy is kept on the wrapper side, so a read right after a
        /// write returns what the control now holds, not a cached value.
        /// </summary>
        [DispId(149)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual string TypeComboBoxString {
            get {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("TypeComboBoxString", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.TypeComboBoxString;
            }
            set {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("TypeComboBoxString", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.TypeComboBoxString = value;
            }
        }
        
        /// <summary>
        /// The bool maps directly onto the control's boolean member; conversion to the COM boolean
        /// representation is done by interop marshalling, not by this code.
        /// </summary>
        [DispId(150)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool TypeDateCentury {
            get {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("TypeDateCentury", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.TypeDateCentury;
            }
            set {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("TypeDateCentury", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.TypeDateCentury = value;
            }
        }
        
        /// <summary>
        /// The enum type comes from the RalraNoADO interop assembly. Because a C# enum can hold any
        /// integer, a cast value that matches no declared member is still forwarded unchecked.
        /// </summary>
        [DispId(151)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual RalraNoADO.TypeDateFormatConstants TypeDateFormat {
            get {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("TypeDateFormat", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.TypeDateFormat;
            }
            set {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("TypeDateFormat", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.TypeDateFormat = value;
            }
        }
        
        /// <summary>
        /// The limit is typed as a string rather than a DateTime, so the wrapper never parses or
        /// validates it; its format is left entirely to the control.
        /// </summary>
        [DispId(152)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual string TypeDateMax {
            get {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("TypeDateMax", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.TypeDateMax;
            }
            set {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("TypeDateMax", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.TypeDateMax = value;
            }
        }
        
        /// <summary>
        /// Nothing here compares TypeDateMin with TypeDateMax. Each assignment reaches the control
        /// on its own, so when both change the control sees the intermediate pair between the two
        /// writes.
        /// </summary>
        [DispId(153)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual string TypeDateMin {
            get {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("TypeDateMin", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.TypeDateMin;
            }
            set {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("TypeDateMin", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.TypeDateMin = value;
            }
        }
        
        /// <summary>
        /// The value is a 16-bit integer. C# has no implicit conversion from char to short, so a
        /// caller holding a character must cast it, for example (short)'/' yields 47.
        /// </summary>
        [DispId(154)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual short TypeDateSeparator {
            get {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("TypeDateSeparator", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.TypeDateSeparator;
            }
            set {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("TypeDateSeparator", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.TypeDateSeparator = value;
            }
        }
        
        /// <summary>
        /// Like the other enum-typed properties, the value crosses the interop boundary as its
        /// underlying integer; no mapping or validation is applied on this side.
        /// </summary>
        [DispId(155)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual RalraNoADO.TypeEditCharCaseConstants TypeEditCharCase {
            get {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("TypeEditCharCase", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.TypeEditCharCase;
            }
            set {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("TypeEditCharCase", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.TypeEditCharCase = value;
            }
        }
        
        /// <summary>
        /// Setting this does not clear or rewrite any existing text through the wrapper; only the
        /// single member on ocx is written.
        /// </summary>
        [DispId(156)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual RalraNoADO.TypeEditCharSetConstants TypeEditCharSet {
            get {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("TypeEditCharSet", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.TypeEditCharSet;
            }
            set {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("TypeEditCharSet", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.TypeEditCharSet = value;
            }
        }
        
        /// <summary>
        /// The length is a 32-bit int forwarded as is, so zero and negative numbers reach the
        /// control unchanged.
        /// </summary>
        [DispId(157)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int TypeEditLen {
            get {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("TypeEditLen", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.TypeEditLen;
            }
            set {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("TypeEditLen", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.TypeEditLen = value;
            }
        }
        
        /// <summary>
        /// The flag is passed through without touching TypeEditLen or any other member, so related
        /// settings must be assigned separately if they need to agree.
        /// </summary>
        [DispId(158)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool TypeEditMultiLine {
            get {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("TypeEditMultiLine", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.TypeEditMultiLine;
            }
            set {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("TypeEditMultiLine", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.TypeEditMultiLine = value;
            }
        }
        
        /// <summary>
        /// Only the flag travels through this property; the wrapper itself never reads or stores
        /// any text.
        /// </summary>
        [DispId(159)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool TypeEditPassword {
            get {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("TypeEditPassword", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.TypeEditPassword;
            }
            set {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("TypeEditPassword", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.TypeEditPassword = value;
            }
        }
        
        /// <summary>
        /// Typed as short like TypeDateSeparator, so the same explicit cast applies when starting
        /// from a char.
        /// </summary>
        [DispId(160)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual short TypeFloatCurrencyChar {
            get {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("TypeFloatCurrencyChar", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.TypeFloatCurrencyChar;
            }
            set {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("TypeFloatCurrencyChar", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.TypeFloatCurrencyChar = value;
            }
        }
        
        /// <summary>
        /// Each character-style setting is an independent member on ocx; the wrapper does not check
        /// that this value differs from TypeFloatSepChar or TypeFloatCurrencyChar.
        /// </summary>
        [DispId(161)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual short TypeFloatDecimalChar {
            get {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("TypeFloatDecimalChar", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.TypeFloatDecimalChar;
            }
            set {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("TypeFloatDecimalChar", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.TypeFloatDecimalChar = value;
            }
        }
        
        /// <summary>
        /// Digit count as a 16-bit value; the wrapper applies no rounding of its own to
        /// TypeFloatMax, TypeFloatMin or any value based on this setting.
        /// </summary>
        [DispId(162)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual short TypeFloatDecimalPlaces {
            get {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("TypeFloatDecimalPlaces", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.TypeFloatDecimalPlaces;
            }
            set {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("TypeFloatDecimalPlaces", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.TypeFloatDecimalPlaces = value;
            }
        }
        
        /// <summary>
        /// Any double is forwarded, including double.NaN and the infinities; no finiteness or
        /// ordering check against TypeFloatMin happens here.
        /// </summary>
        [DispId(163)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual double TypeFloatMax {
            get {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("TypeFloatMax", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.TypeFloatMax;
            }
            set {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("TypeFloatMax", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.TypeFloatMax = value;
            }
        }
        
        /// <summary>
        /// Setting 5.0 here while TypeFloatMax is 2.0 still goes through: the wrapper forwards the
        /// write and leaves any conflict to the control.
        /// </summary>
        [DispId(164)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual double TypeFloatMin {
            get {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("TypeFloatMin", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.TypeFloatMin;
            }
            set {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("TypeFloatMin", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.TypeFloatMin = value;
            }
        }
        
        /// <summary>
        /// A plain bool toggle forwarded directly; it does not change TypeFloatCurrencyChar through
        /// the wrapper.
        /// </summary>
        [DispId(165)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool TypeFloatMoney {
            get {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("TypeFloatMoney", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.TypeFloatMoney;
            }
            set {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("TypeFloatMoney", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.TypeFloatMoney = value;
            }
        }
        
        /// <summary>
        /// This bool and the short TypeFloatSepChar below are separate members on ocx with separate
        /// dispatch ids; setting one does not touch the other here.
        /// </summary>
        [DispId(166)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool TypeFloatSeparator {
            get {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("TypeFloatSeparator", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.TypeFloatSeparator;
            }
            set {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("TypeFloatSeparator", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.TypeFloatSeparator = value;
            }
        }
        
        /// <summary>
        /// Typed as short rather than char, so the explicit cast described for TypeDateSeparator
        /// applies here too.
        /// </summary>
        [DispId(167)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual short TypeFloatSepChar {
            get {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("TypeFloatSepChar", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.TypeFloatSepChar;
            }
            set {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("TypeFloatSepChar", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.TypeFloatSepChar = value;
            }
        }
        
        /// <summary>
        /// Horizontal alignment uses its own enum type from the interop assembly, distinct from the
        /// vertical one in TypeTextAlignVert, so values of the two cannot be mixed without a cast.
        /// </summary>
        [DispId(168)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual RalraNoADO.TypeHAlignConstants TypeHAlign {
            get {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("TypeHAlign", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.TypeHAlign;
            }
            set {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("TypeHAlign", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.TypeHAlign = value;
            }
        }
        
        /// <summary>
        /// Full 32-bit range is accepted here, from int.MinValue to int.MaxValue; the wrapper
        /// narrows nothing.
        /// </summary>
        [DispId(169)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int TypeIntegerMax {
            get {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("TypeIntegerMax", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.TypeIntegerMax;
            }
            set {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("TypeIntegerMax", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.TypeIntegerMax = value;
            }
        }
        
        /// <summary>
        /// Writing TypeIntegerMin = 10 and then TypeIntegerMax = 5 produces two separate forwarded
        /// calls; neither is rejected by this code.
        /// </summary>
        [DispId(170)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int TypeIntegerMin {
            get {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("TypeIntegerMin", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.TypeIntegerMin;
            }
            set {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("TypeIntegerMin", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.TypeIntegerMin = value;
            }
        }
        
        /// <summary>
        /// The step is forwarded unchanged, so zero or a negative step reaches the control as
        /// given.
        /// </summary>
        [DispId(171)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int TypeIntegerSpinInc {
            get {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("TypeIntegerSpinInc", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.TypeIntegerSpinInc;
            }
            set {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("TypeIntegerSpinInc", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.TypeIntegerSpinInc = value;
            }
        }
        
        /// <summary>
        /// The flag is independent of TypeSpin on the wrapper side; enabling one does not set the
        /// other.
        /// </summary>
        [DispId(172)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool TypeIntegerSpinWrap {
            get {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("TypeIntegerSpinWrap", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.TypeIntegerSpinWrap;
            }
            set {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("TypeIntegerSpinWrap", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.TypeIntegerSpinWrap = value;
            }
        }
        
        /// <summary>
        /// Unlike the alignment and case settings, this is a plain int rather than an enum, so no
        /// named constants are available and any integer is forwarded.
        /// </summary>
        [DispId(173)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int TypeOwnerDrawStyle {
            get {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("TypeOwnerDrawStyle", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.TypeOwnerDrawStyle;
            }
            set {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("TypeOwnerDrawStyle", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.TypeOwnerDrawStyle = value;
            }
        }
        
        /// <summary>
        /// Text is passed through unchanged; the wrapper does not check it against TypePicMask.
        /// </summary>
        [DispId(174)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual string TypePicDefaultText {
            get {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("TypePicDefaultText", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.TypePicDefaultText;
            }
            set {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("TypePicDefaultText", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.TypePicDefaultText = value;
            }
        }
        
        /// <summary>
        /// The mask string goes straight to the control; its syntax is neither parsed nor validated
        /// in this wrapper.
        /// </summary>
        [DispId(175)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual string TypePicMask {
            get {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("TypePicMask", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.TypePicMask;
            }
            set {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("TypePicMask", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.TypePicMask = value;
            }
        }
        
        /// <summary>
        /// The bool flags TypePictCenter, TypePictMaintainScale and TypePictStretch are set one at
        /// a time; the wrapper never resolves combinations of them.
        /// </summary>
        [DispId(176)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool TypePictCenter {
            get {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("TypePictCenter", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.TypePictCenter;
            }
            set {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("TypePictCenter", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.TypePictCenter = value;
            }
        }
        
        /// <summary>
        /// Forwarded without reading TypePictStretch, so any precedence between the two flags lies
        /// in the control.
        /// </summary>
        [DispId(177)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool TypePictMaintainScale {
            get {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("TypePictMaintainScale", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.TypePictMaintainScale;
            }
            set {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("TypePictMaintainScale", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.TypePictMaintainScale = value;
            }
        }
        
        /// <summary>
        /// ComAliasName records that the COM member is typed stdole.StdPicture, while the .NET side
        /// works with System.Drawing.Image, so this property converts in both directions.
        /// </summary>
        [ComAliasName("stdole.StdPicture")]
        [DispId(178)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual System.Drawing.Image TypePictPicture {
            // The ocx check comes before the conversion call, so an absent control fails with
            // InvalidActiveXStateException before any picture handling starts.
            get {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("TypePictPicture", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                // GetPictureFromIPicture, inherited from AxHost, turns the OLE picture returned by
                // the control into a .NET Image; conversion happens on every read since nothing is
                // cached here.
                return ((System.Drawing.Image)(GetPictureFromIPicture(this.ocx.TypePictPicture)));
            }
            set {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("TypePictPicture", AxHost.ActiveXInvokeKind.PropertySet);
                }
                // GetIPictureFromPicture, also from AxHost, does the reverse conversion; its
                // result is cast to stdole.StdPicture to match the type of the member on ocx.
                this.ocx.TypePictPicture = ((stdole.StdPicture)(GetIPictureFromPicture(value)));
            }
        }
        
        /// <summary>
        /// A plain flag forwarded as is, with no interaction with TypePictPicture in this code.
        /// </summary>
        [DispId(179)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool TypePictStretch {
            get {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("TypePictStretch", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.TypePictStretch;
            }
            set {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("TypePictStretch", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.TypePictStretch = value;
            }
        }
        
        /// <summary>
        /// Forwarded directly; the wrapper does not check it against TypeIntegerSpinInc or
        /// TypeIntegerSpinWrap.
        /// </summary>
        [DispId(180)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool TypeSpin {
            get {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("TypeSpin", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.TypeSpin;
            }
            set {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("TypeSpin", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.TypeSpin = value;
            }
        }
        
        /// <summary>
        /// The vertical alignment enum is forwarded as its underlying value, just like TypeHAlign,
        /// and undeclared values are not filtered.
        /// </summary>
        [DispId(181)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual RalraNoADO.TypeTextAlignVertConstants TypeTextAlignVert {
            get {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("TypeTextAlignVert", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.TypeTextAlignVert;
            }
            set {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("TypeTextAlignVert", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.TypeTextAlignVert = value;
            }
        }
        
        /// <summary>
        /// Another independent bool passed straight through to the control.
        /// </summary>
        [DispId(182)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool TypeTextPrefix {
            get {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("TypeTextPrefix", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.TypeTextPrefix;
            }
            set {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("TypeTextPrefix", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.TypeTextPrefix = value;
            }
        }
        
        /// <summary>
        /// TypeTextShadow and TypeTextShadowIn are two separate bools; the wrapper lets both be
        /// true at once and leaves their interaction to the control.
        /// </summary>
        [DispId(183)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool TypeTextShadow {
            get {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("TypeTextShadow", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.TypeTextShadow;
            }
            set {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("TypeTextShadow", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.TypeTextShadow = value;
            }
        }
        
        /// <summary>
        /// DispId 184 closes the consecutive run of ids that begins at 147 in this file.
        /// </summary>
        [DispId(184)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool TypeTextShadowIn {
            get {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("TypeTextShadowIn", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.TypeTextShadowIn;
            }
            set {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("TypeTextShadowIn", AxHost.ActiveXInvokeKind.PropertySet);
                }
                // The last forwarded write in the file; like every setter here it returns nothing
                // and reports nothing beyond any exception thrown by the control.
                this.ocx.TypeTextShadowIn = value;
            }
        }
    }
}
#pragma warning restore 1591
