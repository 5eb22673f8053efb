using System;
using System.IO;
using System.Runtime.InteropServices;
using FarPoint.Com.Excel;
using ICSharpCode.SharpZipLib.Zip;
using Xunit;

// The COM entry point as the Spread control calls it, on a stand-in control.
public class PriraLioStubTests
{
    static IntPtr ControlBlock(IntPtr hWnd)
    {
        IntPtr fp = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(FPCONTROL)));
        Marshal.StructureToPtr(new FPCONTROL { hWnd = hWnd }, fp, false);
        return fp;
    }

    [Fact]
    public void SaveExcelExWritesTheControlsWorkbookAsXlsxAndItsLog()
    {
        IntPtr hWnd = new IntPtr(0x6001), fp = ControlBlock(hWnd);
        SpreadDll.SSSetSheetCount(hWnd, 2);
        SpreadDll.SSSetSheetName(hWnd, 1, "Data");
        SpreadDll.SSSetSheetName(hWnd, 2, "Other");
        SpreadDll.SSSetSheet(hWnd, 1);
        SpreadDll.SSSetValue(hWnd, 1, 1, "Hello");
        string file = Path.GetTempFileName() + ".xlsx", log = Path.GetTempFileName();
        try
        {
            var stub = new PriraLioStub();
            Assert.True(stub.SaveExcelEx(fp, file, log, 0, null), File.ReadAllText(log));
            Assert.Equal(1, stub.IsExcelFile(fp, file));
            Assert.Contains("Saving file: " + file, File.ReadAllText(log));
            using (var zip = new ZipFile(file))
            using (var reader = new StreamReader(zip.GetInputStream(zip.GetEntry("xl/workbook.xml"))))
            {
                string workbook = reader.ReadToEnd();
                Assert.Contains("\"Data\"", workbook);
                Assert.Contains("\"Other\"", workbook);
            }
        }
        finally
        {
            File.Delete(file);
            File.Delete(log);
            Marshal.FreeHGlobal(fp);
        }
    }
}
