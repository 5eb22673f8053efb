/*
 * Orders TriCoord values by Sheet, then Row, then Col, and hashes them; Equals uses Compare, and
 * Instance lazily creates one shared comparer without locking.
 */
using FarPoint.Excel;
using System.Collections;
using System.Collections.Generic;

namespace FarPoint.Com.Excel
{
	class TriCoordComparer : IComparer<TriCoord>, IEqualityComparer<TriCoord>
	{
		static TriCoordComparer instance = null;

		public static TriCoordComparer Instance
		{
			get
			{
				if (instance == null)
				{
					instance = new TriCoordComparer();
				}
				return instance;
			}
		}

		public int Compare(TriCoord x, TriCoord y)
		{
			if (x.Sheet < y.Sheet)
			{
				return -1;
			}
			else if (x.Sheet > y.Sheet)
			{
				return 1;
			}
			else if (x.Row < y.Row)
			{
				return -1;
			}
			else if (x.Row > y.Row)
			{
				return 1;
			}
			else if (x.Col < y.Col)
			{
				return -1;
			}
			else if (x.Col > y.Col)
			{
				return 1;
			}
			else
				return 0;
		}

		public bool Equals(TriCoord x, TriCoord y)
		{
			return this.Compare(x, y) == 0;
		}

		public int GetHashCode(TriCoord obj)
		{
			// XOR keeps equal coordinates hashing alike, but swapping values collides: Sheet 0,
			// Row 1, Col 2 and Sheet 0, Row 2, Col 1 both give 3.
			return obj.Sheet ^ obj.Col ^ obj.Row;
		}
	}
}
