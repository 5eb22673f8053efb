/*
 * Maps a date cell type between a packed style integer, a saved binary record and the native
 * Spread date calls. GetStyle and LoadInternal fill the nullable fields from the stored style and
 * buffer. BuildStyle and SaveInternal turn those fields back into style bits, an SS_DATEFORMAT and
 * a min/max range for SSSetTypeDate. A null field means not set: on load it is filled from the
 * record or from the control's default format, and on save it either falls back to a default or
 * leaves the default format value in place. Equals compares all seven fields, so two instances
 * with the same settings match.
 */
using System;
using System.Runtime.InteropServices;

namespace FarPoint.Com.Excel
{
    class DateCellType : CellType
    {
        #region Constants

        /// <summary>
        /// Fallback bounds that SaveInternal sends when MinDate or MaxDate is null, so the native
        /// range is always filled.
        /// </summary>
        private static readonly DateTime MIN_DATE = new DateTime(1000, 1, 1);
        private static readonly DateTime MAX_DATE = new DateTime(9999, 12, 31);

        #endregion

        #region Properties 

        /// <summary>
        /// Each setting is nullable: null means not set, which both save paths and Equals treat
        /// differently from false or zero.
        /// </summary>
        private bool? _spin;
        private DateCenturyStyle? _centuryStyle;
        private DateStyle? _dateStyle;
        /// <summary>
        /// Raw native format number, used on save only when DateStyle is null; LoadInternal fills
        /// it from the record or from the default format.
        /// </summary>
        private int? _dateStyleInternal;
        private char? _separator;
        private DateTime? _minDate;
        private DateTime? _maxDate;

        public bool? Spin
        {
            get { return _spin; }
            set { _spin = value; }
        }

        public DateCenturyStyle? CenturyStyle
        {
            get { return _centuryStyle; }
            set { _centuryStyle = value; }
        }

        public DateStyle? DateStyle
        {
            get { return _dateStyle; }
            set { _dateStyle = value; }
        }

        internal int? DateStyleInternal
        {
            get { return _dateStyleInternal; }
            set { _dateStyleInternal = value; }
        }

        public DateTime? MinDate
        {
            get { return _minDate; }
            set { _minDate = value; }
        }

        public DateTime? MaxDate
        {
            get { return _maxDate; }
            set { _maxDate = value; }
        }

        public char? Separator
        {
            get { return _separator; }
            set { _separator = value; }
        }

        #endregion

        #region Internal Methods

        protected override int BuildStyle()
        {
            // Date bits are ORed onto the base style, so bits set by the base class are kept.
            int style = base.BuildStyle();

            // Comparing with true keeps a null Spin from adding the flag.
            if (this.Spin == true)
            {
                style |= 0x40;
            }

            if (CenturyStyle != null)
            {
                // Only these two century values map to bits; a null or any other value adds
                // neither.
                if (CenturyStyle == DateCenturyStyle.DefaultCentury)
                {
                    style |= 0x04;
                }
                else if (this.CenturyStyle == DateCenturyStyle.Century)
                {
                    style |= 0x1000;
                }
            }

            if (DateStyle != null)
            {
                // Each date style puts a distinct value into the 0xE000 field that GetStyle reads
                // back; a value outside these four cases adds nothing.
                switch (this.DateStyle)
                {
                    case FarPoint.Com.Excel.DateStyle.DDMONYY:
                        style |= 0x2000;
                        break;
                    case FarPoint.Com.Excel.DateStyle.DDMMYY:
                        style |= 0x4000;
                        break;
                    case FarPoint.Com.Excel.DateStyle.MMDDYY:
                        style |= 0x6000;
                        break;
                    case FarPoint.Com.Excel.DateStyle.YYMMDD:
                        style |= 0x8000;
                        break;
                }
            }

            return style;
        }

        protected override void GetStyle(int style)
        {
            base.GetStyle(style);

            // Fields are only ever set here, never cleared, so an absent bit leaves the current
            // field value as it was.
            if (TestFlag(style, 0x40))
            {
                this._spin = true;
            }

            // 0x04 is tested first, so if both century bits are present DefaultCentury wins.
            if (TestFlag(style, 0x04))
            {
                this._centuryStyle = DateCenturyStyle.DefaultCentury;
            }
            else if (TestFlag(style, 0x1000))
            {
                this._centuryStyle = DateCenturyStyle.Century;
            }

            // the date style is a field of three bits, not flags: 0x6000 holds the bits of 0x2000 and 0x4000
            int dateStyle = style & 0xE000;
            // For example, style 0x6040 gives a field value of 0x6000, so the style becomes
            // MMDDYY, and its 0x40 bit has already set Spin.
            if (dateStyle == 0x2000)
            {
                this._dateStyle = FarPoint.Com.Excel.DateStyle.DDMONYY;
            }
            else if (dateStyle == 0x4000)
            {
                this._dateStyle = FarPoint.Com.Excel.DateStyle.DDMMYY;
            }
            else if (dateStyle == 0x6000)
            {
                this._dateStyle = FarPoint.Com.Excel.DateStyle.MMDDYY;
            }
            else if (dateStyle == 0x8000)
            {
                this._dateStyle = FarPoint.Com.Excel.DateStyle.YYMMDD;
            }
        }

