/*
 * Holds the settings of a time cell (spin, seconds, 12- or 24-hour, separator and a min/max range)
 * as nullable values. Loading takes flag bits from the stored style and then reads a fixed-layout
 * record, whose values override those flags only when its format flag is set. Saving converts the
 * range to SS_TIME structs, defaulting to the whole day. It then takes one of two native paths:
 * with no separator, style bits and a null format pointer; with a separator, a marshalled
 * SS_TIMEFORMAT struct. Parse turns a six-character hhmmss string into colon-separated form.
 */
using System;
using System.Runtime.InteropServices;

namespace FarPoint.Com.Excel
{
    class TimeCellType : CellType
    {
        #region Constants

        /// <summary>
        /// These are the default bounds when no range is set. Only the hour, minute and second are
        /// ever used, so the date part is just a fixed placeholder.
        /// </summary>
        private static readonly DateTime MIN_TIME = new DateTime(1, 1, 1, 0, 0, 0);
        private static readonly DateTime MAX_TIME = new DateTime(1, 1, 1, 23, 59, 59);

        #endregion

        #region Properties 

        /// <summary>
        /// A null field means unset, and each save path handles unset values in its own way.
        /// </summary>
        private bool? _spin;
        private bool? _showSeconds;
        private TimeHourStyle? _hourStyle;
        private char? _separator;
        private DateTime? _minTime;
        private DateTime? _maxTime;

        public bool? Spin
        {
            get { return _spin; }
            set { _spin = value; }
        }

        public bool? ShowSeconds
        {
            get { return _showSeconds; }
            set { _showSeconds = value; }
        }

        public TimeHourStyle? HourStyle
        {
            get { return _hourStyle; }
            set { _hourStyle = value; }
        }

        public DateTime? MinTime
        {
            get { return _minTime; }
            set { _minTime = value; }
        }

        public DateTime? MaxTime
        {
            get { return _maxTime; }
            set { _maxTime = value; }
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
            int style = base.BuildStyle();

            if (this.Spin == true)
            {
                style |= 0x8000;
            }

            if (this._showSeconds == true)
            {
                style |= 0x4000;
            }

            // Hour12 sets 0x1000 and Hour24 sets 0x2000; any other TimeHourStyle value adds
            // neither bit.
            if (this._hourStyle != null)
            {
                if (_hourStyle == TimeHourStyle.Hour12)
                {
                    style |= 0x1000;
                }
                else if (_hourStyle == TimeHourStyle.Hour24)
                {
                    style |= 0x2000;
                }
            }

            return style;
        }

        protected override void GetStyle(int style)
        {
            base.GetStyle(style);

            if (TestFlag(style, 0x8000))
            {
                _spin = true;
            }

            if (TestFlag(style, 0x4000))
            {
                _showSeconds = true;
            }
            // If both hour bits are present, Hour12 wins because it is tested first.
            if (TestFlag(style, 0x1000))
            {
                this._hourStyle = TimeHourStyle.Hour12;
            }
            else if (TestFlag(style, 0x2000))
            {
                this._hourStyle = TimeHourStyle.Hour24;
            }
        }

        protected override bool LoadInternal(byte[] buf, int off)
        {
            GetStyle(_cellType.Style);
            // Record layout from off: four 4-byte ints (format flag, range flag, 24-hour,
            // seconds), one separator byte, a 4-byte spin flag, then six 4-byte ints for the min
            // and max hour, minute and second. That makes 45 bytes in all.
            bool hasFormat = (BitConverter.ToInt32(buf, off) != 0);
            off += 4;
            bool hasMinMax = (BitConverter.ToInt32(buf, off) != 0);
            off += 4;
            bool is24Hours = (BitConverter.ToInt32(buf, off) != 0);
            off += 4;
            bool showSeconds = BitConverter.ToInt32(buf, off) != 0;
            off += 4;
            // The separator is stored as a single byte, so it can only hold character codes 0 to
            // 255.
            char separator = (char)buf[off];
            off++;
            bool doSpin = (BitConverter.ToInt32(buf, off) != 0);
            off += 4;
            int minHour = BitConverter.ToInt32(buf, off);
            off += 4;
            int minMin = BitConverter.ToInt32(buf, off);
            off += 4;
            int minSec = BitConverter.ToInt32(buf, off);
            off += 4;
            int maxHour = BitConverter.ToInt32(buf, off);
            off += 4;
            int maxMin = BitConverter.ToInt32(buf, off);
            off += 4;
            int maxSec = BitConverter.ToInt32(buf, off);

            // For example, a set format flag with a 24-hour value of zero gives Hour12, even if
            // the style carried 0x2000.
            if (hasFormat)
            {
                _hourStyle = (is24Hours) ? TimeHourStyle.Hour24 : TimeHourStyle.Hour12;
                _showSeconds = showSeconds;
                _separator = separator;
                _spin = doSpin;
            }

            // The DateTime constructor throws ArgumentOutOfRangeException if a stored hour is
            // above 23, a minute or second is above 59, or any part is negative.
            if (hasMinMax)
            {
                _minTime = new DateTime(1, 1, 1, minHour, minMin, minSec);
                _maxTime = new DateTime(1, 1, 1, maxHour, maxMin, maxSec);
            }
 
            // Don't let this fail in the file open if we can't parse it correctly.
            return true;
        }

