/*
 * Stores values keyed by cell coordinates within a rectangular bound. Coord2D holds a point, or a
 * span through X2 and Y2, and compares all four of its fields. CoordModel hands keys to the base
 * Model with its own comparer, after checking each key against half-open bounds on read, write and
 * lookup. The bounds are set at construction and afterwards can only be widened, one edge at a
 * time.
 */
using System;
using System.Collections.Generic;

namespace FarPoint.Com.Excel
{
	internal struct Coord2D : ICoord<int>
	{
		public int X;

		public int Y;

		public int X2;

		public int Y2;

		/// <summary>
		/// A single point: the second corner copies the first, so the span covers one cell.
		/// </summary>
		public Coord2D(int x, int y)
		{
			X = x;
			Y = y;
			X2 = x;
			Y2 = y;
		}

		public Coord2D(int x, int y, int x2, int y2)
		{
			X = x;
			Y = y;
			X2 = x2;
			Y2 = y2;
		}

		public bool Equals(Coord2D coord)
		{
			if ((object)coord == null)
			{
				return false;
			}
			if (X == coord.X && Y == coord.Y && X2 == coord.X2 && Y2 == coord.Y2)
			{
				return true;
			}
			return false;
		}

		public override bool Equals(object obj)
		{
			if (obj == null)
			{
				return false;
			}
			if (typeof(Coord2D) != obj.GetType())
			{
				return false;
			}
			Coord2D coord2D = (Coord2D)obj;
			if (X == coord2D.X && Y == coord2D.Y && X2 == coord2D.X2 && Y2 == coord2D.Y2)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Only X and Y feed the hash, so values that differ just in X2 or Y2 share a hash, and
		/// Equals still tells them apart.
		/// </summary>
		public override int GetHashCode()
		{
			return X ^ Y;
		}

		public static bool operator ==(Coord2D a, Coord2D b)
		{
			if ((object)a == null || (object)b == null)
			{
				return false;
			}
			if (a.X == b.X && a.Y == b.Y && a.X2 == b.X2 && a.Y2 == b.Y2)
			{
				return true;
			}
			return false;
		}

		public static bool operator !=(Coord2D a, Coord2D b)
		{
			return !(a == b);
		}

		public int Dimension => 2;

		/// <summary>
		/// Index 0 maps to X and 1 maps to Y; X2 and Y2 are not reachable here, and indices above 1
		/// throw.
		/// </summary>
		public int this[int dimension]
		{
			get
			{
				if (dimension > 1)
				{
					throw new IndexOutOfRangeException("dimension");
				}
				if (dimension == 0)
				{
					return X;
				}
				return Y;
			}
			set
			{
				if (dimension > 1)
				{
					throw new IndexOutOfRangeException("dimension");
				}
				if (dimension == 0)
				{
					X = value;
				}
				else
				{
					Y = value;
				}
			}
		}
	}
	internal class CoordModel<V> : Model<Coord2D, V>
	{
		internal class CoordEqualityComparer : IEqualityComparer<Coord2D>
		{
			/// <summary>
			/// Created on first use of Instance and then shared by models built with the four-bound
			/// constructor.
			/// </summary>
			private static CoordEqualityComparer instance;

			public static CoordEqualityComparer Instance
			{
				get
				{
					if (instance == null)
					{
						instance = new CoordEqualityComparer();
					}
					return instance;
				}
			}

			public bool Equals(Coord2D x, Coord2D y)
			{
				if (x.X == y.X && x.Y == y.Y && x.X2 == y.X2 && x.Y2 == y.Y2)
				{
					return true;
				}
				return false;
			}

			public int GetHashCode(Coord2D obj)
			{
				// Packs Y above the low 12 bits of X, e.g. X=5 and Y=3 give 3<<12|5 = 12293; X2
				// and Y2 are ignored.
				return obj.Y << 12 | obj.X & 0xFFF;
			}
		}

		private Coord2D _topLeft;

		private Coord2D _bottomRight;

		public int Count => _dict.Count;

		/// <summary>
		/// Edge setters only widen the rectangle: with Left=0 and Right=10, setting -2 works, 3
		/// throws NotSupportedException, and 10 throws ArgumentException because the width must
		/// stay positive.
		/// </summary>
		public int Left
		{
			get
			{
				return _topLeft.X;
			}
			set
			{
				if (value >= Right)
				{
					throw new ArgumentException();
				}
				if (value > Left)
				{
					throw new NotSupportedException();
				}
				_topLeft.X = value;
			}
		}

		public int Top
		{
			get
			{
				return _topLeft.Y;
			}
			set
			{
				if (value >= Bottom)
				{
					throw new ArgumentException();
				}
				if (value > Top)
				{
					throw new NotSupportedException();
				}
				_topLeft.Y = value;
			}
		}

		public int Right
		{
			get
			{
				return _bottomRight.X;
			}
			set
			{
				if (value <= Left)
				{
					throw new ArgumentException();
				}
				if (value < Right)
				{
					throw new NotSupportedException();
				}
				_bottomRight.X = value;
			}
		}

		public int Bottom
		{
			get
			{
				return _bottomRight.Y;
			}
			set
			{
				if (value <= Top)
				{
					throw new ArgumentException();
				}
				if (value < Bottom)
				{
					throw new NotSupportedException();
				}
				_bottomRight.Y = value;
			}
		}

		/// <summary>
		/// This overload builds its own comparer instead of using the shared Instance, and its far
		/// corner comes from DEFAULT_CAPACITY.
		/// </summary>
		public CoordModel()
			: base(256, new CoordEqualityComparer())
		{
			_topLeft = new Coord2D(0, 0);
			_bottomRight = new Coord2D(DEFAULT_CAPACITY, DEFAULT_CAPACITY);
		}

		public CoordModel(int left, int top, int right, int bottom)
			: base(256, CoordEqualityComparer.Instance)
		{
			// The rectangle needs at least one column and one row, since right and bottom are
			// exclusive.
			if (right <= left || bottom <= top)
			{
				throw new ArgumentException();
			}
			_topLeft.X = left;
			_topLeft.Y = top;
			_bottomRight.X = right;
			_bottomRight.Y = bottom;
		}

		/// <summary>
		/// Left and top are inclusive, right and bottom exclusive, and only X and Y are tested, not
		/// X2 or Y2. With thrown false the method returns false instead of raising.
		/// </summary>
		private bool EnsureRange(Coord2D coord, bool thrown)
		{
			if (coord.X < _topLeft.X || coord.X >= _bottomRight.X || coord.Y < _topLeft.Y || coord.Y >= _bottomRight.Y)
			{
				if (thrown)
				{
					throw new ArgumentOutOfRangeException();
				}
				return false;
			}
			return true;
		}

		private void EnsureRange(Coord2D coord)
		{
			EnsureRange(coord, thrown: true);
		}

		public override V this[Coord2D key]
		{
			get
			{
				EnsureRange(key);
				return base[key];
			}
			set
			{
				EnsureRange(key);
				base[key] = value;
			}
		}

		/// <summary>
		/// A key outside the bounds throws rather than returning false.
		/// </summary>
		public override bool TryGetValue(Coord2D key, out V value)
		{
			EnsureRange(key);
			return base.TryGetValue(key, out value);
		}
	}
}
