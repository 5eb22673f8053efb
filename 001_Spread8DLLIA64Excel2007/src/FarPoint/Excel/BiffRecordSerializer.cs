/*
 * Serializes a BIFF structure through its own Write method into a memory buffer, then appends the
 * bytes to a byte list. The target is either a list passed in directly or the data of the last
 * BiffRecordData in a list.
 */
namespace FarPoint.Excel
{
    using System.Collections.Generic;
    using System.IO;

    internal static class BiffRecordSerializer
    {
        public static void WriteRecord(IBiff8Structure data, List<byte> bytes)
        {
            MemoryStream output = new MemoryStream();
            BinaryWriter writer = new BinaryWriter(output);
            data.Write(writer);
            bytes.AddRange(output.ToArray());
            writer.Close();
            output.Close();
            output.Dispose();
        }

        public static void WriteRecord(IBiff8Structure data, List<BiffRecordData> dataList)
        {
            // An empty dataList throws, because the index Count - 1 is then -1.
            WriteRecord(data, dataList[dataList.Count - 1].GetData());
        }
    }
}