        protected override bool SaveInternal(IntPtr hWnd)
        {
            // Only the time of day is copied into SS_TIME; the date part of a set bound is
            // ignored.
            DateTime tmpMinTime = this._minTime ?? MIN_TIME;
            DateTime tmpMaxTime = this._maxTime ?? MAX_TIME;

            SS_TIME minTime = new SS_TIME();
            minTime.nHour = tmpMinTime.Hour;
            minTime.nMinute = tmpMinTime.Minute;
            minTime.nSecond = tmpMinTime.Second;

            SS_TIME maxTime = new SS_TIME();
            maxTime.nHour = tmpMaxTime.Hour;
            maxTime.nMinute = tmpMaxTime.Minute;
            maxTime.nSecond = tmpMaxTime.Second;

            int style;

            // Without a separator, the format is conveyed only through the style bits from
            // BuildStyle.
            if (this._separator == null)
            {
                style = BuildStyle();
                IntPtr retvalnew = SpreadDll.SSSetTypeTime(hWnd, ref this._cellType, style, IntPtr.Zero, ref minTime, ref maxTime);

                return base.SaveInternal(hWnd) && retvalnew != IntPtr.Zero;
            }

            // With a separator, the style keeps only the base bits. Spin, hour style and seconds
            // go into the format struct instead, which starts from TimeGetFormat's values, so
            // unset settings keep those.
            style = base.BuildStyle();
            SS_TIMEFORMAT fmt = new SS_TIMEFORMAT();
            SpreadDll.TimeGetFormat(IntPtr.Zero, ref fmt);
            // The explicit cast keeps only the low byte of the char in an unchecked context.
            fmt.cSeparator = (byte)this._separator;

            if (this._spin != null)
            {
                fmt.bSpin = (bool)this._spin ? 1 : 0;
            }

            if (this._hourStyle != null)
            {
                fmt.b24Hour = (this._hourStyle == TimeHourStyle.Hour24) ? 1 : 0;
            }

            if (this._showSeconds != null)
            {
                fmt.bSeconds = (bool)this._showSeconds ? 1 : 0;
            }

            IntPtr fmtPtr = IntPtr.Zero;
            try
            {
                // The struct is copied to unmanaged memory for the native call, and the finally
                // block destroys and frees it whether the call returns or throws.
                fmtPtr = Marshal.AllocCoTaskMem(Marshal.SizeOf(fmt));
                Marshal.StructureToPtr(fmt, fmtPtr, true);
                IntPtr retval = SpreadDll.SSSetTypeTime(hWnd, ref this._cellType, style, fmtPtr, ref minTime, ref maxTime);
                
                return base.SaveInternal(hWnd) && retval != IntPtr.Zero;
            }
            finally
            {
                if (fmtPtr != IntPtr.Zero)
                {
                    Marshal.DestroyStructure(fmtPtr, typeof(SS_TIMEFORMAT));
                    Marshal.FreeCoTaskMem(fmtPtr);
                }
            }
        }

        internal static string Parse(string value)
        {
            string retTimeValue = null;

            if (string.IsNullOrEmpty(value))
            {
                return retTimeValue;
            }

            // Expects hhmmss, so "093005" becomes "09:30:05". Null or empty input returns null,
            // fewer than six characters makes Substring throw, characters past six are ignored and
            // digits are not checked.
            string hour = value.Substring(0, 2);
            string minute = value.Substring(2, 2);
            string second = value.Substring(4, 2);
            retTimeValue = string.Format("{0}:{1}:{2}", hour, minute, second);

            return retTimeValue;
        }

        #endregion

        #region Equals and GetHashCode implementation
        public override bool Equals(object obj)
        {
            if (object.ReferenceEquals(this, obj))
            {
                return true;
            }

            if (!base.Equals(obj))
            {
                return false;
            }

            TimeCellType other = obj as TimeCellType;
            if (other == null)
            {
                return false;
            }

            // This is the same AND chain as in EditCellType. The DateTime? comparisons match the
            // whole value, date part included.
            if (this._hourStyle == other._hourStyle)
            if (this._showSeconds == other._showSeconds)
            if (this._maxTime == other._maxTime)
            if (this._minTime == other._minTime)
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
