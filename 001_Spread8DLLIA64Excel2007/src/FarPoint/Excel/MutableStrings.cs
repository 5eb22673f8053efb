/*
 * Shared read-only strings: "1" and "0", plus the spreadsheet error values. ParseBoolean compares
 * trimmed input against ONE.
 */
namespace FarPoint.Excel
{
	public static class MutableStrings
	{
		public static readonly string ONE = "1";
		public static readonly string ZERO = "0";
		public static readonly string CALCERROR_NULL = "#NULL!";
		public static readonly string CALCERROR_DIV0 = "#DIV/0!";
		public static readonly string CALCERROR_NAME = "#NAME?";
		public static readonly string CALCERROR_NA = "#N/A";
		public static readonly string CALCERROR_NUM = "#NUM!";
		public static readonly string CALCERROR_REF = "#REF!";
		public static readonly string CALCERROR_VALUE = "#VALUE!";
	}
}
