/*
 * Holds shared dash patterns as float arrays, and FindXLIndex turns a given pattern into an
 * integer border code. It compares the pattern element by element against the arrays in a fixed
 * order and returns the first match. A compound array can change the result or act as a fallback.
 * Any other input gives -1.
 */
namespace FarPoint.Excel
{
	public class BorderPattern
	{
		/// <summary>
		/// Patterns are matched only by array length and exact float values, so changing these
		/// shared arrays changes what FindXLIndex recognises.
		/// </summary>
		public static float[] Hair = new float[]
		{
			1f,
			1f
		};
		public static float[] DashDot = new float[]
		{
			9f,
			3f,
			3f,
			3f
		};
		public static float[] MediumDash = new float[]
		{
			4.5f,
			1.5f
		};
		public static float[] MediumDashDot = new float[]
		{
			4.5f,
			1.5f,
			1.5f,
			1.5f
		};
		public static float[] SlantedDashDot = new float[]
		{
			4.5f,
			1.5f,
			1.5f,
			1.5f
		};
		/// <summary>
		/// Compound arrays hold increasing values from 0 to 1, unlike the dash arrays above.
		/// </summary>
		public static float[] SlantedCompound = new float[]
		{
			0f,
			0.5f,
			0.5f,
			1f
		};
		public static float[] Dotted = new float[]
		{
			2f,
			2f
		};
		public static float[] DashDotDot = new float[]
		{
			9f,
			3f,
			3f,
			3f,
			3f,
			3f
		};
		public static float[] MediumDashDotDot = new float[]
		{
			4.5f,
			1.5f,
			1.5f,
			1.5f,
			1.5f,
			1.5f
		};
		/// <summary>
		/// FindXLIndex checks only this array's length (4), not its values, when falling back to
		/// code 6.
		/// </summary>
		public static float[] DoubleCompound = new float[]
		{
			0f,
			0.33f,
			0.67f,
			1f
		};
		public static float[] SpreadDash = new float[]
		{
			7f,
			3f
		};
		public static float[] SpreadDot = new float[]
		{
			3f,
			3f
		};
		public static float[] SpreadDashDot = new float[]
		{
			7f,
			3f,
			3f,
			3f
		};
		public static float[] SpreadDashDotDot = new float[]
		{
			7f,
			3f,
			3f,
			3f,
			3f,
			3f
		};
		/// <summary>
		/// Each block runs only while flag is false. It sets flag to true when the lengths agree,
		/// clears it on any differing element, and returns that block's code on a full match. For
		/// example, {7,3} fails the two-element Hair check, is skipped by DashDot (length 4), and
		/// fails MediumDash and Dotted. It then matches SpreadDash and returns 136.
		/// </summary>
		public static int FindXLIndex(float[] pattern, float[] compound)
		{
			bool flag = false;
			if (!flag && pattern.Length == BorderPattern.Hair.Length)
			{
				flag = true;
				for (int i = 0; i < pattern.Length; i++)
				{
                    // Comparison is exact float equality, so 4.5f matches but 4.49f does not.
                    if (pattern[i] != BorderPattern.Hair[i])
					{
						flag = false;
					}
				}
                if (flag)
				{
					return 7;
				}
			}
            if (!flag && pattern.Length == BorderPattern.DashDot.Length)
			{
				flag = true;
				for (int i = 0; i < pattern.Length; i++)
				{
                    if (pattern[i] != BorderPattern.DashDot[i])
					{
						flag = false;
					}
				}
                if (flag)
				{
					return 9;
				}
			}
            if (!flag && pattern.Length == BorderPattern.MediumDash.Length)
			{
				flag = true;
				for (int i = 0; i < pattern.Length; i++)
				{
                    if (pattern[i] != BorderPattern.MediumDash[i])
					{
						flag = false;
					}
				}
                if (flag)
				{
					return 8;
				}
			}
            if (!flag && pattern.Length == BorderPattern.MediumDashDot.Length)
			{
				flag = true;
				for (int i = 0; i < pattern.Length; i++)
				{
                    if (pattern[i] != BorderPattern.MediumDashDot[i])
					{
						flag = false;
					}
				}
				// SlantedDashDot holds the same four values, so such a pattern is caught here
				// first, and the compound argument alone chooses between 13 and 10.
				if (flag)
				{
					if (compound != null && compound.Length > 0)
					{
						return 13;
					}
					return 10;
				}
			}
            if (!flag && pattern.Length == BorderPattern.SlantedDashDot.Length)
			{
				flag = true;
				for (int i = 0; i < pattern.Length; i++)
				{
                    if (pattern[i] != BorderPattern.SlantedDashDot[i])
					{
						flag = false;
					}
				}
                if (flag)
				{
					return 13;
				}
			}
            if (!flag && pattern.Length == BorderPattern.Dotted.Length)
			{
				flag = true;
				for (int i = 0; i < pattern.Length; i++)
				{
                    if (pattern[i] != BorderPattern.Dotted[i])
					{
						flag = false;
					}
				}
                if (flag)
				{
					return 4;
				}
			}
            if (!flag && pattern.Length == BorderPattern.DashDotDot.Length)
			{
				flag = true;
				for (int i = 0; i < pattern.Length; i++)
				{
                    if (pattern[i] != BorderPattern.DashDotDot[i])
					{
						flag = false;
					}
				}
                if (flag)
				{
					return 11;
				}
			}
            if (!flag && pattern.Length == BorderPattern.MediumDashDotDot.Length)
			{
				flag = true;
				for (int i = 0; i < pattern.Length; i++)
				{
                    if (pattern[i] != BorderPattern.MediumDashDotDot[i])
					{
						flag = false;
					}
				}
                if (flag)
				{
					return 12;
				}
			}
            if (!flag && pattern.Length == BorderPattern.SpreadDash.Length)
			{
				flag = true;
				for (int i = 0; i < pattern.Length; i++)
				{
                    if (pattern[i] != BorderPattern.SpreadDash[i])
					{
						flag = false;
					}
				}
                if (flag)
				{
					return 136;
				}
			}
            if (!flag && pattern.Length == BorderPattern.SpreadDot.Length)
			{
				flag = true;
				for (int i = 0; i < pattern.Length; i++)
				{
                    if (pattern[i] != BorderPattern.SpreadDot[i])
					{
						flag = false;
					}
				}
                // Dotted {2,2} and SpreadDot {3,3} differ, yet both yield code 4.
                if (flag)
				{
					return 4;
				}
			}
            if (!flag && pattern.Length == BorderPattern.SpreadDashDot.Length)
			{
				flag = true;
				for (int i = 0; i < pattern.Length; i++)
				{
                    if (pattern[i] != BorderPattern.SpreadDashDot[i])
					{
						flag = false;
					}
				}
                if (flag)
				{
					return 138;
				}
			}
            if (!flag && pattern.Length == BorderPattern.SpreadDashDotDot.Length)
			{
				flag = true;
				for (int i = 0; i < pattern.Length; i++)
				{
                    if (pattern[i] != BorderPattern.SpreadDashDotDot[i])
					{
						flag = false;
					}
				}
                if (flag)
				{
					return 140;
				}
			}
            // Reached only when no pattern matched. Any compound of length 4, such as
            // {0,0.33,0.67,1}, returns 6 whatever its values.
            if (!flag && compound != null && compound.Length == BorderPattern.DoubleCompound.Length)
			{
				return 6;
			}
			return -1;
		}
	}
}
