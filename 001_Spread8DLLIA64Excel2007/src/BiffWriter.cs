/*
 * Writes a BIFF8 workbook onto the given stream and assembles it in two passes. Write emits the
 * globals BOF, an optional FILEPASS, kept CODENAME records, protection, WINDOW1 and the formatting
 * records. It then renders every sheet into its own MemoryStream before finishing the globals,
 * because each BOUNDSHEET must hold its sheet's absolute offset. That offset depends on the
 * lengths of the sheet names, the NAME or EXTERNSHEET buffer and the SST, all written before the
 * sheets. The records cached from the opened file supply CODENAME records, the drawing group and
 * the OLE shapes when a cache is set.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Resources;
using FarPoint.Excel;

/// <summary>
/// The BIFF8 workbook writer: the core of BiffWriter (state, constructor, driver). The record writers are in the other
/// parts. It writes the Workbook stream of MS-XLS 2.1.7 onto the stream it is given: the globals substream, then
/// one worksheet substream per sheet; the caller puts it into a compound file (and encrypts it after FILEPASS).
/// </summary>
internal partial class BiffWriter
{
    private IExcelBiffWrite source;
    private BiffStreamWriter recordWriter;
    private Stream workbookStream;
    private ResourceManager resources;
    private ArrayList stringTable = new ArrayList();
    private Hashtable stringIndexes = new Hashtable();
    private short defaultRowHeight;
    private short sheetCount;
    private short charWidth = -1;
    private bool dataOnly;
    private int paletteAdded;
    private bool paletteChanged;
    private bool[] paletteUsed;
    /// <summary>
    /// One row per colour, read as three colour bytes when PALETTE is written; paletteUsed gets one
    /// flag per row in the constructor.
    /// </summary>
    private byte[,] palette;
    private SubstreamContainer cache;
    private bool hasVbaProject;
    private bool encrypt;
    private short defaultColumnWidth;
    private bool measureFailed;
    private ExcelHelper helper;
    private Hashtable featureHeaders = new Hashtable();
    private Dictionary<short, int> sheetBlocks = new Dictionary<short, int>();
    private List<short> insertedSheets = new List<short>();
    private List<OBJ> objRecords = new List<OBJ>();

    /// <summary>
    /// Write later treats workbookStream.Position as the offset of the next record, so recordWriter
    /// must write to this same stream for the BOUNDSHEET offsets to come out right.
    /// </summary>
    internal BiffWriter(IExcelBiffWrite writer, Stream stream)
    {
        this.source = writer;
        this.workbookStream = stream;
        this.recordWriter = new BiffStreamWriter(stream);
        this.resources = new FarPoint.Localization.LocalizationResourceManager("ExcelStrings", typeof(BiffWriter).Assembly);
        // Each writer starts from a fresh default palette, so colour changes made while saving one
        // workbook stay with that writer.
        this.palette = Biff8Palette.NewDefault();
        this.paletteUsed = new bool[this.palette.GetLength(0)];
    }

    /// <summary>The kept file has a VBA project: its CODENAME records are written again.</summary>
    internal void SetHasVbaProject(bool hasVbaProject)
    {
        this.hasVbaProject = hasVbaProject;
    }

    /// <summary>The records kept from the file that was opened (DocumentCaching).</summary>
    internal void SetCache(SubstreamContainer cache)
    {
        this.cache = cache;
    }

    internal SubstreamContainer GetCache()
    {
        return this.cache;
    }

    /// <summary>Writes a FILEPASS record (RC4) after the globals BOF, so that the stream gets encrypted.</summary>
    internal void SetEncrypt(bool encrypt)
    {
        this.encrypt = encrypt;
    }

    /// <summary>Writes the workbook: the globals substream, then each sheet.</summary>
    internal bool Write(ExcelSaveFlags flags)
    {
        // DataOnly drops the print, page-setup, protection, pane and selection records from every
        // sheet.
        this.dataOnly = (flags & ExcelSaveFlags.DataOnly) == ExcelSaveFlags.DataOnly;
        short sheetCount = 0;
        this.source.ExcelGetSheetCount(ref sheetCount);
        this.sheetCount = sheetCount;
        BiffRecordHeader header = new BiffRecordHeader();
        header.Type = BiffRec.BOF;
        // The target is null here, while WriteSheet passes its own MemoryStream for the sheet BOF
        // and EOF.
        this.WriteBofOrEof(header, (object) null);
        if (this.encrypt)
        {
            header = new BiffRecordHeader();
            header.Type = BiffRec.FILEPASS;
            // FILEPASS has a fixed body of 54 bytes and directly follows the globals BOF.
            header.Length = 54;
            this.WriteFilePass(header);
        }
        // Kept CODENAME records are copied only when both a VBA project is flagged and a cache is
        // set; either alone writes nothing.
        if (this.hasVbaProject && this.cache != null)
        {
            foreach (IBiff8Structure codeName in BiffRecordFinder.FindAll(this.cache.GetRecords(), BiffRec.CODENAME))
            {
                this.recordWriter.Write(codeName);
            }
        }
        this.WriteWorkbookProtection(this.workbookStream);
        header = new BiffRecordHeader();
        header.Type = BiffRec.WINDOW1;
        header.Length = 18;
        this.WriteGlobalsRecord(header);
        this.WriteFormats();

        // Sheets are rendered before the rest of the globals so that their lengths are known when
        // the BOUNDSHEET offsets are computed.
        MemoryStream[] sheets = new MemoryStream[this.sheetCount];
        for (short sheet = 0; sheet < this.sheetCount; sheet++)
        {
            sheets[sheet] = this.WriteSheet(sheet, flags);
        }
        // PALETTE is written only after every sheet has been rendered and only when paletteChanged
        // is set.
        if (this.paletteChanged)
        {
            header = new BiffRecordHeader();
            header.Type = BiffRec.PALETTE;
            // The body is a 2-byte count plus 4 bytes per colour; with 56 rows that gives 2 + 224
            // = 226 bytes.
            header.Length = (short) (2 + this.palette.GetLength(0) * 4);
            this.recordWriter.Write(header);
            this.recordWriter.Write((short) this.palette.GetLength(0));
            for (int i = 0; i < this.palette.GetLength(0); i++)
            {
                // Each entry is the row's three colour bytes followed by a zero byte.
                this.recordWriter.Write(new byte[] { this.palette[i, 0], this.palette[i, 1], this.palette[i, 2], 0 });
            }
        }
        this.WritePivotRecords(PivotDataType.Cache);

        MemoryStream[] names = new MemoryStream[this.sheetCount];
        bool[] hidden = new bool[this.sheetCount];
        long boundSheetsLength = 0;
        for (short sheet = 0; sheet < this.sheetCount; sheet++)
        {
            // Hidden flags are collected per sheet here and passed to WriteBoundSheet later.
            string name = this.source.ExcelGetSheetInfo(sheet, ref hidden[sheet]);
            names[sheet] = new MemoryStream();
            this.WriteString(name, false, false, false, false, names[sheet], (short) 1);
            // Each BOUNDSHEET takes a 4-byte header, 6 fixed body bytes and the encoded name, so a
            // name encoded into 9 bytes adds 19 to the total.
            boundSheetsLength += 10 + names[sheet].Length;
        }
        MemoryStream nameRecords = new MemoryStream();
        this.WriteNames(ref nameRecords);
        // When WriteNames produced nothing, EXTERNSHEET is written into the same buffer, so the
        // length used for the offsets still counts it.
        if (nameRecords.Length == 0)
        {
            this.WriteExternSheet(ref nameRecords);
        }
        MemoryStream sharedStrings = null;
        // The SST is given its own absolute start: the current position plus the BOUNDSHEET and
        // name bytes that will be written before it.
        this.WriteSst(ref sharedStrings, this.workbookStream.Position + boundSheetsLength + nameRecords.Length);
        // The trailing 4 counts the empty globals EOF record. For example, position 2000,
        // BOUNDSHEETs 40, names 30 and an SST of 500 put the first sheet at 2574.
        long position = this.workbookStream.Position + boundSheetsLength + nameRecords.Length + (sharedStrings == null ? 0 : sharedStrings.Length) + 4;
        for (short sheet = 0; sheet < this.sheetCount; sheet++)
        {
            header = new BiffRecordHeader();
            header.Type = BiffRec.BOUNDSHEET;
            header.Length = 6;
            this.WriteBoundSheet(header, (int) position, names[sheet], hidden[sheet]);
            // Each sheet starts where the previous buffered sheet ends, matching the order in
            // which the sheets are appended below.
            position += sheets[sheet].Length;
        }
        // The name records and the SST follow the BOUNDSHEETs in exactly the order their lengths
        // were summed into the offsets.
        this.recordWriter.Write(nameRecords);
        if (sharedStrings != null)
        {
            this.recordWriter.Write(sharedStrings);
        }
        header = new BiffRecordHeader();
        header.Type = BiffRec.EOF;
        this.WriteBofOrEof(header, (object) null);
        // The sheets go out after the globals EOF in index order, so each one lands at the offset
        // its BOUNDSHEET recorded.
        for (short sheet = 0; sheet < this.sheetCount; sheet++)
        {
            this.recordWriter.Write(sheets[sheet]);
        }
        // The shown path has no failure return; it returns true once everything is written.
        return true;
    }

    /// <summary>
    /// The formatting records: FONT (one per font and colour of the formats), FORMAT (the formats' own number
    /// formats, numbered from 164), XF (15 style XFs, the default cell XF 15, the built-in styles' XFs 16 to 20,
    /// then one per format from 21 on, which is how the cell writer numbers them) and STYLE.
    /// </summary>
    private void WriteFormats()
    {
        ArrayList formats = new ArrayList();
        this.source.ExcelGetFormats(formats);
        // An empty list gets one default format so that formats[0] always exists as the normal
        // cell format.
        if (formats.Count == 0)
        {
            formats.Add(new ExcelXFormat());
        }
        ArrayList fonts = new ArrayList();
        ArrayList fontColors = new ArrayList();
        Hashtable formatIds = new Hashtable();
        List<string> formatTexts = new List<string>();
        foreach (IExcelXF format in formats)
        {
            // Fonts are deduplicated by font and colour together, so the same font in two colours
            // becomes two FONT records.
            int fontIndex = FindFont(format.Font, format.ForeColor, fonts, fontColors);
            if (fontIndex == -1)
            {
                fonts.Add(format.Font);
                fontColors.Add(format.ForeColor);
                fontIndex = fonts.Count - 1;
            }
            format.FontID = (short) fontIndex;
            // Only formats with a negative FormatID are numbered here; a null format text becomes
            // 0.
            if (format.FormatID < 0)
            {
                if (format.Format == null)
                {
                    format.FormatID = 0;
                }
                else
                {
                    if (!formatIds.ContainsKey(format.Format))
                    {
                        // The first occurrence of a text gets 164 plus the count so far, so "0.0%"
                        // then "#,##0" get 164 and 165, and a repeated text reuses its number.
                        formatIds.Add(format.Format, (short) (164 + formatTexts.Count));
                        formatTexts.Add(format.Format);
                    }
                    format.FormatID = (short) formatIds[format.Format];
                }
            }
        }
        // Chart fonts are added after every format's FontID has been set from its list position.
        this.AddChartFonts((IList) fonts, (IList) fontColors);
        for (int i = 0; i < fonts.Count; i++)
        {
            BiffRecordHeader header = new BiffRecordHeader();
            header.Type = BiffRec.FONT;
            header.Length = 14;
            // FONT records are written in list order, so each record's position matches the index
            // stored in FontID.
            this.WriteFont(header, (Font) fonts[i], (Color) fontColors[i]);
        }
        for (int i = 0; i < formatTexts.Count; i++)
        {
            this.WriteFormat((short) (164 + i), formatTexts[i]);
        }
        IExcelXF normal = (IExcelXF) formats[0];
        // formats[0] supplies the 15 style XFs and then the default cell XF 15.
        for (int i = 0; i < 15; i++)
        {
            this.WriteXF(normal, true);
        }
        this.WriteXF(normal, false);
        // These built-in number formats become the style XFs 16 to 20 in this order, using the
        // normal font.
        foreach (short builtInFormat in new short[] { 43, 41, 44, 42, 9 })
        {
            ExcelXFormat style = new ExcelXFormat();
            style.FontID = normal.FontID;
            style.FormatID = builtInFormat;
            style.Locked = true;
            this.WriteXF(style, true);
        }
        // The loop starts at 1 because formats[0] is already XF 15, so the format at list position
        // k becomes XF 20 + k, for example position 1 becomes XF 21.
        for (int i = 1; i < formats.Count; i++)
        {
            this.WriteXF((IExcelXF) formats[i], false);
        }
        this.WriteStyles();
    }

    /// <summary>One worksheet substream, in the record order of MS-XLS 2.1.7.20.5.</summary>
    private MemoryStream WriteSheet(short sheet, ExcelSaveFlags flags)
    {
        MemoryStream stream = new MemoryStream();
        // Sheet protection is delegated to WriteSheetProtection only when the source implements
        // IProtectionSupport; otherwise plain PROTECT and OBJPROTECT records are written.
        bool protection = this.source is IProtectionSupport;
        BiffRecordHeader header = new BiffRecordHeader();
        header.Type = BiffRec.BOF;
        this.WriteBofOrEof(header, (object) stream);
        this.WriteSheetRecord(BiffRec.INDEX, 16, stream, sheet);
        this.WriteSheetRecord(BiffRec.CALCMODE, 2, stream, sheet);
        this.WriteSheetRecord(BiffRec.CALCCOUNT, 2, stream, sheet);
        this.WriteSheetRecord(BiffRec.REFMODE, 2, stream, sheet);
        this.WriteSheetRecord(BiffRec.ITERATION, 2, stream, sheet);
        this.WriteSheetRecord(BiffRec.DELTA, 8, stream, sheet);
        this.WriteSheetRecord(BiffRec.SAVERECALC, 2, stream, sheet);
        if (!this.dataOnly)
        {
            this.WriteSheetRecord(BiffRec.PRINTHEADERS, 2, stream, sheet);
            this.WriteSheetRecord(BiffRec.PRINTGRIDLINES, 2, stream, sheet);
        }
        header = new BiffRecordHeader();
        header.Type = BiffRec.DEFAULTROWHEIGHT;
        header.Length = 4;
        // DEFAULTROWHEIGHT goes through WriteSizedRecord, which also receives the save flags,
        // rather than through the sheet dispatch.
        this.WriteSizedRecord(header, (object) stream, (object) sheet, (object) flags);
        this.WriteSheetRecord(BiffRec.WSBOOL, 2, stream, sheet);
        if (!this.dataOnly)
        {
            // These records pass a length of 0 into the dispatch, unlike the fixed-length records
            // around them.
            this.WriteSheetRecord(BiffRec.HEADER, 0, stream, sheet);
            this.WriteSheetRecord(BiffRec.FOOTER, 0, stream, sheet);
            this.WriteSheetRecord(BiffRec.HCENTER, 2, stream, sheet);
            this.WriteSheetRecord(BiffRec.VCENTER, 2, stream, sheet);
            this.WriteSheetRecord(BiffRec.HORIZONTALPAGEBREAKS, 0, stream, sheet);
            this.WriteSheetRecord(BiffRec.VERTICALPAGEBREAKS, 0, stream, sheet);
            this.WriteSheetRecord(BiffRec.LEFTMARGIN, 8, stream, sheet);
            this.WriteSheetRecord(BiffRec.TOPMARGIN, 8, stream, sheet);
            this.WriteSheetRecord(BiffRec.RIGHTMARGIN, 8, stream, sheet);
            this.WriteSheetRecord(BiffRec.BOTTOMMARGIN, 8, stream, sheet);
            this.WriteSheetRecord(BiffRec.SETUP, 34, stream, sheet);
            if (protection)
            {
                this.WriteSheetProtection(stream, sheet);
            }
            else
            {
                this.WriteSheetRecord(BiffRec.PROTECT, 2, stream, sheet);
                this.WriteSheetRecord(BiffRec.OBJPROTECT, 2, stream, sheet);
            }
        }
        this.WriteSheetRecord(BiffRec.DEFCOLWIDTH, 2, stream, sheet);
        ArrayList rows = new ArrayList();
        ArrayList columns = new ArrayList();
        // ReadAxisInfo is called twice with one list null each time, so rows and columns are
        // filled separately.
        this.ReadAxisInfo(sheet, rows, (ArrayList) null);
        rows = new ArrayList(rows.Cast<AxisInfo>().OrderBy(row => row.Index).ToList());   // in row order, as ROW records go and WriteCells looks rows up
        this.ReadAxisInfo(sheet, (ArrayList) null, columns);
        this.WriteCells(sheet, stream, rows, columns, flags);
        this.WriteSheetRecord(BiffRec.GUTS, 8, stream, sheet);
        this.WriteSheetPivotRecords(sheet, PivotDataType.Definition, stream);
        this.WriteSheetRecord(BiffRec.WINDOW2, 18, stream, sheet);
        if (!this.dataOnly)
        {
            this.WriteSheetRecord(BiffRec.PANE, 10, stream, sheet);
            this.WriteSheetRecord(BiffRec.SCL, 4, stream, sheet);
            this.WriteSelections(sheet, stream);
            this.WriteSheetRecord(BiffRec.MERGECELLS, 0, stream, sheet);
        }
        this.WriteConditionalFormats(sheet, stream);
        // Only a sheet that has a kept block contributes CODENAME records; otherwise nothing is
        // copied even when a VBA project is flagged.
        if (this.hasVbaProject)
        {
            WorkbookBlock block = this.GetSheetBlock(sheet);
            if (block != null)
            {
                foreach (IBiff8Structure codeName in BiffRecordFinder.FindAll(block.GetRecords(), BiffRec.CODENAME))
                {
                    BiffMemoryWriter.Write(codeName, stream);
                }
            }
        }
        this.WriteFeatureHeader(sheet, stream);
        header = new BiffRecordHeader();
        header.Type = BiffRec.EOF;
        this.WriteBofOrEof(header, (object) stream);
        return stream;
    }

    /// <summary>A record of the sheet writers' dispatch (WriteSheetRecord) with its fixed length.</summary>
    private void WriteSheetRecord(BiffRec type, short length, MemoryStream stream, short sheet)
    {
        BiffRecordHeader header = new BiffRecordHeader();
        header.Type = type;
        header.Length = length;
        this.WriteSheetRecord(header, stream, sheet);
    }

    /// <summary>The drawing group (MSODRAWINGGROUP) kept from the opened file, or null.</summary>
    private OfficeArtDggContainer GetKeptDrawingGroup()
    {
        if (this.cache == null)
        {
            return null;
        }
        MemoryStream data = new MemoryStream();
        // A drawing group can be split across several MSODRAWINGGROUP records, so the bodies of
        // all of them are joined before parsing.
        foreach (IBiff8Structure record in BiffRecordFinder.FindAll(this.cache.GetRecords(), BiffRec.MSODRAWINGGROUP))
        {
            byte[] bytes = ((MsoDrawingGroup) record).rgChildRec;
            if (bytes != null)
            {
                data.Write(bytes, 0, bytes.Length);
            }
        }
        // Returns null both when there is no cache and when no kept record carried any bytes.
        if (data.Length == 0)
        {
            return null;
        }
        // The stream is rewound because the writes left the position at its end.
        data.Position = 0;
        OfficeArtDggContainer container = new OfficeArtDggContainer();
        container.Read(new BinaryReader(data));
        return container;
    }

    /// <summary>
    /// The OLE objects and controls kept from the opened file on a sheet: its MSODRAWING records read as one
    /// drawing, groups flattened, each shape paired with its OBJ record (one per shape container, in order).
    /// </summary>
    private ShapeRecords[] GetKeptShapes(short sheet)
    {
        WorkbookBlock block = this.GetSheetBlock(sheet);
        if (block == null)
        {
            return new ShapeRecords[0];
        }
        List<IBiff8Structure> records = block.GetRecords();
        MemoryStream data = new MemoryStream();
        List<int> objects = new List<int>();
        List<IBiff8Structure> texts = new List<IBiff8Structure>();
        // One pass collects the drawing bytes, the positions of the OBJ records in the block and
        // every TXO, TXO continuation and run record.
        for (int i = 0; i < records.Count; i++)
        {
            if (records[i] is MsoDrawing && ((MsoDrawing) records[i]).rgChildRec != null)
            {
                byte[] bytes = ((MsoDrawing) records[i]).rgChildRec;
                data.Write(bytes, 0, bytes.Length);
            }
            else if (records[i] is OBJ)
            {
                objects.Add(i);
            }
            else if (records[i] is TXO || records[i] is TXO_Continue1 || records[i] is TxORuns)
            {
                texts.Add(records[i]);
            }
        }
        if (data.Length == 0)
        {
            return new ShapeRecords[0];
        }
        data.Position = 0;
        OfficeArtDgContainer drawing = new OfficeArtDgContainer(ClientAnchorType.Sheet);
        drawing.Read(new BinaryReader(data));
        List<OfficeArtSpContainer> shapes = new List<OfficeArtSpContainer>();
        List<int> shapeObjects = new List<int>();
        int next = 0;
        IOfficeDrawingStructure[] items = drawing.groupShape == null ? null : drawing.groupShape.rgfb;
        // Starts at index 1, so the first child of the top group is never paired, and the loop
        // stops once every OBJ has been used.
        for (int i = 1; items != null && i < items.Length && next < objects.Count; i++)
        {
            if (items[i] is OfficeArtSpContainer)
            {
                shapes.Add((OfficeArtSpContainer) items[i]);
                shapeObjects.Add(objects[next++]);
            }
            else if (items[i] is OfficeArtSpgrContainer)
            {
                // A group consumes one OBJ of its own before its flattened children are paired.
                next++;
                List<OfficeArtSpContainer> children = new List<OfficeArtSpContainer>();
                List<int> order = new List<int>();
                // FlattenGroup fills children with shapes and order with entries, where -1 marks a
                // position that has no shape.
                FlattenGroup((OfficeArtSpgrContainer) items[i], -1d, -1d, -1d, -1d, -1d, -1d, -1d, -1d, children, order, true);
                int child = 0;
                for (int j = 0; j < order.Count && next < objects.Count; j++)
                {
                    // A -1 entry still consumes an OBJ but adds no shape. For example, OBJ
                    // positions [5, 9, 12, 15] with a shape, then a group whose order is [0, 0],
                    // pair 5 with the shape, skip 9 for the group, then pair 12 and 15 with its
                    // children.
                    if (order[j] == -1)
                    {
                        next++;
                    }
                    else
                    {
                        shapes.Add(children[child++]);
                        shapeObjects.Add(objects[next++]);
                    }
                }
            }
        }
        // The shapes, their OBJ positions and the collected text records are combined by
        // BuildShapes.
        return BuildShapes(shapes, records, shapeObjects, texts);
    }
}