        protected override bool LoadInternal(byte[] buf, int off)
        {
            // Style flags are applied first so that the record values below can override them.
            GetStyle(_cellType.Style);

            // The record starts at off with three 4-byte flags, then a one-byte separator, then
            // the format, the spin flag and six 4-byte date parts, 45 bytes in all; off advances
            // after each read.
            bool hasFormat = (BitConverter.ToInt32(buf, off) != 0);
            off += 4;
            bool hasMinMax = (BitConverter.ToInt32(buf, off) != 0);
            off += 4;
            bool century = (BitConverter.ToInt32(buf, off) != 0);
            off += 4;
            char separator = (char)buf[off];
            off++;
            int format = BitConverter.ToInt32(buf, off);
            off += 4;
            bool doSpin = (BitConverter.ToInt32(buf, off) != 0);
            off += 4;
            int minDay = BitConverter.ToInt32(buf, off);
            off += 4;
            int minMonth = BitConverter.ToInt32(buf, off);
            off += 4;
            int minYear = BitConverter.ToInt32(buf, off);
            off += 4;
            int maxDay = BitConverter.ToInt32(buf, off);
            off += 4;
            int maxMonth = BitConverter.ToInt32(buf, off);
            off += 4;
            int maxYear = BitConverter.ToInt32(buf, off);

            if (hasFormat)
            {
                // A stored format replaces century, separator, format number and spin, even those
                // GetStyle has just set from the style bits.
                _centuryStyle = (century) ? DateCenturyStyle.Century : DateCenturyStyle.DefaultCentury;
                _separator = separator;
                _dateStyleInternal = format;
                _spin = doSpin;
            }
            else if (_dateStyle == null)
            {
                // Set without a format or a date style: the control shows the date in its default format.
                SS_DATEFORMAT defaultFormat = new SS_DATEFORMAT();
                SpreadDll.DateGetFormat(IntPtr.Zero, ref defaultFormat);
                // The ?? keeps a century style already taken from the style bits and uses the
                // default only when none was set.
                _centuryStyle = _centuryStyle ?? ((defaultFormat.bCentury != 0) ? DateCenturyStyle.Century : DateCenturyStyle.DefaultCentury);
                _separator = (char)defaultFormat.cSeparator;
                _dateStyleInternal = defaultFormat.nFormat;
            }

            if (hasMinMax)
            {
                // The parts are passed in DateTime's year, month, day order. Without the flag the
                // dates keep their current values, and SaveInternal later substitutes MIN_DATE and
                // MAX_DATE for any that are null.
                _minDate = new DateTime(minYear, minMonth, minDay);
                _maxDate = new DateTime(maxYear, maxMonth, maxDay);
            }

            // Don't let this fail in the file open if we can't parse it correctly.
            return true;
        }

