// Stream and storage names of an Excel compound file (MS-XLS 2.1.2, MS-OSHARED 2.3.3).
internal static class WorkbookStreamNames
{
	public static string DocumentSummaryInformation = "\u0005DocumentSummaryInformation";
	public static string SummaryInformation = "\u0005SummaryInformation";
	public static string VbaProject = "_VBA_PROJECT_CUR";
	public static string Workbook = "Workbook";
	public static string MsoDataStore = "MsoDataStore";
	public static string Book = "Book";
}
