/*
 * Gives .NET code typed get and set access to forty members of the hosted ActiveX object, each
 * forwarding straight to the `ocx` reference. Every accessor first checks `ocx` for null and, if
 * it is null, throws `InvalidActiveXStateException` instead of touching the object. So these
 * properties work only while the wrapper holds a live object. Nothing is cached, converted or
 * range-checked here, and the `ocx` reference is the only state the accessors share. Each property
 * carries a COM dispatch id, numbered 71 to 110 in declaration order, and is hidden from designer
 * serialization.
 */
namespace AxRalraNoADO{
    
    
    public partial class AxralraNo : System.Windows.Forms.AxHost {
        
        /// <summary>
        /// `DispIdAttribute(71)` sets the dispatch identifier COM uses for this member, and the ids
        /// in this class run one per property from 71 to 110.
        /// `DesignerSerializationVisibility.Hidden` stops the Windows Forms designer from writing
        /// the value into generated initialization code. A value chosen at design time is therefore
        /// not kept, and code must assign it at run time while `ocx` is set.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(71)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual bool MoveActiveOnFocus {
            // Each read makes a fresh call on `ocx` and keeps no copy in the wrapper. Reading the
            // property twice makes two calls, and the second can return a different value if the
            // object changed in between.
            get {
                // The null test comes before any member access on purpose. Without it, reading a
                // null `ocx` would raise a bare `NullReferenceException`, which names neither the
                // property nor the kind of access.
                if ((this.ocx == null)) {
                    // The exception takes the property name as a string plus `PropertyGet`, so the
                    // message says which member failed and that it failed on a read. If the
                    // property is renamed, this string literal must be changed by hand.
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("MoveActiveOnFocus", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.MoveActiveOnFocus;
            }
            // The setter runs the same guard as the getter but reports `PropertySet`. A failed
            // assignment and a failed read of the same property therefore raise distinguishable
            // exceptions.
            set {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("MoveActiveOnFocus", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                // The value goes to the object unchanged. Whether the object accepts, adjusts or
                // rejects it is decided there and not in this wrapper.
                this.ocx.MoveActiveOnFocus = value;
            }
        }
        
        /// <summary>
        /// The property is declared `virtual`, like every property in this class. A subclass that
        /// overrides it should either call the base accessor or repeat the null check, or it loses
        /// the `InvalidActiveXStateException` behaviour.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(72)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual int MultiSelCount {
            // The `int` the object returns is passed back as is, so the caller receives the full
            // signed 32-bit range, including zero or negative values, with no translation here.
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("MultiSelCount", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.MultiSelCount;
            }
            // This property has a setter as well as a getter. Any `int`, including zero or a
            // negative number, is handed to the object; the wrapper imposes no lower or upper
            // bound.
            set {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("MultiSelCount", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.MultiSelCount = value;
            }
        }
        
        /// <summary>
        /// Uses dispatch id 73, right after `MultiSelCount` at 72. Both are plain `int`
        /// pass-throughs, and this wrapper does not check that a value set here falls below the
        /// value read from `MultiSelCount`.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(73)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual int MultiSelIndex {
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("MultiSelIndex", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.MultiSelIndex;
            }
            set {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("MultiSelIndex", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                // The assignment is forwarded even if the index is outside any range the object
                // keeps. An out-of-range value reaches the object, which decides what happens.
                this.ocx.MultiSelIndex = value;
            }
        }
        
        /// <summary>
        /// A `bool` pass-through with dispatch id 74. `true` and `false` go straight to the object,
        /// and the getter reports whatever the object now holds, which may differ from the value
        /// last assigned here.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(74)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual bool NoBeep {
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("NoBeep", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.NoBeep;
            }
            set {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("NoBeep", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.NoBeep = value;
            }
        }
        
        /// <summary>
        /// Another `bool` pass-through, at dispatch id 75. Its accessors repeat the same
        /// null-guard-then-forward shape, so changes to how the guard works must be applied to
        /// every property in this class by hand.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(75)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual bool NoBorder {
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("NoBorder", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.NoBorder;
            }
            set {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("NoBorder", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.NoBorder = value;
            }
        }
        
        /// <summary>
        /// The property's type is the enum `RalraNoADO.OperationModeConstants`. Reads and writes
        /// carry that enum value across without mapping it to or from another representation in
        /// this wrapper.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(76)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual RalraNoADO.OperationModeConstants OperationMode {
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("OperationMode", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                // The getter returns the enum value exactly as the object supplies it. A value
                // with no named member would still come back and would print as its underlying
                // number.
                return this.ocx.OperationMode;
            }
            set {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("OperationMode", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                // C# lets any value of the enum's underlying type be cast to the enum, for example
                // `(RalraNoADO.OperationModeConstants)999`. Such a value passes through this
                // setter unchecked, because the wrapper never calls `Enum.IsDefined` or any
                // similar test.
                this.ocx.OperationMode = value;
            }
        }
        
        /// <summary>
        /// Typed as `RalraNoADO.PositionConstants` with dispatch id 77. It follows the same enum
        /// pass-through rule as `OperationMode`: no validation, no caching, and a null `ocx`
        /// throws.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(77)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual RalraNoADO.PositionConstants Position {
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Position", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.Position;
            }
            set {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Position", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.Position = value;
            }
        }
        
