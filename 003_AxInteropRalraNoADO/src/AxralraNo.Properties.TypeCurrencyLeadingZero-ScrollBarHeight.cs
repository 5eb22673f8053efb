/*
 * Exposes a run of ActiveX control properties, dispatch IDs 354 through 390, as .NET properties on
 * a Windows Forms AxHost wrapper. Every getter and setter follows the same path. It checks the ocx
 * field and, if that field is null, throws InvalidActiveXStateException tagged with the property
 * name and whether it was a get or a set. Otherwise it reads or writes the member of the same name
 * on ocx. The ocx reference is the only shared state, so these members work only once it has been
 * assigned. TabStripFont is the one member that converts its value, translating between
 * System.Drawing.Font and the COM StdFont type.
 */
namespace AxRalraNoADO
{
using System.ComponentModel;

public partial class AxralraNo : System.Windows.Forms.AxHost
{
    /// <summary>
    /// Leading-zero setting for currency values. It uses the TypeLeadingZeroConstants enum, which
    /// TypeNumberLeadingZero (DispId 364) and TypePercentLeadingZero (DispId 380) also use, so a
    /// value can be copied among the three without a cast. Hidden serialization stops the Windows
    /// Forms designer from writing this property into generated initialization code.
    /// </summary>
    [System.Runtime.InteropServices.DispId(354)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public virtual RalraNoADO.TypeLeadingZeroConstants TypeCurrencyLeadingZero
    {
        get
        {
            // The null test comes before any use of ocx. A call made while no control object is
            // attached therefore fails with a descriptive exception rather than a
            // NullReferenceException.
            if ((this.ocx == null))
            {
                // PropertyGet marks a failed read. The setter passes PropertySet with the same
                // name, so the exception alone shows which direction failed.
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("TypeCurrencyLeadingZero", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
            }
            // The value comes straight from the control with no mapping or caching, so each read
            // reflects whatever the control reports at that moment.
            return this.ocx.TypeCurrencyLeadingZero;
        }
        set
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("TypeCurrencyLeadingZero", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
            }
            // The value is passed through unchanged. Nothing here checks that it is a defined
            // member of the enum, so an integer cast to this enum type reaches the control as is.
            this.ocx.TypeCurrencyLeadingZero = value;
        }
    }


    /// <summary>
    /// Currency decimal places as a short, the same type on both sides, since the getter returns
    /// ocx's value and the setter assigns to it without a cast. There is no range check here: a
    /// value such as -1 or 200 is forwarded, and the control decides whether to accept it.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [System.Runtime.InteropServices.DispId(355)]
    public virtual short TypeCurrencyDecPlaces
    {
        get
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("TypeCurrencyDecPlaces", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
            }
            return this.ocx.TypeCurrencyDecPlaces;
        }
        set
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("TypeCurrencyDecPlaces", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
            }
            // The control receives exactly the short given, with no clamping or rounding in this
            // wrapper.
            this.ocx.TypeCurrencyDecPlaces = value;
        }
    }


