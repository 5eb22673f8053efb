/*
 * Holds the settings of a currency cell, each in a nullable field where null means unset, and
 * moves them between a packed byte buffer, a style bit mask and a native SpreadDll call.
 * LoadInternal decodes the style through GetStyle first, then reads fixed-width fields from the
 * buffer. SaveInternal folds NegRed into the style through BuildStyle, replaces each null with a
 * default and passes everything to SSSetTypeCurrencyEx. Equals checks the base state and then
 * every field, so two instances match only if they leave the same fields unset.
 */
using System;

namespace FarPoint.Com.Excel
{
	internal class CurrencyCellType : CellType
	{
		#region Constant

		// ReSharper disable InconsistentNaming

		private const double MIN_CURRENCY = -99999999999999.0;
		/// <summary>
		/// MIN_CURRENCY and MAX_CURRENCY are the bounds SaveInternal sends when Min or Max is null.
		/// </summary>
		private const double MAX_CURRENCY = 99999999999999.0;
		/// <summary>
		/// Bit 28 of the style word carries NegRed, and it is the only bit this class adds to the
		/// base style.
		/// </summary>
		private const int CELL_FLAG_USE_RED_MASK = 0x10000000;
		private const double INIT_SPIN_INC = 1.1;

		// ReSharper restore InconsistentNaming

		#endregion

		#region Fields

		private bool? _negRed;
		private int? _precision;
		private double? _min;
		private double? _max;
		private bool? _showSeparator;
		private bool? _showCurrencySymbol;
		private string _decimalChar;
		private string _separator;
		private string _currencySymbol;
		private LeadingZero? _leadingZero;
		private CurrencyNegStyle? _negStyle;
		private CurrencyPosStyle? _posStyle;
		private bool? _spin;
		private bool? _spinWrap;
		private double? _spinInc;
		#endregion

		#region Property

		/// <summary>
		/// Each property passes straight through to its nullable field; SaveInternal turns null
		/// into a default.
		/// </summary>
		public int? Precision { get { return _precision; } set { _precision = value; } }

		public double? Min { get { return _min; } set { _min = value; } }

		public double? Max { get { return _max; } set { _max = value; } }

		public bool? ShowSeparator { get { return _showSeparator; } set { _showSeparator = value; } }

		public bool? ShowCurrencySymbol { get { return _showCurrencySymbol; } set { _showCurrencySymbol = value; } }

		public string DecimalChar { get { return _decimalChar; } set { _decimalChar = value; } }

		public string Separator { get { return _separator; } set { _separator = value; } }

		public string CurrencySymbol { get { return _currencySymbol; } set { _currencySymbol = value; } }

		public LeadingZero? LeadingZero { get { return _leadingZero; } set { _leadingZero = value; } }

		public CurrencyNegStyle? NegStyle { get { return _negStyle; } set { _negStyle = value; } }

		public CurrencyPosStyle? PosStyle { get { return _posStyle; } set { _posStyle = value; } }

		public bool? Spin { get { return _spin; } set { _spin = value; } }

		public bool? SpinWrap { get { return _spinWrap; } set { _spinWrap = value; } }

		public double? SpinInc { get { return _spinInc; } set { _spinInc = value; } }

		/// <summary>
		/// NegRed is not stored in the byte buffer and travels only through the style flag, read by
		/// GetStyle and written by BuildStyle.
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
			// Null and false both leave the red bit clear, so saving treats an unset NegRed the
			// same as false.
			if (_negRed != null && _negRed.Value)
			{
				style |= CELL_FLAG_USE_RED_MASK;
			}
			return style;
		}

		protected override void GetStyle(int style)
		{
			base.GetStyle(style);

			// A clear bit leaves _negRed as it was rather than setting it false, so on a fresh
			// instance it stays null.
			if (TestFlag(style, CELL_FLAG_USE_RED_MASK))
			{
				_negRed = true;
			}
		}

		#region Serialize

