/*
 * Maps a Spread control cell type between the native SS_CELLTYPE struct and a managed object
 * hierarchy. Load calls the native getter into a 71-byte unmanaged buffer and reads the shared
 * header: type, control id and style. It then picks a subclass from the type byte and hands the
 * rest of the buffer to that subclass's LoadInternal. The static Save overloads run SaveInternal
 * while the object is not yet marked saved, then pass the stored struct to the native setter for
 * one cell or a range. BuildStyle and GetStyle convert the nullable alignment, orientation and
 * ellipsis settings to and from the style bit field, using the same bits for each value.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;

namespace FarPoint.Com.Excel
{
    internal abstract class CellType
{
    /// <summary>
    /// Filled by Load from the buffer header and passed by reference to the native setters in Save.
    /// </summary>
    protected SS_CELLTYPE _cellType;
    /// <summary>
    /// Set by the base SaveInternal; once true, Save skips SaveInternal and sends the stored
    /// _cellType as it stands.
    /// </summary>
    private bool _saved;
    /// <summary>
    /// Null means not set: BuildStyle adds no bit for a null setting, and Equals treats null as a
    /// value of its own.
    /// </summary>
    private bool? _ellipses = null;
    private HorizontalAlignment? _hAlign;
    private VerticalAlignment? _vAlign;
    private TextOrientation? _textOrient;
    /// <summary>
    /// FormatId and FormatCode are not used by BuildStyle, GetStyle or Equals in this class.
    /// </summary>
    private int _formatId = 0;
    private String _formatCode = null;

    /// <summary>
    /// Load internal data from the unmanaged spread object into the cell type.
    /// </summary>
    /// <param name="buf">The buffer conataining the optional cell data.</param>
    /// <param name="off">The offet into the buffer from which to start reading.</param>
    /// <returns></returns>
    protected abstract bool LoadInternal(byte[] buf, int off);

    public SS_CELLTYPE InnerCellType
    {
        get
        {
            return _cellType;
        }
    }

    public virtual bool? Ellipses
    {
        get
        {
            return _ellipses;
        }
        set
        {
            _ellipses = value;
        }
    }

    public virtual HorizontalAlignment? HAlign
    {
        get
        {
            return _hAlign;
        }
        set
        {
            _hAlign = value;
        }
    }

    public virtual VerticalAlignment? VAlign
    {
        get
        {
            return _vAlign;
        }
        set
        {
            _vAlign = value;
        }
    }

    public virtual TextOrientation? TextOrient
    {
        get
        {
            return _textOrient;
        }
        set
        {
            _textOrient = value;
        }
    }

    public virtual int FormatId
    {
        get
        {
            return _formatId;
        }
        set
        {
            _formatId = value;
        }
    }

    public virtual String FormatCode
    {
        get
        {
            return _formatCode;
        }
        set
        {
            _formatCode = value;
        }
    }

    /// <summary>
    /// Writes one cell. SaveInternal runs only while _saved is false. Returns the native setter's
    /// result.
    /// </summary>
    public static bool Save(IntPtr hWnd, int col, int row, CellType celltype)
    {
        if (!celltype._saved)
        {
            celltype.SaveInternal(hWnd);
        }
        return SpreadDll.SSSetCellType(hWnd, col, row, ref celltype._cellType);
    }

    /// <summary>
    /// Same as the single-cell overload, but applies the struct to the block from (col,row) to
    /// (col2,row2).
    /// </summary>
    public static bool Save(IntPtr hWnd, int col, int row, int col2, int row2, CellType celltype)
    {
        if (!celltype._saved)
        {
            celltype.SaveInternal(hWnd);
        }
        return SpreadDll.SSSetCellTypeRange(hWnd, col, row, col2, row2, ref celltype._cellType);
    }

    public static CellType Load(IntPtr hWnd, int col, int row)
    {
        SS_CELLTYPE cellType = new SS_CELLTYPE();
        // The 71 bytes hold the fixed header read below plus the type-specific data that
        // LoadInternal reads from offset 7.
        byte[] buffer = new byte[71];
        IntPtr ptr = IntPtr.Zero;

        bool result;
        try
        {
            // The native call writes into unmanaged memory. The bytes are copied into the managed
            // buffer only on success, and the finally block frees the memory even if the call
            // throws.
            ptr = Marshal.AllocCoTaskMem(buffer.Length);
            result = SpreadDll.SSGetDirectCellType(hWnd, col, row, ptr);
            if (result)
            {
                Marshal.Copy(ptr, buffer, 0, buffer.Length);
            }
        }
        finally
        {
            if (ptr != IntPtr.Zero)
            {
                Marshal.FreeCoTaskMem(ptr);
            }
        }

        // A failed native read yields null instead of a cell type.
        if (!result)
        {
            return null;
        }

        // Header layout: byte 0 is the type, bytes 1-2 a 16-bit control id, and bytes 3-6 a 32-bit
        // style, so index is 7 when LoadInternal starts.
        int index = 0;
        cellType.Type = (SpreadCellType)buffer[index];
        index += 1;
        cellType.ControlID = BitConverter.ToInt16(buffer, index);
        index += 2;
        cellType.Style = BitConverter.ToInt32(buffer, index);
        index += 4;

        CellType type;

        switch (cellType.Type)
        {
            case SpreadCellType.SS_TYPE_DATE:
                type = new DateCellType();
                break;
            case SpreadCellType.SS_TYPE_EDIT:
                type = new EditCellType();
                break;
            case SpreadCellType.SS_TYPE_PIC:
                type = new PicCellType();
                break;
            // Float and integer types become a NumberCellType with fixed defaults and return at
            // once. For them, _cellType is not assigned and LoadInternal is not called, so the
            // style and the rest of the buffer are not read.
            case SpreadCellType.SS_TYPE_FLOAT:
                type = new NumberCellType();
                ((NumberCellType)type).Max = float.MaxValue;
                ((NumberCellType)type).Min = -float.MaxValue;
                ((NumberCellType)type).LeadingZero = default(LeadingZero);
                ((NumberCellType)type).Precision = 2;
                ((NumberCellType)type).DecimalChar = "";
                ((NumberCellType)type).Separator = "";
                ((NumberCellType)type).ShowSeparator = false;
                return type;
            // Same as the float case, but with the Int32 range and zero precision.
            case SpreadCellType.SS_TYPE_INTEGER:
                type = new NumberCellType();
                ((NumberCellType)type).Max = Int32.MaxValue;
                ((NumberCellType)type).Min = Int32.MinValue;
                ((NumberCellType)type).LeadingZero = default(LeadingZero);
                ((NumberCellType)type).Precision = 0;
                ((NumberCellType)type).DecimalChar = "";
                ((NumberCellType)type).Separator = "";
                ((NumberCellType)type).ShowSeparator = false;
                return type;
            case SpreadCellType.SS_TYPE_STATICTEXT:
                type = new StaticTextCellType();
                break;
            case SpreadCellType.SS_TYPE_TIME:
                type = new TimeCellType();
                break;
            case SpreadCellType.SS_TYPE_PICTURE:
                type = new PictureCellType();
                break;
            case SpreadCellType.SS_TYPE_CUSTOM:
                type = new CustomCellType();
                break;
            case SpreadCellType.SS_TYPE_BUTTON:
                type = new ButtonCellType();
                break;
            case SpreadCellType.SS_TYPE_COMBOBOX:
                type = new ComboBoxCellType();
                break;
            case SpreadCellType.SS_TYPE_CHECKBOX:
                type = new CheckBoxCellType();
                break;
            case SpreadCellType.SS_TYPE_OWNERDRAW:
                type = new OwnerDrawCellType();
                break;
            case SpreadCellType.SS_TYPE_CURRENCY:
                type = new CurrencyCellType();
                break;
            case SpreadCellType.SS_TYPE_NUMBER:
                type = new NumberCellType();
                break;
            case SpreadCellType.SS_TYPE_PERCENT:
                type = new PercentCellType();
                break;
            case SpreadCellType.SS_TYPE_SCIENTIFIC:
                type = new ScientificCellType();
                break;
            // Any type byte not listed here yields null.
            default:
                return null;
        }

        // The header struct is stored before LoadInternal runs, so it is already in place while
        // the subclass reads the rest of the buffer.
        type._cellType = cellType;

        type.LoadInternal(buffer, index);
        return type;
    }

    /// <summary>
    /// True only when every bit of flag is set in value. For example, value 0x03000000 passes for
    /// flag 0x01000000 as well as for 0x03000000, which is why GetStyle compares orientation by
    /// equality.
    /// </summary>
    protected static bool TestFlag(int value, int flag)
    {
        if ((value & flag) == flag)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Decodes a fixed-width text field with the system default encoding and drops the trailing NUL
    /// padding. Here len is the full field width, not the text length.
    /// </summary>
    protected static string GetString(byte[] buf, int index, int len)
    {
        string tempString = Encoding.Default.GetString(buf, index, len);
        char[] c = new char[] { '\0' };
        return tempString.TrimEnd(c);
    }

    /// <summary>
    /// Base step for Save: it only marks the object as saved and reports success.
    /// </summary>
    protected virtual bool SaveInternal(IntPtr hWnd)
    {
        _saved = true;
        return true;
    }

    /// <summary>
    /// Combines the options that are set into one bit field; a null setting adds nothing. For
    /// example, Center, Bottom and ellipses give 0x00200000 | 0x00040000 | 0x00800000 = 0x00A40000.
    /// </summary>
    protected virtual int BuildStyle()
    {
        int ss = 0;
        if (_hAlign != null)
        {
            switch ((HorizontalAlignment)_hAlign)
            {
                case HorizontalAlignment.Left:
                    ss |= unchecked((int)0x00100000);
                    break;
                case HorizontalAlignment.Center:
                    ss |= unchecked((int)0x00200000);
                    break;
                case HorizontalAlignment.Right:
                    ss |= unchecked((int)0x00400000);
                    break;
            }
        }

        if (_vAlign != null)
        {
            switch ((VerticalAlignment)_vAlign)
            {
                case VerticalAlignment.Top:
                    ss |= unchecked((int)0x00010000);
                    break;
                case VerticalAlignment.Middle:
                    ss |= unchecked((int)0x00020000);
                    break;
                case VerticalAlignment.Bottom:
                    ss |= unchecked((int)0x00040000);
                    break;
            }
        }

        // Orientation values share one 4-bit field (bits 24-27) and are written as whole values 1
        // to 5 within it, not as separate flags.
        if (_textOrient != null)
        {
            switch ((TextOrientation)_textOrient)
            {
                case TextOrientation.VertLTR:
                    ss |= (int)0x01000000;
                    break;
                case TextOrientation.Down:
                    ss |= (int)0x02000000;
                    break;
                case TextOrientation.Up:
                    ss |= (int)0x03000000;
                    break;
                case TextOrientation.Invert:
                    ss |= (int)0x04000000;
                    break;
                case TextOrientation.VertRTL:
                    ss |= (int)0x05000000;
                    break;
            }
        }

        if (_ellipses != null && (bool)_ellipses)
        {
            ss |= unchecked((int)0x00800000);
        }
        return ss;
    }

    /// <summary>
    /// Reverse of BuildStyle. Fields are set only for bits that are present, so settings already on
    /// the object stay when the style has no matching bits.
    /// </summary>
    protected virtual void GetStyle(int style)
    {

        if (TestFlag(style, unchecked((int)0x00100000)))
        {
            _hAlign = HorizontalAlignment.Left;
        }
        else if (TestFlag(style, unchecked((int)0x00200000)))
        {
            _hAlign = HorizontalAlignment.Center;
        }
        else if (TestFlag(style, unchecked((int)0x00400000)))
        {
            _hAlign = HorizontalAlignment.Right;
        }

        // With no explicit horizontal bit, this falls back to the low bits: 1 gives Center, 2
        // gives Right, anything else gives Left (so 3 gives Center). It runs only while _hAlign is
        // still null, so a value set before the call is kept.
        if (_hAlign == null)
        {
            if (TestFlag(style, 0x00000001))
            {
                _hAlign = HorizontalAlignment.Center;
            }
            else if (TestFlag(style, 0x00000002))
            {
                _hAlign = HorizontalAlignment.Right;
            }
            else
            {
                _hAlign = HorizontalAlignment.Left;
            }
        }

        if (TestFlag(style, unchecked((int)0x00010000)))
        {
            _vAlign = VerticalAlignment.Top;
        }
        else if (TestFlag(style, unchecked((int)0x00020000)))
        {
            _vAlign = VerticalAlignment.Middle;
        }
        else if (TestFlag(style, unchecked((int)0x00040000)))
        {
            _vAlign = VerticalAlignment.Bottom;
        }

        // Masking first and comparing the whole field keeps Up (0x03000000) from also matching
        // VertLTR or Down. A field value of 0 or above 5 leaves _textOrient unchanged.
        int flags = style & unchecked((int)0x0F000000);
        if (flags == unchecked((int)0x01000000))
        {
            _textOrient = TextOrientation.VertLTR;
        }
        else if (flags == unchecked((int)0x02000000))
        {
            _textOrient = TextOrientation.Down;
        }
        else if (flags == unchecked((int)0x03000000))
        {
            _textOrient = TextOrientation.Up;
        }
        else if (flags == unchecked((int)0x04000000))
        {
            _textOrient = TextOrientation.Invert;
        }
        else if (flags == unchecked((int)0x05000000))
        {
            _textOrient = TextOrientation.VertRTL;
        }

        // Ellipses is only ever set to true here; a clear bit leaves the current value, including
        // null.
        if (TestFlag(style, 0x00800000))
        {
            _ellipses = true;
        }
    }

    /// <summary>
    /// Two cell types are equal when they have the same runtime type and their ellipsis, alignment
    /// and orientation settings match, with null matching only null. Other fields, including
    /// _cellType and the format settings, are not compared.
    /// </summary>
    public override bool Equals(object obj)
    {
        if (ReferenceEquals(this, obj))
        {
            return true;
        }

        if (obj == null || GetType() != obj.GetType())
        {
            return false;
        }

        CellType t = obj as CellType;
        if (t == null)
        {
            return false;
        }

        if (t._ellipses == _ellipses && t._hAlign == _hAlign && t._vAlign == _vAlign && t._textOrient == _textOrient)
        {
            return true;
        }
        return false;
    }
}
}
