/*
 * Holds the settings of a percent cell as nullable fields and moves them between the style word, a
 * packed byte buffer and SSSetTypePercentEx. LoadInternal decodes the style, then the buffer;
 * SaveInternal builds the style, fills each null with a default and makes the native call. It has
 * no separator fields, and its buffer places precision before the leading-zero byte.
 */
using System;

namespace FarPoint.Com.Excel
{
	/// <summary>
	/// A PercentCellType is a CellType class with which you display a floating-point number that is presented as a percentage to the world.
	/// </summary>
	internal class PercentCellType : CellType
	{
		#region Constant

		// ReSharper disable InconsistentNaming

		private const double MIN_PERCENT = -99999999999999.0;
		/// <summary>
		/// The default bounds that SaveInternal sends when Min or Max is null.
		/// </summary>
		private const double MAX_PERCENT = 99999999999999.0;
		private const int CELL_FLAG_USE_RED_MASK = 0x10000000;
		private const double INIT_SPIN_INC = 1.1;

		// ReSharper restore InconsistentNaming

		#endregion

		#region Field

		private bool? _negRed;
		private int? _precision;
		private double? _min;
		private double? _max;
		private string _decimalChar;
		private LeadingZero? _leadingZero;
		private PercentNegStyle? _negStyle;
		private bool? _spin;
		private bool? _spinWrap;
		private double? _spinInc;
		#endregion

		#region Property

		public int? Precision { get { return _precision; } set { _precision = value; } }

		public double? Min { get { return _min; } set { _min = value; } }

		public double? Max { get { return _max; } set { _max = value; } }

		public string DecimalChar { get { return _decimalChar; } set { _decimalChar = value; } }

		public LeadingZero? LeadingZero { get { return _leadingZero; } set { _leadingZero = value; } }

		public PercentNegStyle? NegStyle { get { return _negStyle; } set { _negStyle = value; } }

		public bool? Spin { get { return _spin; } set { _spin = value; } }

		public bool? SpinWrap { get { return _spinWrap; } set { _spinWrap = value; } }

		public double? SpinInc { get { return _spinInc; } set { _spinInc = value; } }

		/// <summary>
		/// Carried only by bit 28 of the style word, not by the buffer.
		/// </summary>
		public bool? NegRed
		{
			get { return _negRed; }
			set { _negRed = value; }
		}

		#endregion

		protected override int BuildStyle()
		{
			int style = base.BuildStyle();
			// An unset NegRed leaves the bit clear, just as false does.
			if (_negRed != null && _negRed.Value)
			{
				style |= CELL_FLAG_USE_RED_MASK;
			}
			return style;
		}

		protected override void GetStyle(int style)
		{
			base.GetStyle(style);

			// A clear bit leaves _negRed unchanged, so it is never set to false here.
			if (TestFlag(style, CELL_FLAG_USE_RED_MASK))
			{
				_negRed = true;
			}
		}

		#region Serialize

		protected override bool LoadInternal(byte[] buf, int off)
		{
			// Decoding the style first is the only way NegRed gets loaded.
			GetStyle(_cellType.Style);
			// The fields take 34 bytes from off: min at +0, max +8, decimal char +16, precision
			// +20 (2 bytes), leading zero +22, negative style +23, spin +24, wrap +25, spin
			// increment +26.
			_min = BitConverter.ToDouble(buf, off);
			off += 8;
			_max = BitConverter.ToDouble(buf, off);
			off += 8;
			_decimalChar = GetString(buf, off, 4);
			off += 4;
			_precision = BitConverter.ToInt16(buf, off);
			off += 2;
			_leadingZero = (LeadingZero)buf[off];
			off++;
			_negStyle = (PercentNegStyle)buf[off];
			off++;
			_spin = BitConverter.ToBoolean(buf, off);
			off++;
			_spinWrap = BitConverter.ToBoolean(buf, off);
			off++;
			_spinInc = BitConverter.ToDouble(buf, off);
			return true;
		}

		protected override bool SaveInternal(IntPtr hWnd)
		{
			int style = BuildStyle();
			// Unset fields fall back to 0 digits, the default bounds, Intl styles, false spin
			// flags and a 1.1 increment; _decimalChar is passed as stored.
			int precision = _precision ?? 0;
			double min = _min ?? MIN_PERCENT;
			double max = _max ?? MAX_PERCENT;
			LeadingZero leadingZero = _leadingZero ?? FarPoint.Com.Excel.LeadingZero.Intl;
			PercentNegStyle negStyle = _negStyle ?? PercentNegStyle.Intl;
			bool spin = _spin ?? false;
			bool spinWrap = _spinWrap ?? false;
			double spinInc = _spinInc ?? INIT_SPIN_INC;
			IntPtr retval = SpreadDll.SSSetTypePercentEx(hWnd, ref _cellType, style, (byte)precision, min, max,
				_decimalChar, leadingZero, negStyle, spin, spinWrap, spinInc);
			// True only when base.SaveInternal succeeds and SSSetTypePercentEx returned a non-zero
			// value.
			return base.SaveInternal(hWnd) && retval != IntPtr.Zero;
		}

		#endregion

		#region Equals

		public override bool Equals(object obj)
		{
			if (ReferenceEquals(this, obj))
			{
				return true;
			}

			// Check that all base properties are equal.
			if (!base.Equals(obj))
			{
				return false;
			}

			// Check that all class specific properties are checked.
			PercentCellType pct = obj as PercentCellType;
			// Lifted comparison means null matches only null, so an unset SpinInc differs from an
			// explicit 1.1.
			if (pct == null ||
				_decimalChar != pct._decimalChar ||
				_leadingZero != pct._leadingZero ||
				_max != pct._max ||
				_min != pct._min ||
				_negRed != pct._negRed ||
				_negStyle != pct._negStyle ||
				_precision != pct._precision ||
				_spinInc != pct._spinInc ||
				_spinWrap != pct._spinWrap ||
				_spin != pct._spin)
			{
				return false;
			}
			return true;
		}

		#endregion
	}
}
