// Stream and storage names of an Excel compound file (MS-XLS 2.1.2, MS-OSHARED 2.3.3).
internal static class bm
{
	public static string d = "\u0005DocumentSummaryInformation";
	public static string p = "\u0005SummaryInformation";
	public static string r = "_VBA_PROJECT_CUR";
	public static string t = "Workbook";
	public static string u = "MsoDataStore";
	public static string ad = "Book";
}
