/*
 * Holds the settings of a cell type that shows numbers in scientific notation: precision, a
 * min/max range, a decimal character and a red-for-negative flag. LoadInternal reads them from a
 * byte buffer, and SaveInternal sends them to a window through a native call. BuildStyle and
 * GetStyle map the red flag to and from one bit of the base style word.
 */
using System;

namespace FarPoint.Com.Excel
{
	internal class ScientificCellType : CellType
	{
		#region Constant

		// ReSharper disable InconsistentNaming

		private const double MIN_SCIENTIFIC = -1.7e308;
		private const double MAX_SCIENTIFIC = 1.7e308;
		/// <summary>
		/// Bit set in the style word when negative values are shown in red.
		/// </summary>
		private const int CELL_FLAG_USE_RED_MASK = 0x10000000;

		// ReSharper restore InconsistentNaming

		#endregion

		#region Field

		private bool? _negRed;
		private int? _precision;
		private double? _min;
		private double? _max;
		private string _decimalChar;

		#endregion

		#region Property

		public int? Precision { get { return _precision; } set { _precision = value; } }

		public double? Min { get { return _min; } set { _min = value; } }

		public double? Max { get { return _max; } set { _max = value; } }

		public string DecimalChar { get { return _decimalChar; } set { _decimalChar = value; } }


		public bool? NegRed
		{
			get { return _negRed; }
			set { _negRed = value; }
		}

		#endregion

		protected override int BuildStyle()
		{
			int style = base.BuildStyle();
			// Null and false both leave the bit clear, so they save the same way.
			if (_negRed != null && _negRed.Value)
			{
				style |= CELL_FLAG_USE_RED_MASK;
			}
			return style;
		}

		protected override void GetStyle(int style)
		{
			base.GetStyle(style);

			if (TestFlag(style, CELL_FLAG_USE_RED_MASK))
			{
				// A clear bit leaves _negRed unchanged rather than setting it to false.
				_negRed = true;
			}
		}

		#region Serialize

		protected override bool LoadInternal(byte[] buf, int off)
		{
			GetStyle(_cellType.Style);
			// Fixed layout from off: 8-byte min, 8-byte max, 4-byte decimal char, then 2-byte
			// precision at off+20.
			_min = BitConverter.ToDouble(buf, off);
			off += 8;
			_max = BitConverter.ToDouble(buf, off);
			off += 8;
			_decimalChar = GetString(buf, off, 4);
			off += 4;
			_precision = BitConverter.ToInt16(buf, off);
			return true;
		}

		protected override bool SaveInternal(IntPtr hWnd)
		{
			int style = BuildStyle();
			// Unset fields fall back to precision 0 and the ±1.7e308 range.
			int precision = _precision ?? 0;
			double min = _min ?? MIN_SCIENTIFIC;
			double max = _max ?? MAX_SCIENTIFIC;
			IntPtr retval = SpreadDll.SSSetTypeScientific(hWnd, ref _cellType, style, (byte)precision, min, max, _decimalChar);
			// Fails if either the base save fails or the native call returns zero.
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
			ScientificCellType sct = obj as ScientificCellType;
			// Nullable comparisons count two nulls as equal, so an unset Min differs from one set
			// to the default.
			if (sct == null ||
				_decimalChar != sct._decimalChar ||
				_max != sct._max ||
				_min != sct._min ||
				_negRed != sct._negRed ||
				_precision != sct._precision)
			{
				return false;
			}
			return true;
		}

		#endregion
	}
}