		protected override bool LoadInternal(byte[] buf, int off)
		{
			// The style is decoded before the buffer is read because NegRed comes only from the
			// style.
			GetStyle(_cellType.Style);
			// The fields take 47 bytes from off: min at +0, max +8, decimal char +16, separator
			// +20, symbol +24 (6 bytes), leading zero +30, precision +31, negative style +33,
			// positive style +34, four flag bytes +35 to +38, spin increment +39.
			_min = BitConverter.ToDouble(buf, off);
			off += 8;
			_max = BitConverter.ToDouble(buf, off);
			off += 8;
			_decimalChar = GetString(buf, off, 4);
			off += 4;
			_separator = GetString(buf, off, 4);
			off += 4;
			_currencySymbol = GetString(buf, off, 6);
			off += 6;
			_leadingZero = (LeadingZero)buf[off];
			off++;
			// Precision is a 2-byte integer, so the offset moves by 2 here, unlike the 1-byte enum
			// fields around it.
			_precision = BitConverter.ToInt16(buf, off);
			off += 2;
			_negStyle = (CurrencyNegStyle)buf[off];
			off++;
			_posStyle = (CurrencyPosStyle)buf[off];
			off++;
			// Any non-zero byte reads as true.
			_showSeparator = buf[off] != 0;
			off++;
			_showCurrencySymbol = buf[off] != 0;
			off++;
			_spin = buf[off] != 0;
			off++;
			_spinWrap = buf[off] != 0;
			off++;
			_spinInc = BitConverter.ToDouble(buf, off);
			return true;
		}

		protected override bool SaveInternal(IntPtr hWnd)
		{
			int style = BuildStyle();
			// Defaults for unset fields: 0 digits, the plus or minus 99999999999999 bounds, false
			// flags, the Intl styles and a spin increment of 1.1; the three strings are passed as
			// stored, null included.
			int precision = _precision ?? 0;
			double min = _min ?? MIN_CURRENCY;
			double max = _max ?? MAX_CURRENCY;
			bool showSeparator = _showSeparator ?? false;
			bool showCurrencySymbol = _showCurrencySymbol ?? false;
			LeadingZero leadingZero = _leadingZero ?? FarPoint.Com.Excel.LeadingZero.Intl;
			CurrencyNegStyle negStyle = _negStyle ?? CurrencyNegStyle.Intl;
			CurrencyPosStyle posStyle = _posStyle ?? CurrencyPosStyle.Intl;
			bool spin = _spin ?? false;
			bool spinWrap = _spinWrap ?? false;
			double spinInc = _spinInc ?? INIT_SPIN_INC;
			IntPtr retval = SpreadDll.SSSetTypeCurrencyEx(hWnd, ref _cellType, style, (byte)precision, min, max, showSeparator, showCurrencySymbol,
				_decimalChar, _separator, _currencySymbol,
				leadingZero, negStyle, posStyle, spin, spinWrap, spinInc);
			// The native call runs before base.SaveInternal, and success needs both a true base
			// result and a non-zero return from SSSetTypeCurrencyEx.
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
			CurrencyCellType cct = obj as CurrencyCellType;
			// Nullable fields use lifted comparison, so an unset Precision differs from an
			// explicit 0 even though SaveInternal would send 0 for both; an obj of another type
			// gives a null cct and returns false.
			if (cct == null || 
				_currencySymbol != cct._currencySymbol ||
				_decimalChar != cct._decimalChar ||
				_leadingZero != cct._leadingZero ||
				_max != cct._max ||
				_min != cct._min ||
				_negRed != cct._negRed ||
				_negStyle != cct._negStyle ||
				_posStyle != cct._posStyle ||
				_precision != cct._precision ||
				_showCurrencySymbol != cct._showCurrencySymbol ||
				_showSeparator != cct._showSeparator ||
				_spinInc != cct._spinInc ||
				_spinWrap != cct._spinWrap ||
				_separator != cct._separator ||
				_spin != cct._spin)
			{
				return false;
			}
			return true;
		}

		#endregion
	}
}
