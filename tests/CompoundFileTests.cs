/*
 * Round-trip tests for the compound file: each test fills a CompoundFile, writes its image to
 * memory and reads it into a fresh instance with Read, then compares stream bytes, storages and
 * the directory tree. They cover sizes either side of the mini-stream cutoff, an empty stream, a
 * nested storage and its removal, and a file large enough to need a DIFAT sector. They also read
 * an .xls from disk and reject input that does not start with the compound file signature.
 */
using System;
using System.IO;
using System.Linq;
using FarPoint.Excel;
using Xunit;

public class CompoundFileTests
{
    /// <summary>
    /// Builds a stream in which byte i is (i * 7 + seed) truncated to a byte, so it can be rebuilt
    /// for comparison; for seed 1, byte 40 is 281, which becomes 25. The pattern repeats every 256
    /// bytes.
    /// </summary>
    static MemoryStream Data(int length, int seed)
    {
        byte[] bytes = new byte[length];
        for (int i = 0; i < length; i++)
            bytes[i] = (byte) (i * 7 + seed);
        return new MemoryStream(bytes);
    }

    /// <summary>
    /// Writes the file to memory and parses that image into a new instance, so later assertions see
    /// only what survived serialization.
    /// </summary>
    static CompoundFile Reread(CompoundFile file)
    {
        MemoryStream image = new MemoryStream();
        Assert.True(file.Write(image));
        CompoundFile copy = new CompoundFile(null);
        // Write leaves the position at the end, and Read would find nothing there.
        image.Position = 0;
        Assert.True(copy.Read(image));
        return copy;
    }

    [Fact]
    public void WritesStreamsAndAStorageAndReadsThemBack()
    {
        CompoundFile file = new CompoundFile(null);
        // 10000 and 5000 bytes are at or over the 4096-byte cutoff of MS-CFB, so they go to
        // regular sectors; 100 bytes goes to the mini stream.
        Assert.True(file.AddStream(WorkbookStreamNames.Workbook, Data(10000, 1)));     // standard sectors
        Assert.True(file.AddStream(WorkbookStreamNames.SummaryInformation, Data(100, 2)));       // mini stream
        Assert.True(file.AddStream(WorkbookStreamNames.DocumentSummaryInformation, new MemoryStream())); // empty
        Assert.True(file.AddStorage("Storage"));
        Assert.True(file.AddStream("Inner", Data(5000, 3), "Storage"));

        CompoundFile copy = Reread(file);
        Assert.Equal(Data(10000, 1).ToArray(), ((MemoryStream) copy.GetStream(WorkbookStreamNames.Workbook)).ToArray());
        Assert.Equal(Data(100, 2).ToArray(), ((MemoryStream) copy.GetStream(WorkbookStreamNames.SummaryInformation)).ToArray());
        Assert.Equal(0, copy.GetStream(WorkbookStreamNames.DocumentSummaryInformation).Length);
        Assert.True(copy.HasStorage("Storage", copy.GetRootName()));
        Assert.Equal(Data(5000, 3).ToArray(), ((MemoryStream) copy.GetStream("Inner", "Storage")).ToArray());
        Assert.Equal(new[] { "Storage" }, copy.GetStorageNames(copy.GetRootName()));

        // the root's children form a tree in MS-CFB's order: shorter names first, then by upper-case name
        var names = new System.Collections.Generic.List<string>();
        DirectoryEntryList entries = copy.GetEntries();
        // The lambda must be declared as null first so that its body can call itself.
        Action<int> inOrder = null;
        // -1 is NOSTREAM, the value that marks a missing sibling. Visiting left, self, right
        // yields the names in the tree's sort order.
        inOrder = i => { if (i == -1) return; inOrder(entries.Get(i).GetLeft()); names.Add(entries.Get(i).GetName()); inOrder(entries.Get(i).GetRight()); };
        // Entry 0 is the root; its child field points to the top of the tree of its direct
        // children.
        inOrder(entries.Get(0).GetChild());
        Assert.Equal(new[] { "Storage", WorkbookStreamNames.Workbook, WorkbookStreamNames.SummaryInformation, WorkbookStreamNames.DocumentSummaryInformation }, names);

        Assert.True(copy.RemoveStorage("Storage", copy.GetRootName()));       // a deleted storage takes its streams along
        // Rereading checks that the removal lasts through a write, not just in memory.
        CompoundFile afterDelete = Reread(copy);
        Assert.False(afterDelete.HasStorage("Storage", afterDelete.GetRootName()));
        Assert.Null(afterDelete.GetStream("Inner", "Storage"));
        Assert.Equal(10000, afterDelete.GetStream(WorkbookStreamNames.Workbook).Length);
    }

