/*
 * Holds the formatting of a text frame in private fields behind paired get and set methods. These
 * cover auto and lock flags, alignment, caption and text, data format and format id, font, colour,
 * link, pattern, window, placement, size, rotation and vertical settings. Setters store values as
 * given with no checks. GetVerticalType and GetVerticalAlignment are also written out explicitly
 * for ICellFormat and forward to the public methods, so both return the same fields.
 */
using System;
using System.IO;
using System.Drawing;
using FarPoint.Excel;

namespace FarPoint.WebControls.Excel
{
    /// <summary>
    /// Text Frame format class
    /// </summary>
    internal class cTextFormat : ICellFormat
    {
        /// <summary>
        /// The auto flags start false explicitly; the lock, print and rotation fields and the user
        /// sizes also start false or 0 through their defaults.
        /// </summary>
        private bool _autoColor = false;
        private bool _autoSize = false;
        private bool _autoText = false;
        private bool _lockText;
        private int _alignement;
        /// <summary>
        /// Caption starts as an empty string while text and data format start null. GetCaption
        /// therefore returns null only after SetCaption(null), but GetText and GetDataFormat return
        /// null until they are set.
        /// </summary>
        private string _caption = string.Empty;
        private string _text;
        private string _format;
        /// <summary>
        /// Only stored and returned; this class neither reads from the reader nor disposes it, so
        /// whoever supplies it keeps charge of its lifetime.
        /// </summary>
        private BinaryReader _reader;
        /// <summary>
        /// Starts at -1 and stays there until SetFormatId runs; cValueAxis uses the same start
        /// value.
        /// </summary>
        private short _formatId = -1;
        private Font _font;
        /// <summary>
        /// A Color struct, so it starts equal to Color.Empty rather than null. Font, link, pattern,
        /// window and placement start null.
        /// </summary>
        private Color _color;
        private LinkObject _link;
        private Pattern _pattern;
        private Window _window;
        private Placement _placement;
        private bool _locked;
        private bool _printable;
        private int _rotation;
        private ushort _userWidth;
        private ushort _userHeight;
        private int _verticalAlignment;
        private TextVerticalType _verticalType;

        public bool IsAutoColor()
        {
            return _autoColor;
        }

        /// <summary>
        /// Despite the Is prefix, this bool overload is the setter for the flag the parameterless
        /// IsAutoColor reads.
        /// </summary>
        public void IsAutoColor(bool value)
        {
            _autoColor = value;
        }

        public bool IsAutoSize()
        {
            return _autoSize;
        }

        public void AutoSize(bool value)
        {
            _autoSize = value;
        }

        public bool IsAutoText()
        {
            return _autoText;
        }

        public void AutoText(bool value)
        {
            _autoText = value;
        }

        public bool IsTextLocked()
        {
            return _lockText;
        }

        public void LockText(bool value)
        {
            _lockText = value;
        }

        public int GetAlignment()
        {
            return _alignement;
        }

        public void SetAlignment(int value)
        {
            _alignement = value;
        }

        public string GetCaption()
        {
            return _caption;
        }

        public void SetCaption(string value)
        {
            _caption = value;
        }

        /// <returns>Format ID</returns>
        public short GetFormatId()
        {
            // Returns -1 when no format id has been set.
            return _formatId;
        }

        public void SetFormatId(short value)
        {
            _formatId = value;
        }

        /// <returns>Font format Object</returns>
        public Font GetFont()
        {
            return _font;
        }

        public void SetFont(Font value)
        {
            _font = value;
        }

        /// <returns>Text direction</returns>
        public TextVerticalType GetVerticalType()
        {
            return _verticalType;
        }

        /// <summary>
        /// Explicit ICellFormat implementation that forwards to the public method, so both routes
        /// read _verticalType.
        /// </summary>
        TextVerticalType ICellFormat.GetVerticalType()
        {
            return this.GetVerticalType();
        }

        public void SetVerticalType(TextVerticalType value)
        {
            _verticalType = value;
        }

        /// <returns>Vertical alignment</returns>
        public int GetVerticalAlignment()
        {
            return _verticalAlignment;
        }

        /// <summary>
        /// Forwards to the public GetVerticalAlignment; the value is any int passed to
        /// SetVerticalAlignment, unchecked.
        /// </summary>
        int ICellFormat.GetVerticalAlignment()
        {
            return this.GetVerticalAlignment();
        }

        public void SetVerticalAlignment(int value)
        {
            _verticalAlignment = value;
        }

        public ushort GetUserWidth()
        {
            return _userWidth;
        }

        /// <summary>
        /// Width and height are ushort, so they range from 0 to 65535.
        /// </summary>
        public void SetUserWidth(ushort value)
        {
            _userWidth = value;
        }

        public ushort GetUserHeight()
        {
            return _userHeight;
        }

        public void SetUserHeight(ushort value)
        {
            _userHeight = value;
        }

        public string GetText()
        {
            return _text;
        }

        public void SetText(string value)
        {
            _text = value;
        }

        public string GetDataFormat()
        {
            return _format;
        }

        public void SetDataFormat(string value)
        {
            _format = value;
        }

        public BinaryReader GetReader()
        {
            return _reader;
        }

        /// <summary>
        /// Keeps the reference as is; the reader may be null.
        /// </summary>
        public void SetReader(BinaryReader value)
        {
            _reader = value;
        }

        public LinkObject GetLink()
        {
            return _link;
        }

        public void SetLink(LinkObject value)
        {
            _link = value;
        }

        public Color GetColor()
        {
            return _color;
        }

        public void SetColor(Color value)
        {
            _color = value;
        }

        public Placement GetPlacement()
        {
            return _placement;
        }

        public void SetPlacement(Placement value)
        {
            _placement = value;
        }

        public Pattern GetPattern()
        {
            return _pattern;
        }

        public void SetPattern(Pattern value)
        {
            _pattern = value;
        }

        public Window GetWindow()
        {
            return _window;
        }

        public void SetWindow(Window value)
        {
            _window = value;
        }

        public bool IsLocked()
        {
            return _locked;
        }

        public void Lock(bool value)
        {
            _locked = value;
        }

        /// <summary>
        /// Being internal, the print and rotation accessors cannot implement public ICellFormat
        /// members and are reachable only inside this assembly.
        /// </summary>
        internal bool IsPrintable()
        {
            return _printable;
        }

        internal void Printable(bool value)
        {
            _printable = value;
        }

        internal int GetRotation()
        {
            return _rotation;
        }

        /// <summary>
        /// Stores the angle unchanged; no range is enforced or normalized here.
        /// </summary>
        internal void SetRotation(int value)
        {
            _rotation = value;
        }
    }
}
