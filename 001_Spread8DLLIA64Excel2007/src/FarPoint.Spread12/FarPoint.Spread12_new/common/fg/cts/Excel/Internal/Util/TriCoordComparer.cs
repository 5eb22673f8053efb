using FarPoint.Excel;
using System.Collections;
using System.Collections.Generic;

namespace FarPoint.Com.Excel
{
	class TriCoordComparer : IComparer<TriCoord>, IEqualityComparer<TriCoord>
	{
		static TriCoordComparer compare = null;

		public static TriCoordComparer Instance
		{
			get
			{
				if (compare == null)
				{
					compare = new TriCoordComparer();
				}
				return compare;
			}
		}

		public int Compare(TriCoord xTC, TriCoord yTC)
		{
			if (xTC.Sheet < yTC.Sheet)
			{
				return -1;
			}
			else if (xTC.Sheet > yTC.Sheet)
			{
				return 1;
			}
			else if (xTC.Row < yTC.Row)
			{
				return -1;
			}
			else if (xTC.Row > yTC.Row)
			{
				return 1;
			}
			else if (xTC.Col < yTC.Col)
			{
				return -1;
			}
			else if (xTC.Col > yTC.Col)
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
			return obj.Sheet ^ obj.Col ^ obj.Row;
		}
	}
}