        /// <summary>
        /// The first `string` property in this class, at dispatch id 78. The wrapper does not test
        /// the string for null or empty, so the reference the caller supplies is the one forwarded.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(78)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual string PrintAbortMsg {
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("PrintAbortMsg", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                // The string is returned as the object provides it. Callers who need a non-null
                // value must check for null themselves.
                return this.ocx.PrintAbortMsg;
            }
            set {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("PrintAbortMsg", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                // A null `value` is not replaced or rejected here; the assignment forwards
                // whatever reference was passed.
                this.ocx.PrintAbortMsg = value;
            }
        }
        
        /// <summary>
        /// The `bool` properties from here through dispatch id 93 form a run with
        /// `PrintColHeaders`, `PrintColor`, `PrintGrid`, `PrintRowHeaders` and `PrintShadows`. Each
        /// is a separate call, so setting several of them costs one object call apiece.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(79)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual bool PrintBorder {
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("PrintBorder", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.PrintBorder;
            }
            set {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("PrintBorder", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.PrintBorder = value;
            }
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(80)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual bool PrintColHeaders {
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("PrintColHeaders", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.PrintColHeaders;
            }
            set {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("PrintColHeaders", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.PrintColHeaders = value;
            }
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(81)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual bool PrintColor {
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("PrintColor", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.PrintColor;
            }
            set {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("PrintColor", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.PrintColor = value;
            }
        }
        
        /// <summary>
        /// A `string` pass-through at dispatch id 82. It behaves like `PrintAbortMsg`: no null
        /// check on the value, and no copy kept on the .NET side.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(82)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual string PrintFooter {
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("PrintFooter", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.PrintFooter;
            }
            set {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("PrintFooter", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.PrintFooter = value;
            }
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(83)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual bool PrintGrid {
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("PrintGrid", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.PrintGrid;
            }
            set {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("PrintGrid", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.PrintGrid = value;
            }
        }
        
        /// <summary>
        /// Dispatch id 84, right after `PrintGrid` at 83. The getter and setter forward the string
        /// with no transformation, so any length or content limit is enforced, if at all, by the
        /// object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(84)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual string PrintHeader {
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("PrintHeader", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.PrintHeader;
            }
            set {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("PrintHeader", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.PrintHeader = value;
            }
        }
        
        /// <summary>
        /// `PrintJobName` is another unvalidated string pass-through. Like every member here, it
        /// throws `InvalidActiveXStateException` before touching `ocx` when `ocx` is null.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(85)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual string PrintJobName {
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("PrintJobName", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.PrintJobName;
            }
            set {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("PrintJobName", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.PrintJobName = value;
            }
        }
        
        /// <summary>
        /// The four `PrintMargin` properties take dispatch ids 86 to 89 and are all `int`. The
        /// wrapper does not relate them to each other, so a pair such as left 5000 and right 5000
        /// is forwarded even if together they would exceed some width the object uses.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(86)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual int PrintMarginBottom {
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("PrintMarginBottom", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.PrintMarginBottom;
            }
            set {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("PrintMarginBottom", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                // A negative margin, for example `-100`, is forwarded like any other `int`. No
                // clamping to zero happens in this setter.
                this.ocx.PrintMarginBottom = value;
            }
        }
        
        /// <summary>
        /// The margins are separate properties with separate null checks. Setting all four means
        /// four independent calls, and if `ocx` becomes null between them, the later ones throw
        /// while the earlier ones have already been applied.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(87)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual int PrintMarginLeft {
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("PrintMarginLeft", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.PrintMarginLeft;
            }
            set {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("PrintMarginLeft", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.PrintMarginLeft = value;
            }
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(88)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual int PrintMarginRight {
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("PrintMarginRight", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.PrintMarginRight;
            }
            set {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("PrintMarginRight", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.PrintMarginRight = value;
            }
        }
        
        /// <summary>
        /// The last of the four margin members, at dispatch id 89, with the same forwarding as
        /// `PrintMarginBottom`, `PrintMarginLeft` and `PrintMarginRight`.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(89)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual int PrintMarginTop {
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("PrintMarginTop", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.PrintMarginTop;
            }
            set {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("PrintMarginTop", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.PrintMarginTop = value;
            }
        }
        
        /// <summary>
        /// Typed `short`, a signed 16-bit value from -32768 to 32767, unlike the `int` properties
        /// around it. A caller holding an `int` needs an explicit cast, and in an unchecked context
        /// `(short)40000` becomes -25536 before it ever reaches this setter.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(90)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual short PrintPageEnd {
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("PrintPageEnd", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.PrintPageEnd;
            }
            set {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("PrintPageEnd", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                // The `short` is forwarded without range checks. The only limit applied on the
                // .NET side is the 16-bit range of the type itself.
                this.ocx.PrintPageEnd = value;
            }
        }
        
        /// <summary>
        /// Also `short`, at dispatch id 91. Nothing here compares it with `PrintPageEnd`: setting
        /// start to 5 and end to 3 is forwarded as two independent assignments, and the order of
        /// those two calls is not enforced by the wrapper.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(91)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual short PrintPageStart {
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("PrintPageStart", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.PrintPageStart;
            }
            set {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("PrintPageStart", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.PrintPageStart = value;
            }
        }
        
        /// <summary>
        /// A `bool` pass-through at dispatch id 92. It uses the same guarded get and set as the
        /// other `Print` flags in this run.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(92)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual bool PrintRowHeaders {
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("PrintRowHeaders", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.PrintRowHeaders;
            }
            set {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("PrintRowHeaders", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.PrintRowHeaders = value;
            }
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(93)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual bool PrintShadows {
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("PrintShadows", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.PrintShadows;
            }
            set {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("PrintShadows", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.PrintShadows = value;
            }
        }
        
        /// <summary>
        /// An enum pass-through of type `RalraNoADO.PrintTypeConstants` at dispatch id 94.
        /// Undefined numeric values cast to the enum are not filtered out before they reach the
        /// object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(94)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual RalraNoADO.PrintTypeConstants PrintType {
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("PrintType", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.PrintType;
            }
            set {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("PrintType", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.PrintType = value;
            }
        }
        
        /// <summary>
        /// The `bool` properties continue unbroken from dispatch id 95 to 101: `PrintUseDataMax`,
        /// `ProcessTab`, `Protect`, `ReDraw`, `RestrictCols`, `RestrictRows` and `RetainSelBlock`.
        /// Each is an independent forward to `ocx`, with no state kept in this class.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(95)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual bool PrintUseDataMax {
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("PrintUseDataMax", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.PrintUseDataMax;
            }
            set {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("PrintUseDataMax", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.PrintUseDataMax = value;
            }
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(96)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual bool ProcessTab {
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ProcessTab", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.ProcessTab;
            }
            set {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ProcessTab", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.ProcessTab = value;
            }
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(97)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual bool Protect {
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Protect", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.Protect;
            }
            set {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Protect", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.Protect = value;
            }
        }
        
        /// <summary>
        /// `ReDraw` is a plain `bool` forward at dispatch id 98. Assigning it is a single object
        /// call and has no side effects in this wrapper beyond that call.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(98)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual bool ReDraw {
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ReDraw", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.ReDraw;
            }
            set {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ReDraw", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                // The wrapper neither pairs this assignment with a later reset nor restores the
                // previous value. Whatever value is set stays in effect on the object until code
                // assigns it again.
                this.ocx.ReDraw = value;
            }
        }
        
        /// <summary>
        /// `RestrictCols` and `RestrictRows` take consecutive dispatch ids 99 and 100. They are
        /// separate `bool` forwards, and neither setter reads or changes the other.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(99)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual bool RestrictCols {
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("RestrictCols", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.RestrictCols;
            }
            set {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("RestrictCols", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.RestrictCols = value;
            }
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(100)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual bool RestrictRows {
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("RestrictRows", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.RestrictRows;
            }
            set {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("RestrictRows", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.RestrictRows = value;
            }
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(101)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual bool RetainSelBlock {
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("RetainSelBlock", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.RetainSelBlock;
            }
            set {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("RetainSelBlock", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.RetainSelBlock = value;
            }
        }
        
        /// <summary>
        /// An `int` pass-through at dispatch id 102, followed by `Row2` at 103. The wrapper does
        /// not require `Row` to be less than or equal to `Row2`, nor any value to be positive.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(102)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual int Row {
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Row", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.Row;
            }
            set {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Row", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                // The assignment goes straight through, so a value such as 0 or -1 reaches the
                // object unchanged, and any meaning or rejection of it is left to the object.
                this.ocx.Row = value;
            }
        }
        
        /// <summary>
        /// `Row2` uses the same `int` forwarding as `Row`. Because the two are set by separate
        /// calls, a caller assigning both makes two round trips, and each can throw on its own if
        /// `ocx` is null.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(103)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual int Row2 {
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Row2", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.Row2;
            }
            set {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Row2", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.Row2 = value;
            }
        }
        
        /// <summary>
        /// Typed as `RalraNoADO.HeaderDisplayConstants` with dispatch id 104. It is the last enum
        /// in this class before `ScrollBars` and follows the same unchecked pass-through rule.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(104)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual RalraNoADO.HeaderDisplayConstants RowHeaderDisplay {
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("RowHeaderDisplay", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.RowHeaderDisplay;
            }
            set {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("RowHeaderDisplay", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.RowHeaderDisplay = value;
            }
        }
        
        /// <summary>
        /// `RowHidden` (id 105) and `RowPageBreak` (id 106) are `bool` forwards without arguments.
        /// Any row they refer to is not chosen or checked in this wrapper.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(105)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual bool RowHidden {
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("RowHidden", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.RowHidden;
            }
            set {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("RowHidden", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.RowHidden = value;
            }
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(106)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual bool RowPageBreak {
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("RowPageBreak", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.RowPageBreak;
            }
            set {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("RowPageBreak", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.RowPageBreak = value;
            }
        }
        
        /// <summary>
        /// An `int` pass-through at dispatch id 107. A zero or negative value is forwarded without
        /// adjustment.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(107)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual int RowsFrozen {
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("RowsFrozen", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.RowsFrozen;
            }
            set {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("RowsFrozen", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.RowsFrozen = value;
            }
        }
        
        /// <summary>
        /// `ScrollBarExtMode` and `ScrollBarMaxAlign` are `bool` forwards at dispatch ids 108 and
        /// 109, with no dependence on each other or on `ScrollBars` inside this class.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(108)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual bool ScrollBarExtMode {
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ScrollBarExtMode", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.ScrollBarExtMode;
            }
            set {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ScrollBarExtMode", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.ScrollBarExtMode = value;
            }
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(109)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual bool ScrollBarMaxAlign {
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ScrollBarMaxAlign", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.ScrollBarMaxAlign;
            }
            set {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ScrollBarMaxAlign", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.ScrollBarMaxAlign = value;
            }
        }
        
        /// <summary>
        /// The last property, at dispatch id 110, typed as the enum
        /// `RalraNoADO.ScrollBarsConstants`. A property added after it would normally take the next
        /// id, 111, and must copy the same null guard in both accessors.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(110)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual RalraNoADO.ScrollBarsConstants ScrollBars {
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ScrollBars", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.ScrollBars;
            }
            set {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ScrollBars", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                // The value is forwarded in one call with no refresh or relayout triggered by this
                // wrapper. Any visible effect depends on the object's own handling of the
                // assignment.
                this.ocx.ScrollBars = value;
            }
        }
    }
}