    /// <summary>
    /// Negative-currency style. It has its own enum, TypeCurrencyNegStyleConstants, separate from
    /// the number (DispId 366) and percent (DispId 372) negative-style enums, so moving a value
    /// between them needs an explicit cast.
    /// </summary>
    [System.Runtime.InteropServices.DispId(356)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public virtual RalraNoADO.TypeCurrencyNegStyleConstants TypeCurrencyNegStyle
    {
        get
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("TypeCurrencyNegStyle", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
            }
            return this.ocx.TypeCurrencyNegStyle;
        }
        set
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("TypeCurrencyNegStyle", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
            }
            this.ocx.TypeCurrencyNegStyle = value;
        }
    }


    /// <summary>
    /// Positive-currency style, the counterpart of TypeCurrencyNegStyle at DispId 356. The two are
    /// set independently, and nothing in this wrapper keeps them consistent with each other.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [System.Runtime.InteropServices.DispId(357)]
    public virtual RalraNoADO.TypeCurrencyPosStyleConstants TypeCurrencyPosStyle
    {
        get
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("TypeCurrencyPosStyle", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
            }
            return this.ocx.TypeCurrencyPosStyle;
        }
        set
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("TypeCurrencyPosStyle", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
            }
            this.ocx.TypeCurrencyPosStyle = value;
        }
    }


    /// <summary>
    /// Separator flag for currency. It is independent of TypeNumberShowSep (DispId 367): setting
    /// one does not touch the other here.
    /// </summary>
    [System.Runtime.InteropServices.DispId(358)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public virtual bool TypeCurrencyShowSep
    {
        get
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("TypeCurrencyShowSep", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
            }
            return this.ocx.TypeCurrencyShowSep;
        }
        set
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("TypeCurrencyShowSep", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
            }
            this.ocx.TypeCurrencyShowSep = value;
        }
    }


    /// <summary>
    /// Currency symbol flag. Both read and write go to ocx on every access, so setting it twice in
    /// a row makes two separate property sets on the control; nothing here collapses them.
    /// </summary>
    [System.Runtime.InteropServices.DispId(359)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public virtual bool TypeCurrencyShowSymbol
    {
        get
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("TypeCurrencyShowSymbol", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
            }
            return this.ocx.TypeCurrencyShowSymbol;
        }
        set
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("TypeCurrencyShowSymbol", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
            }
            this.ocx.TypeCurrencyShowSymbol = value;
        }
    }


    /// <summary>
    /// Lower bound for numbers, as a double. It is not compared with TypeNumberMax. With Min = 10
    /// and Max = 5, both assignments reach the control unchanged, and this code imposes no order on
    /// them.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [System.Runtime.InteropServices.DispId(360)]
    public virtual double TypeNumberMin
    {
        get
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("TypeNumberMin", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
            }
            return this.ocx.TypeNumberMin;
        }
        set
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("TypeNumberMin", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
            }
            // Forwarded without range or NaN checks. Any double, including infinities, goes to the
            // control as given.
            this.ocx.TypeNumberMin = value;
        }
    }


    /// <summary>
    /// Upper-bound partner of TypeNumberMin. The DispId attribute ties this member to dispatch ID
    /// 361, next to the minimum's 360.
    /// </summary>
    [System.Runtime.InteropServices.DispId(361)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public virtual double TypeNumberMax
    {
        get
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("TypeNumberMax", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
            }
            return this.ocx.TypeNumberMax;
        }
        set
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("TypeNumberMax", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
            }
            // Like the minimum, the new maximum is written on its own; existing values are not
            // re-checked against it here.
            this.ocx.TypeNumberMax = value;
        }
    }


    /// <summary>
    /// Decimal text for numbers, as a string. No null or length check is made, so null, an empty
    /// string or a multi-character string is handed to the control unchanged.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [System.Runtime.InteropServices.DispId(362)]
    public virtual string TypeNumberDecimal
    {
        get
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("TypeNumberDecimal", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
            }
            return this.ocx.TypeNumberDecimal;
        }
        set
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("TypeNumberDecimal", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
            }
            // The string reference is assigned directly to the control member; this wrapper does
            // no trimming or validation.
            this.ocx.TypeNumberDecimal = value;
        }
    }


    /// <summary>
    /// Separator text for numbers. Like TypeNumberDecimal, it is forwarded without validation, and
    /// nothing here compares the two strings with each other.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [System.Runtime.InteropServices.DispId(363)]
    public virtual string TypeNumberSeparator
    {
        get
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("TypeNumberSeparator", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
            }
            return this.ocx.TypeNumberSeparator;
        }
        set
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("TypeNumberSeparator", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
            }
            this.ocx.TypeNumberSeparator = value;
        }
    }


    /// <summary>
    /// Second user of TypeLeadingZeroConstants. The wrapper treats the currency, number and percent
    /// versions as three unlinked dispatch members (354, 364, 380), so changing this one sends
    /// nothing for the others.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [System.Runtime.InteropServices.DispId(364)]
    public virtual RalraNoADO.TypeLeadingZeroConstants TypeNumberLeadingZero
    {
        get
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("TypeNumberLeadingZero", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
            }
            return this.ocx.TypeNumberLeadingZero;
        }
        set
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("TypeNumberLeadingZero", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
            }
            this.ocx.TypeNumberLeadingZero = value;
        }
    }


    /// <summary>
    /// Decimal places for numbers. It has the same short type and the same lack of range checking
    /// as TypeCurrencyDecPlaces and TypePercentDecPlaces.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [System.Runtime.InteropServices.DispId(365)]
    public virtual short TypeNumberDecPlaces
    {
        get
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("TypeNumberDecPlaces", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
            }
            return this.ocx.TypeNumberDecPlaces;
        }
        set
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("TypeNumberDecPlaces", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
            }
            this.ocx.TypeNumberDecPlaces = value;
        }
    }


    /// <summary>
    /// Negative style for numbers, typed as TypeNumberNegStyleConstants. A currency or percent
    /// style value can only be assigned here through an explicit cast, and any numeric match
    /// between the enums is not checked.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [System.Runtime.InteropServices.DispId(366)]
    public virtual RalraNoADO.TypeNumberNegStyleConstants TypeNumberNegStyle
    {
        get
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("TypeNumberNegStyle", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
            }
            return this.ocx.TypeNumberNegStyle;
        }
        set
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("TypeNumberNegStyle", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
            }
            this.ocx.TypeNumberNegStyle = value;
        }
    }


    /// <summary>
    /// Separator flag for numbers. A read after a write returns what the control reports, not a
    /// cached copy of the written value.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [System.Runtime.InteropServices.DispId(367)]
    public virtual bool TypeNumberShowSep
    {
        get
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("TypeNumberShowSep", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
            }
            return this.ocx.TypeNumberShowSep;
        }
        set
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("TypeNumberShowSep", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
            }
            this.ocx.TypeNumberShowSep = value;
        }
    }


    /// <summary>
    /// Lower bound for percent values, a double like the number bounds. It is forwarded without
    /// being compared against TypePercentMax.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [System.Runtime.InteropServices.DispId(368)]
    public virtual double TypePercentMin
    {
        get
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("TypePercentMin", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
            }
            return this.ocx.TypePercentMin;
        }
        set
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("TypePercentMin", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
            }
            this.ocx.TypePercentMin = value;
        }
    }


    /// <summary>
    /// Upper bound for percent values, at DispId 369. Setting it below TypePercentMin is not
    /// rejected by this wrapper.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [System.Runtime.InteropServices.DispId(369)]
    public virtual double TypePercentMax
    {
        get
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("TypePercentMax", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
            }
            return this.ocx.TypePercentMax;
        }
        set
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("TypePercentMax", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
            }
            this.ocx.TypePercentMax = value;
        }
    }


    /// <summary>
    /// Decimal text for percent values. It is handled exactly like TypeNumberDecimal: the string,
    /// null included, is passed straight through.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [System.Runtime.InteropServices.DispId(370)]
    public virtual string TypePercentDecimal
    {
        get
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("TypePercentDecimal", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
            }
            return this.ocx.TypePercentDecimal;
        }
        set
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("TypePercentDecimal", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
            }
            this.ocx.TypePercentDecimal = value;
        }
    }


    /// <summary>
    /// Decimal places for percent values, a short forwarded with no range check, the same as the
    /// currency and number versions.
    /// </summary>
    [System.Runtime.InteropServices.DispId(371)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public virtual short TypePercentDecPlaces
    {
        get
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("TypePercentDecPlaces", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
            }
            return this.ocx.TypePercentDecPlaces;
        }
        set
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("TypePercentDecPlaces", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
            }
            this.ocx.TypePercentDecPlaces = value;
        }
    }


    /// <summary>
    /// Negative style for percent values. It uses its own TypePercentNegStyleConstants enum, the
    /// third of the three negative-style enums in this group.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [System.Runtime.InteropServices.DispId(372)]
    public virtual RalraNoADO.TypePercentNegStyleConstants TypePercentNegStyle
    {
        get
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("TypePercentNegStyle", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
            }
            return this.ocx.TypePercentNegStyle;
        }
        set
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("TypePercentNegStyle", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
            }
            this.ocx.TypePercentNegStyle = value;
        }
    }


    /// <summary>
    /// Text orientation as a TypeTextOrientConstants value. The enum is read and written directly,
    /// with no conversion.
    /// </summary>
    [System.Runtime.InteropServices.DispId(373)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public virtual RalraNoADO.TypeTextOrientConstants TypeTextOrient
    {
        get
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("TypeTextOrient", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
            }
            return this.ocx.TypeTextOrient;
        }
        set
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("TypeTextOrient", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
            }
            this.ocx.TypeTextOrient = value;
        }
    }


    /// <summary>
    /// A string the wrapper reads from and writes to the control as is; this code gives its
    /// contents no meaning.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [System.Runtime.InteropServices.DispId(374)]
    public virtual string CellTag
    {
        get
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CellTag", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
            }
            return this.ocx.CellTag;
        }
        set
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CellTag", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
            }
            // A null value is assigned without a check, so the control alone decides how null is
            // handled.
            this.ocx.CellTag = value;
        }
    }


    /// <summary>
    /// Boolean option forwarded directly. Reading it back reflects the control's state rather than
    /// the last value set through this wrapper.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [System.Runtime.InteropServices.DispId(375)]
    public virtual bool AllowEditOverflow
    {
        get
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("AllowEditOverflow", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
            }
            return this.ocx.AllowEditOverflow;
        }
        set
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("AllowEditOverflow", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
            }
            this.ocx.AllowEditOverflow = value;
        }
    }


    /// <summary>
    /// Column header text mode as a HeaderDisplayConstants value. RowHeadersAutoText (DispId 378)
    /// uses the same enum, so one value can be assigned to both without a cast.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [System.Runtime.InteropServices.DispId(376)]
    public virtual RalraNoADO.HeaderDisplayConstants ColHeadersAutoText
    {
        get
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ColHeadersAutoText", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
            }
            return this.ocx.ColHeadersAutoText;
        }
        set
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ColHeadersAutoText", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
            }
            this.ocx.ColHeadersAutoText = value;
        }
    }


    /// <summary>
    /// Column header visibility flag, stored only in the control. Toggling it does not change
    /// ColHeadersAutoText here.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [System.Runtime.InteropServices.DispId(377)]
    public virtual bool ColHeadersShow
    {
        get
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ColHeadersShow", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
            }
            return this.ocx.ColHeadersShow;
        }
        set
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ColHeadersShow", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
            }
            this.ocx.ColHeadersShow = value;
        }
    }


    /// <summary>
    /// Row header counterpart of ColHeadersAutoText. It shares HeaderDisplayConstants but is a
    /// separate dispatch member, so the two can differ.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [System.Runtime.InteropServices.DispId(378)]
    public virtual RalraNoADO.HeaderDisplayConstants RowHeadersAutoText
    {
        get
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("RowHeadersAutoText", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
            }
            return this.ocx.RowHeadersAutoText;
        }
        set
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("RowHeadersAutoText", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
            }
            this.ocx.RowHeadersAutoText = value;
        }
    }


    /// <summary>
    /// Row header visibility flag, independent of ColHeadersShow in this wrapper.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [System.Runtime.InteropServices.DispId(379)]
    public virtual bool RowHeadersShow
    {
        get
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("RowHeadersShow", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
            }
            return this.ocx.RowHeadersShow;
        }
        set
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("RowHeadersShow", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
            }
            this.ocx.RowHeadersShow = value;
        }
    }


    /// <summary>
    /// Percent leading-zero setting, the third user of TypeLeadingZeroConstants. Its DispId of 380
    /// sits apart from the other percent members (368 to 372), so a member's DispId range does not
    /// reliably show which group it belongs to.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [System.Runtime.InteropServices.DispId(380)]
    public virtual RalraNoADO.TypeLeadingZeroConstants TypePercentLeadingZero
    {
        get
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("TypePercentLeadingZero", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
            }
            return this.ocx.TypePercentLeadingZero;
        }
        set
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("TypePercentLeadingZero", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
            }
            this.ocx.TypePercentLeadingZero = value;
        }
    }


    /// <summary>
    /// Sheet count as a settable short. No link to ActiveSheet is enforced here: setting SheetCount
    /// to 2 while ActiveSheet is 5 passes straight through, and any adjustment is left to the
    /// control.
    /// </summary>
    [System.Runtime.InteropServices.DispId(381)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public virtual short SheetCount
    {
        get
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SheetCount", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
            }
            return this.ocx.SheetCount;
        }
        set
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SheetCount", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
            }
            this.ocx.SheetCount = value;
        }
    }


    /// <summary>
    /// Active sheet index as a short. It is forwarded without a range check against SheetCount, so
    /// any short value, including 0 or a negative, goes to the control.
    /// </summary>
    [System.Runtime.InteropServices.DispId(382)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public virtual short ActiveSheet
    {
        get
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ActiveSheet", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
            }
            return this.ocx.ActiveSheet;
        }
        set
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ActiveSheet", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
            }
            this.ocx.ActiveSheet = value;
        }
    }


    /// <summary>
    /// Tab strip sheet value as a short, forwarded with no bounds check against SheetCount or
    /// ActiveSheet.
    /// </summary>
    [System.Runtime.InteropServices.DispId(383)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public virtual short TabStripLeftSheet
    {
        get
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("TabStripLeftSheet", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
            }
            return this.ocx.TabStripLeftSheet;
        }
        set
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("TabStripLeftSheet", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
            }
            this.ocx.TabStripLeftSheet = value;
        }
    }


    /// <summary>
    /// Font for the tab strip. ComAliasName records that the COM member is typed stdole.StdFont,
    /// while .NET callers work with System.Drawing.Font. Each access converts between the two
    /// through AxHost helpers instead of passing the value through directly.
    /// </summary>
    [System.Runtime.InteropServices.DispId(384)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [System.Runtime.InteropServices.ComAliasName("stdole.StdFont")]
    public virtual System.Drawing.Font TabStripFont
    {
        get
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("TabStripFont", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
            }
            // GetFontFromIFont turns the COM font into a System.Drawing.Font, and this conversion
            // runs on every read. The outer cast narrows the helper's result to Font.
            return ((System.Drawing.Font)(System.Windows.Forms.AxHost.GetFontFromIFont(this.ocx.TabStripFont)));
        }
        set
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("TabStripFont", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
            }
            // GetIFontFromFont builds the COM-side font from the .NET one. Its result is
            // explicitly cast to stdole.StdFont to match the type of the ocx member being
            // assigned.
            this.ocx.TabStripFont = ((stdole.StdFont)(System.Windows.Forms.AxHost.GetIFontFromFont(value)));
        }
    }

    /// <summary>
    /// Sheet name string, forwarded unchanged with no null, empty or length check.
    /// </summary>
    [System.Runtime.InteropServices.DispId(385)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public virtual string SheetName
    {
        get
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SheetName", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
            }
            return this.ocx.SheetName;
        }
        set
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SheetName", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
            }
            this.ocx.SheetName = value;
        }
    }


    /// <summary>
    /// Tab strip policy as a TabStripPolicyConstants value. The enum is passed through without a
    /// check that it is a defined constant.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [System.Runtime.InteropServices.DispId(386)]
    public virtual RalraNoADO.TabStripPolicyConstants TabStripPolicy
    {
        get
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("TabStripPolicy", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
            }
            return this.ocx.TabStripPolicy;
        }
        set
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("TabStripPolicy", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
            }
            this.ocx.TabStripPolicy = value;
        }
    }


    /// <summary>
    /// Tab strip ratio as a double, with no clamping here. A value such as 0.25 or 4.0 reaches the
    /// control exactly as given.
    /// </summary>
    [System.Runtime.InteropServices.DispId(387)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public virtual double TabStripRatio
    {
        get
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("TabStripRatio", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
            }
            return this.ocx.TabStripRatio;
        }
        set
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("TabStripRatio", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
            }
            this.ocx.TabStripRatio = value;
        }
    }


    /// <summary>
    /// Print zoom factor as a double, forwarded unchanged: setting 1.5 sends 1.5, and any limits
    /// are applied only by the control.
    /// </summary>
    [System.Runtime.InteropServices.DispId(388)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public virtual double PrintZoomFactor
    {
        get
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("PrintZoomFactor", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
            }
            return this.ocx.PrintZoomFactor;
        }
        set
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("PrintZoomFactor", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
            }
            this.ocx.PrintZoomFactor = value;
        }
    }


    /// <summary>
    /// Scroll bar width as a short, paired with ScrollBarHeight at DispId 390. The two are set
    /// independently, and neither is range-checked here.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [System.Runtime.InteropServices.DispId(389)]
    public virtual short ScrollBarWidth
    {
        get
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ScrollBarWidth", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
            }
            return this.ocx.ScrollBarWidth;
        }
        set
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ScrollBarWidth", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
            }
            this.ocx.ScrollBarWidth = value;
        }
    }


    /// <summary>
    /// Scroll bar height as a short, the last member in this group at DispId 390. As with
    /// ScrollBarWidth, any short is forwarded and the control decides how to apply it.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [System.Runtime.InteropServices.DispId(390)]
    public virtual short ScrollBarHeight
    {
        get
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ScrollBarHeight", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
            }
            return this.ocx.ScrollBarHeight;
        }
        set
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ScrollBarHeight", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
            }
            this.ocx.ScrollBarHeight = value;
        }
    }
}
}
