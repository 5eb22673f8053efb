/*
 * Stores a cell position as sheet, row and column, and orders positions by sheet first, then row,
 * then column. TriCoordCellData extends a position with a style index, a value and a formula, and
 * it can sort itself through IComparable. TriCoordCompare gives the same order as an IComparer
 * over any TriCoord.
 */
using System;
using System.Collections;
using System.ComponentModel;

namespace FarPoint.Excel
{
	public class TriCoord
	{
		private int sheet;
		private int col;
		private int row;
		public TriCoord()
		{
		}
		/// <summary>
		/// The arguments come in the order sheet, row, col, so callers pass the row before the
		/// column.
		/// </summary>
		public TriCoord(int sheet, int row, int col)
		{
			this.sheet = sheet;
            this.col = col;
			this.row = row;
		}
        public int Sheet
        {
            get{ return sheet; }
            set{ sheet = value; }
        }
        public int Row
        {
            get{ return row; }
            set{ row = value; }
        }
        public int Col
        {
            get{ return col; }
            set{ col = value; }
        }
	}

    [EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
    public class TriCoordCellData : TriCoord, IComparable<TriCoordCellData>, IComparable
	{
		public short StyleIndex;
		public object Value;
		public object Formula;
		public TriCoordCellData()
		{
		}
        public TriCoordCellData(int sheet, int row, int col)
            : base(sheet, row, col)
		{
		}
        /// <summary>
        /// The non-generic path casts its argument, so an object of any other type throws
        /// InvalidCastException.
        /// </summary>
        int IComparable.CompareTo(object obj)
        {
            return CompareTo((TriCoordCellData)obj);
        }
        /// <summary>
        /// Returns the first nonzero difference. For example, (0,5,2) against (0,3,9) gives 5-3=2,
        /// so the first position sorts after the second.
        /// </summary>
        public int CompareTo(TriCoordCellData other)
        {
			int diff = this.Sheet - other.Sheet;
			if (diff == 0)
			{
				diff = this.Row - other.Row;
				if (diff == 0)
				{
					diff = this.Col - other.Col;
				}
			}
			return diff;
        }
	}

	public class TriCoordCompare : IComparer
	{
		/// <summary>
		/// Any argument that is not a TriCoord, null included, throws ArgumentException naming the
		/// parameter at fault.
		/// </summary>
		public int Compare(object x, object y)
		{
            if (!(x is TriCoord))
			{
                throw new ArgumentException(ExcelResources.ResourceManager.GetString("PriraLio.TriCoordParameterRequired"), "x");
			}
            if (!(y is TriCoord))
			{
                throw new ArgumentException(ExcelResources.ResourceManager.GetString("PriraLio.TriCoordParameterRequired"), "y");
			}

            return Compare((TriCoord)x, (TriCoord)y);
		}

        /// <summary>
        /// Returns only -1, 0 or 1. For example, (1,0,0) against (0,9,9) returns 1, because the
        /// sheet is compared before the row.
        /// </summary>
        public static int Compare(TriCoord xTC, TriCoord yTC)
        {
            if (xTC.Sheet < yTC.Sheet)
            {
                return -1;
            }
            if (xTC.Sheet > yTC.Sheet)
            {
                return 1;
            }

            if (xTC.Row < yTC.Row)
            {
                return -1;
            }
            if (xTC.Row > yTC.Row)
            {
                return 1;
            }

            if (xTC.Col < yTC.Col)
            {
                return -1;
            }
            if (xTC.Col > yTC.Col)
            {
                return 1;
            }
            return 0;
        }
	}
}