        protected override bool SaveInternal(IntPtr hWnd)
        {
            DateTime tmpMinDate = this._minDate ?? MIN_DATE;
            DateTime tmpMaxDate = this._maxDate ?? MAX_DATE;

            SS_DATE minDate = new SS_DATE();
            minDate.nYear = tmpMinDate.Year;
            minDate.nMonth = tmpMinDate.Month;
            minDate.nDay = tmpMinDate.Day;

            SS_DATE maxDate = new SS_DATE();
            maxDate.nYear = tmpMaxDate.Year;
            maxDate.nMonth = tmpMaxDate.Month;
            maxDate.nDay = tmpMaxDate.Day;

            // typeStyle and fmt are filled by one of three paths below; the first and third fall
            // through to the shared call that marshals fmt.
            int typeStyle = 0;
            SS_DATEFORMAT fmt = new SS_DATEFORMAT();

            if (this.FormatCode == null)
            {
                // This date type was created before the FormatCode implementation
                typeStyle = base.BuildStyle();
                // fmt holds the control's default format, so this path sends it unchanged along
                // with only the base style bits.
                SpreadDll.DateGetFormat(IntPtr.Zero, ref fmt);
            }
            else
            {
                if (this._separator == null)
                {
                    // If no separator is set, it is a standard Date type and we can leave the format as NULL.
                    typeStyle = BuildStyle();
                    // Only this path sends BuildStyle's date bits, and it returns here without
                    // allocating native memory.
                    IntPtr retValNew = SpreadDll.SSSetTypeDate(hWnd, ref this._cellType, typeStyle, IntPtr.Zero, ref minDate, ref maxDate);

                    return base.SaveInternal(hWnd) && retValNew != IntPtr.Zero;
                }

                // This is a custom date type, we need to create a custom format.
                typeStyle = base.BuildStyle();
                SpreadDll.DateGetFormat(IntPtr.Zero, ref fmt);

                // Because fmt starts from the default format, any field left null below keeps its
                // default value; for example, a null Spin keeps the default bSpin.
                fmt.cSeparator = (byte)this._separator;

                if (this._spin != null)
                {
                    fmt.bSpin = (bool)this._spin ? 1 : 0;
                }

                if (this._centuryStyle != null)
                {
                    fmt.bCentury = (this._centuryStyle == DateCenturyStyle.Century) ? 1 : 0;
                }

                if (this._dateStyle != null)
                {
                    // Date styles map to native numbers 100 to 103. DateStyle takes priority, and
                    // DateStyleInternal is used only when DateStyle is null.
                    switch (this._dateStyle)
                    {
                        case FarPoint.Com.Excel.DateStyle.DDMONYY:
                            fmt.nFormat = 100;
                            break;
                        case FarPoint.Com.Excel.DateStyle.DDMMYY:
                            fmt.nFormat = 101;
                            break;
                        case FarPoint.Com.Excel.DateStyle.MMDDYY:
                            fmt.nFormat = 102;
                            break;
                        case FarPoint.Com.Excel.DateStyle.YYMMDD:
                            fmt.nFormat = 103;
                            break;
                    }
                }
                else if (this._dateStyleInternal != null)
                {
                    fmt.nFormat = (int)this._dateStyleInternal;
                }
            }

            IntPtr fmtPtr = IntPtr.Zero;
            try
            {
                // The structure is copied into unmanaged memory because SSSetTypeDate takes the
                // format as a pointer.
                fmtPtr = Marshal.AllocCoTaskMem(Marshal.SizeOf(fmt));
                Marshal.StructureToPtr(fmt, fmtPtr, true);
                IntPtr retval = SpreadDll.SSSetTypeDate(hWnd, ref this._cellType, typeStyle, fmtPtr, ref minDate, ref maxDate);

                // Success requires both the base class save and a non-zero return from
                // SSSetTypeDate.
                return base.SaveInternal(hWnd) && retval != IntPtr.Zero;
            }
            finally
            {
                // The finally block frees the buffer even if the native call or the base save
                // throws; the zero check covers the case where no buffer was allocated.
                if (fmtPtr != IntPtr.Zero)
                {
                    Marshal.DestroyStructure(fmtPtr, typeof(SS_DATEFORMAT));
                    Marshal.FreeCoTaskMem(fmtPtr);
                }
            }
        }

        /// <summary>
        /// Reorders a string of two month digits, two day digits and a year into year-month-day;
        /// for example, "12252008" gives "2008-12-25". Null or empty input returns null.
        /// </summary>
        internal static string Parse(string value)
        {
            string retDateValue = null;

            if (string.IsNullOrEmpty(value))
            {
                return retDateValue;
            }

            string month = value.Substring(0, 2);
            string day = value.Substring(2, 2);
            string year = value.Substring(4, value.Length - 4);
            retDateValue = string.Format("{0}-{1}-{2}", year, month, day);

            return retDateValue;
        }

        #endregion

        #region Equals and GetHashCode implementation

        public override bool Equals(object obj)
        {
            if (object.ReferenceEquals(this, obj))
            {
                return true;
            }

            // The base comparison runs before the type check, so the base class fields must match
            // as well.
            if (!base.Equals(obj))
            {
                return false;
            }

            DateCellType other = obj as DateCellType;
            if (other == null)
            {
                return false;
            }

            // The chained ifs reach return true only when all seven fields match; lifted == treats
            // two nulls as equal and a null as different from any value.
            if (this._centuryStyle == other._centuryStyle)
            if (this._dateStyle == other._dateStyle)
            if (this._dateStyleInternal == other._dateStyleInternal)
            if (this._maxDate == other._maxDate)
            if (this._minDate == other._minDate)
            if (this._separator == other._separator)
            if (this._spin == other._spin)
            {
                return true;
            }

            return false;
        }

        #endregion
    }
}
