/*
 * Holds shared static state with no logic: three sort flags, three long search flags and one
 * general flag.
 */
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using MSDATASRC;

namespace SearchNet
{
	/// <summary>
	/// StandardModule lets Visual Basic code use these fields without naming the class.
	/// </summary>
	[StandardModule]
	internal sealed class Module1
	{
		public static bool sortflag1;

		public static bool sortflag2;

		public static bool sortflag3;

		public static long SearchFlag1;

		public static long SearchFlag2;

		public static long SearchFlag3;

		public static bool flag;
	}
}