    [Fact]
    public void WritesAFileOverTheHeadersHundredAndNineFatSectorsWithADifatChain()
    {
        // 8 MiB in 512-byte sectors is 16384 sectors. Each FAT sector holds 128 entries, so the
        // data alone needs 128 FAT sectors, and the FAT must also chain the FAT, DIFAT and
        // directory sectors.
        MemoryStream data = Data(8 * 1024 * 1024, 4);   // 16384 sectors: more FAT sectors than the header's 109
        CompoundFile file = new CompoundFile(null);
        Assert.True(file.AddStream(WorkbookStreamNames.Workbook, data));
        MemoryStream image = new MemoryStream();
        Assert.True(file.Write(image));
        BinaryReader reader = new BinaryReader(image);
        // Offset 0x2C of the header holds the number of FAT sectors.
        image.Position = 0x2C;
        int fatSectors = reader.ReadInt32();
        // Above 109 the header's own list overflows; at most 109 + 127 fit with one DIFAT sector.
        Assert.InRange(fatSectors, 110, 109 + 127);
        // 0x44 holds the first DIFAT sector and 0x48 the count of DIFAT sectors, read next.
        image.Position = 0x44;
        int difat = reader.ReadInt32();
        Assert.Equal(1, reader.ReadInt32());                    // DIFAT sectors
        // Sector n starts after the 512-byte header, at 512 + 512 * n.
        image.Position = 512 + 512L * difat;
        // A DIFAT sector has 127 FAT locations and unused ones are FREESECT, -1, so the used slots
        // must be exactly those past the header's 109.
        Assert.Equal(fatSectors - 109, Enumerable.Range(0, 127).Count(i => reader.ReadInt32() != -1));
        Assert.Equal(-2, reader.ReadInt32());                   // the last DIFAT sector ends with ENDOFCHAIN
        CompoundFile copy = new CompoundFile(null);
        image.Position = 0;
        Assert.True(copy.Read(image));
        Assert.Equal(data.ToArray(), ((MemoryStream) copy.GetStream(WorkbookStreamNames.Workbook)).ToArray());
    }

    [Fact]
    public void FindsTheWorkbookStreamOfAnXlsFromLibreOffice()
    {
        // small.xls is read from a data folder beside the test assembly.
        string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "small.xls");
        Assert.True(CompoundFile.IsCompoundFile(path));
        CompoundFile file = new CompoundFile(null);
        using (FileStream stream = File.OpenRead(path))
            Assert.True(file.Read(stream));
        Assert.True(file.HasStream(WorkbookStreamNames.Workbook, file.GetRootName()));
        Assert.True(file.HasStream(WorkbookStreamNames.Book, file.GetRootName()));           // "Book" finds the Workbook stream too
        BinaryReader workbook = new BinaryReader(file.GetStream(WorkbookStreamNames.Workbook));
        // A BIFF record starts with a 16-bit type and a 16-bit length, so the third word is the
        // BOF version field.
        Assert.Equal(0x0809, workbook.ReadUInt16());    // BOF
        workbook.ReadUInt16();
        Assert.Equal(0x0600, workbook.ReadUInt16());    // BIFF8

        // Copy is reread as well, so the copy has to keep the Workbook bytes through a write.
        CompoundFile copy = Reread(file.Copy());
        Assert.Equal(((MemoryStream) file.GetStream(WorkbookStreamNames.Workbook)).ToArray(), ((MemoryStream) copy.GetStream(WorkbookStreamNames.Workbook)).ToArray());
    }

    [Fact]
    public void RejectsWhatIsNoCompoundFile()
    {
        MemoryStream zip = new MemoryStream(new byte[] { 0x50, 0x4B, 3, 4, 0, 0, 0, 0, 0, 0, 0, 0 });
        // The bytes start with the ZIP local header signature, not the compound file signature.
        Assert.False(CompoundFile.IsCompoundFile(zip));
        // The probe must restore the position, or a later Read would start in the middle.
        Assert.Equal(0, zip.Position);
        Assert.False(new CompoundFile(null).Read(zip));

        string tiny = Path.GetTempFileName();                // shorter than the signature: the probe fails
        File.WriteAllBytes(tiny, new byte[] { 1, 2, 3 });
        // Record.Exception swallows whatever the probe may throw, since only the handle matters
        // here.
        Record.Exception(() => CompoundFile.IsCompoundFile(tiny));
        using (File.Open(tiny, FileMode.Open, FileAccess.ReadWrite, FileShare.None)) { }   // and leaves the file closed
        File.Delete(tiny);
    }
}
