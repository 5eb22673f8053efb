/*
 * Builds a SpreadsheetML zip package from the workbook an IExcelWrite reports, and saves it to a
 * file or a stream. Write drives the whole run: it reserves the content types part, may copy kept
 * theme and property parts, converts the formats to a stylesheet, and then builds each sheet. For
 * each sheet it builds the cells, axes, view and print settings in GetWorksheet, writes comments
 * with their VML drawing, and writes pictures and charts in AddDrawing. It finishes with the
 * workbook, styles, shared strings, relationships and content types. One SharedStrings table, the
 * defaults and overrides lists and the hasFormulas flag are shared by all sheets and filled as
 * parts are added. Relationship ids come from PackageItem.Add, so a part is added to its parent
 * item before the object that refers to it is serialized.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text;
using System.Xml;
using FarPoint.Excel.EntityClassLibrary.DrawingVML;
using FarPoint.Excel.EntityClassLibrary.Package;
using FarPoint.Excel.EntityClassLibrary.SpreadsheetML;
using DML = FarPoint.Excel.EntityClassLibrary.DrawingML;
using GrapeCity.Office.Package;

namespace FarPoint.Excel
{
    /// <summary>
    /// The writing half of <see cref="ExcelXMLFile"/>: the workbook of an <see cref="IExcelWrite"/> as a SpreadsheetML package
    /// (ECMA-376 Part 1, 18; Part 2 for the package), to a file or a stream.
    /// </summary>
    internal partial class ExcelXMLFile
    {
        /// <summary>
        /// Prefix of most content types below, completed by a suffix such as
        /// "spreadsheetml.worksheet+xml" or "drawing+xml".
        /// </summary>
        private const string ContentTypeBase = "application/vnd.openxmlformats-officedocument.";
        /// <summary>
        /// Zero-based index of the last column. It bounds open column spans, whole-row selections
        /// and row page breaks; a one-based attribute uses MaxColumn + 1.
        /// </summary>
        private const int MaxColumn = 16383;
        /// <summary>
        /// Zero-based index of the last row, used as the bound of whole-column selections and of
        /// column page breaks.
        /// </summary>
        private const int MaxRow = 1048575;

        /// <summary>
        /// Writes the workbook of <paramref name="xmlWriter"/> to the file, or to <paramref name="stream"/> when there is
        /// no file name. With <see cref="ExcelSaveFlags.DocumentCaching"/> the parts of the package kept from the last
        /// open that this writer does not make (theme, document properties) are written again.
        /// </summary>
        public bool Write(IExcelWrite xmlWriter, string fileName, Stream stream, ExcelSaveFlags saveFlags)
        {
            // Returns false and writes nothing without a writer or without any target. Otherwise
            // it returns true once saving has finished, and exceptions from building or saving are
            // not caught here.
            if (xmlWriter == null || (string.IsNullOrEmpty(fileName) && stream == null))
                return false;
            // The package is built in memory, and nothing reaches the file or stream until Save at
            // the end.
            ZipPackage target = new ZipPackage();
            // the content types part first, as the zip readers that sniff a package expect; its data comes last.
            target.SetPart("\\[Content_Types].xml", new MemoryStream());
            // Filled by KeepParts with each copied part's name and its content type. Names are
            // compared ignoring case, matching the StartsWith tests below.
            Hashtable keptTypes = new Hashtable(StringComparer.OrdinalIgnoreCase);
            // Parts are kept only when an earlier open left a package and the caller asked for
            // DocumentCaching.
            if (this.package != null && (saveFlags & ExcelSaveFlags.DocumentCaching) == ExcelSaveFlags.DocumentCaching)
                this.KeepParts(target, keptTypes);
            CT_Types types = new CT_Types();
            List<CT_Default> defaults = new List<CT_Default>();
            // Defaults map an extension to a content type. The vml and picture extensions are
            // added later, once each, as they are first met.
            defaults.Add(new CT_Default() { Extension = "rels", ContentType = "application/vnd.openxmlformats-package.relationships+xml" });
            defaults.Add(new CT_Default() { Extension = "xml", ContentType = "application/xml" });
            List<CT_Override> overrides = new List<CT_Override>();

            // The root item collects the package-level relationships and workbookPart the
            // workbook's own; both trees are written out by WriteRelationships near the end.
            PackageItem root = new PackageItem(string.Empty, string.Empty);
            PackageItem workbookPart = new PackageItem("\\xl\\workbook.xml", RelationshipBase + "officeDocument");
            root.Add(workbookPart);
            // Core and app properties hang from the root and the theme from the workbook, each
            // with an override of its kept content type. Any other name is skipped before an
            // override is added.
            foreach (DictionaryEntry kept in keptTypes)
            {
                string name = (string) kept.Key;
                if (name.StartsWith("\\docProps\\core", StringComparison.OrdinalIgnoreCase))
                    root.Add(new PackageItem(name, "http://schemas.openxmlformats.org/package/2006/relationships/metadata/core-properties"));
                else if (name.StartsWith("\\docProps\\app", StringComparison.OrdinalIgnoreCase))
                    root.Add(new PackageItem(name, RelationshipBase + "extended-properties"));
                else if (name.StartsWith("\\xl\\theme\\", StringComparison.OrdinalIgnoreCase))
                    workbookPart.Add(new PackageItem(name, RelationshipBase + "theme"));
                else
                    continue;
                // Package part names use backslashes, while override part names use forward
                // slashes, so every override name is converted like this.
                overrides.Add(new CT_Override() { PartName = name.Replace('\\', '/'), ContentType = (string) kept.Value });
            }

            // the styles first: they build the lists the cell and axis calls index.
            ArrayList formats = new ArrayList();
            // The stylesheet is built before any sheet, because cell, row and column style indexes
            // from the writer refer to positions in this format list. A null result means no
            // styles part is written.
            xmlWriter.ExcelGetFormats(formats);
            CT_Stylesheet styles = ExcelXMLIO.GetCT_StyleSheetFromIO(formats);

            short sheetCount = 0;
            xmlWriter.ExcelGetSheetCount(ref sheetCount);
            bool dispTabs = true, dispHScroll = true, dispVScroll = true;
            // These are the defaults used when the writer leaves the values alone. tabRatio is
            // later clamped to 0..1000.
            int tabCur = 0, tabFirst = 0, tabSel = 0, tabRatio = 600;
            xmlWriter.ExcelGetTabs(ref dispTabs, ref tabCur, ref tabFirst, ref tabSel, ref tabRatio);
            xmlWriter.ExcelGetScroll(ref dispHScroll, ref dispVScroll);

            CT_Workbook workbook = new CT_Workbook();
            CT_BookView bookView = new CT_BookView();
            // Clamped into the sheet range. For example, tabCur 5 with 3 sheets gives 2, and with
            // no sheets Math.Min gives -1, which Math.Max raises to 0.
            bookView.activeTab = (uint) Math.Max(0, Math.Min(tabCur, sheetCount - 1));
            // A negative first sheet becomes 0 before the unsigned cast, which would otherwise
            // wrap.
            bookView.firstSheet = (uint) Math.Max(0, tabFirst);
            bookView.tabRatio = (uint) Math.Max(0, Math.Min(tabRatio, 1000));
            bookView.showSheetTabs = dispTabs;
            bookView.showHorizontalScroll = dispHScroll;
            bookView.showVerticalScroll = dispVScroll;
            workbook.bookViews = new CT_BookView[] { bookView };

            // One table serves the whole workbook, so a string used on several sheets is stored
            // once and shares one index.
            SharedStrings strings = new SharedStrings();
            List<CT_Sheet> sheets = new List<CT_Sheet>();
            List<CT_DefinedName> names = new List<CT_DefinedName>();
            // NoFormulas drops cell formulas and custom names. Print titles are still written,
            // because AddPrintTitles does not check this flag.
            bool noFormulas = (saveFlags & ExcelSaveFlags.NoFormulas) == ExcelSaveFlags.NoFormulas;
            bool hasFormulas = false;
            // These counters run across sheets, so media and chart part names stay unique in the
            // workbook: the first picture of sheet 2 follows the last picture of sheet 1.
            int images = 0, charts = 0;
            for (short sheet = 0; sheet < sheetCount; sheet++)
            {
                bool hidden = false;
                string sheetName = xmlWriter.ExcelGetSheetInfo(sheet, ref hidden);
                // Part names and sheetId are one-based. Sheet index 0 becomes sheet1.xml with
                // sheetId 1.
                int number = sheet + 1;
                PackageItem sheetPart = new PackageItem("\\xl\\worksheets\\sheet" + number + ".xml", RelationshipBase + "worksheet");
                CT_Sheet entry = new CT_Sheet();
                // A sheet without a name is written as "Sheet" plus its number, for example
                // "Sheet3" for index 2.
                entry.name = string.IsNullOrEmpty(sheetName) ? "Sheet" + number : sheetName;
                entry.sheetId = (uint) number;
                entry.state = hidden ? ST_SheetState.hidden : ST_SheetState.visible;
                // The id returned by Add is the r:id that workbook.xml uses to point at this
                // worksheet part.
                entry.id = workbookPart.Add(sheetPart);
                sheets.Add(entry);
                overrides.Add(new CT_Override() { PartName = "/xl/worksheets/sheet" + number + ".xml", ContentType = ContentTypeBase + "spreadsheetml.worksheet+xml" });

                // Only the sheet whose index equals the clamped activeTab is marked tabSelected.
                // GetWorksheet sets hasFormulas when any cell keeps a formula.
                CT_Worksheet worksheet = this.GetWorksheet(xmlWriter, sheet, sheet == bookView.activeTab, noFormulas, strings, ref hasFormulas);
                // It gets the name after the fallback, so the print titles refer to the name
                // actually written.
                this.AddPrintTitles(xmlWriter, sheet, entry.name, names);

                // Only note shapes go to the comments part and the VML drawing; other shapes reach
                // the drawing part through AddDrawing.
                ExcelShape[] notes = xmlWriter.ExcelGetNoteAsShape(sheet);
                List<ExcelShape> noteShapes = new List<ExcelShape>();
                if (notes != null)
                {
                    foreach (ExcelShape shape in notes)
                    {
                        if (shape is ExcelNoteShape)
                            noteShapes.Add(shape);
                    }
                }
                // A comments part always comes with a VML drawing, which holds the note boxes.
                // Both are related from the sheet, and the worksheet's legacyDrawing carries the
                // VML part's id.
                if (noteShapes.Count > 0)
                {
                    CT_Comments comments = CommentConverter.SaveComment(xmlWriter, sheet, noteShapes.ToArray());
                    string commentsName = "\\xl\\comments" + number + ".xml";
                    sheetPart.Add(new PackageItem(commentsName, RelationshipBase + "comments"));
                    target.SetPart(commentsName, ExcelXMLHelpers.CreateStreamFromObject(comments, typeof(CT_Comments)));
                    overrides.Add(new CT_Override() { PartName = commentsName.Replace('\\', '/'), ContentType = ContentTypeBase + "spreadsheetml.comments+xml" });
                    CT_VMLDrawing drawing = ExcelXMLDrawingVML.CreateVMLDrawing(xmlWriter, sheet, number, noteShapes.ToArray());
                    string drawingName = "\\xl\\drawings\\vmlDrawing" + number + ".vml";
                    worksheet.legacyDrawing = new CT_LegacyDrawing();
                    worksheet.legacyDrawing.id = sheetPart.Add(new PackageItem(drawingName, RelationshipBase + "vmlDrawing"));
                    target.SetPart(drawingName, ExcelXMLHelpers.CreateStreamFromObject(drawing, typeof(CT_VMLDrawing)));
                    // The vml default is added once, by the first sheet with notes.
                    if (defaults.Find(d => d.Extension == "vml") == null)
                        defaults.Add(new CT_Default() { Extension = "vml", ContentType = ContentTypeBase + "vmlDrawing" });
                }
                // This runs before the worksheet is serialized, because it sets worksheet.drawing
                // when the sheet has pictures or charts.
                AddDrawing(xmlWriter, sheet, number, worksheet, sheetPart, target, defaults, overrides, ref images, ref charts);
                // The worksheet is serialized last, after legacyDrawing and drawing have received
                // their relationship ids.
                target.SetPart(sheetPart.PartName, ExcelXMLHelpers.CreateStreamFromObject(worksheet, typeof(CT_Worksheet)));
            }
            workbook.sheets = sheets.ToArray();

            // Each value is an object array of scope, name and formula text. A negative scope is a
            // workbook-wide name.
            Hashtable customNames = new Hashtable();
            if (!noFormulas && xmlWriter.ExcelGetCustomNames(customNames))
            {
                foreach (object[] item in customNames.Values)
                {
                    CT_DefinedName name = new CT_DefinedName();
                    // For example, a scope of 2 gives localSheetId 2, while -1 leaves localSheetId
                    // unspecified so the name applies to the whole workbook.
                    short scope = Convert.ToInt16(item[0], CultureInfo.InvariantCulture);
                    name.name = (string) item[1];
                    // Strips a leading '=' sign.
                    name.Value = FormulaText(item[2] as string);
                    if (scope >= 0)
                    {
                        name.localSheetId = (uint) scope;
                        name.localSheetIdSpecified = true;
                    }
                    names.Add(name);
                }
            }
            // Orders names ignoring case, with print titles mixed in. List.Sort is not stable, so
            // names that compare equal, such as Print_Titles of several sheets, keep no set order
            // among themselves.
            names.Sort((x, y) => string.Compare(x.name, y.name, StringComparison.OrdinalIgnoreCase));
            if (names.Count > 0)
                workbook.definedNames = names.ToArray();
            // Placed after all sheets, because only then does hasFormulas reflect every cell.
            workbook.calcPr = GetCalculation(xmlWriter, hasFormulas);

            // The styles part and its relationship exist only when the format conversion produced
            // a stylesheet.
            if (styles != null)
            {
                workbookPart.Add(new PackageItem("\\xl\\styles.xml", RelationshipBase + "styles"));
                target.SetPart("\\xl\\styles.xml", ExcelXMLHelpers.CreateStreamFromObject(styles, typeof(CT_Stylesheet)));
                overrides.Add(new CT_Override() { PartName = "/xl/styles.xml", ContentType = ContentTypeBase + "spreadsheetml.styles+xml" });
            }
            // The shared strings part is written only if some cell stored plain text.
            if (strings.Count > 0)
            {
                workbookPart.Add(new PackageItem("\\xl\\sharedStrings.xml", RelationshipBase + "sharedStrings"));
                target.SetPart("\\xl\\sharedStrings.xml", ExcelXMLHelpers.CreateStreamFromObject(strings.ToSst(), typeof(CT_Sst)));
                overrides.Add(new CT_Override() { PartName = "/xl/sharedStrings.xml", ContentType = ContentTypeBase + "spreadsheetml.sharedStrings+xml" });
            }
            // The workbook is serialized after defined names and calcPr are set; its sheet ids
            // were assigned in the loop.
            target.SetPart(workbookPart.PartName, ExcelXMLHelpers.CreateStreamFromObject(workbook, typeof(CT_Workbook)));
            // Inserted at the front so the main workbook part is the first override.
            overrides.Insert(0, new CT_Override() { PartName = "/xl/workbook.xml", ContentType = ContentTypeBase + "spreadsheetml.sheet.main+xml" });
            // Writes the relationship parts of the whole item tree. It must follow every Add,
            // including those for comments, drawings, images and charts.
            PackageRelationships.WriteRelationships(root, target);
            types.Default = defaults.ToArray();
            types.Override = overrides.ToArray();
            // Replaces the empty placeholder stream reserved at the start with the real content
            // types.
            target.SetPart("\\[Content_Types].xml", ExcelXMLHelpers.CreateStreamFromObject(types, typeof(CT_Types)));

            // A file name takes priority over a stream when both are given. File.Create overwrites
            // an existing file, and the using block closes it after saving.
            if (!string.IsNullOrEmpty(fileName))
            {
                using (FileStream file = File.Create(fileName))
                    target.Save(file);
            }
            else
                target.Save(stream);
            return true;
        }

        /// <summary>
        /// The sheet's drawing part: the pictures and shapes of the writer (<see cref="IExcelXml.ExcelGetShapes"/>), each
        /// picture under the relationship id its anchor embeds, and the charts of its chart writer as chart parts, each
        /// frame referring to its part. Nothing when the sheet has neither.
        /// </summary>
        private static void AddDrawing(IExcelWrite w, short sheet, int number, CT_Worksheet worksheet, PackageItem sheetPart, ZipPackage target, List<CT_Default> defaults, List<CT_Override> overrides, ref int images, ref int charts)
        {
            // BuildDrawing fills both lists and returns null when the sheet has no pictures or
            // charts. In that case the sheet gets no drawing part and no drawing element.
            List<Blip> blips = new List<Blip>();
            List<BlipChart> blipCharts = new List<BlipChart>();
            DML.CT_Drawing1 drawing = DrawingPartHelper.BuildDrawing(w, sheet, blips, blipCharts);
            if (drawing == null)
                return;
            // There is one drawing part per sheet, named by the sheet's one-based number.
            string drawingName = "\\xl\\drawings\\drawing" + number + ".xml";
            PackageItem drawingPart = new PackageItem(drawingName, RelationshipBase + "drawing");
            worksheet.drawing = new CT_Drawing() { id = sheetPart.Add(drawingPart) };
            overrides.Add(new CT_Override() { PartName = drawingName.Replace('\\', '/'), ContentType = ContentTypeBase + "drawing+xml" });
            foreach (Blip blip in blips)
            {
                // The extension is taken from the picture's name, lowercased and without the dot.
                // For example, "Logo.JPG" gives "jpg" and then image/jpeg, while a name without an
                // extension is stored as png.
                string extension = Path.GetExtension(blip.Name ?? string.Empty).TrimStart('.').ToLowerInvariant();
                if (extension.Length == 0)
                    extension = "png";
                // The pre-increment makes the counter one-based, so the first picture in the
                // workbook is image1.
                string imageName = "\\xl\\media\\image" + (++images) + "." + extension;
                // The picture is stored under the id its anchor already embeds, instead of an id
                // from Add, so the anchor's reference and the drawing's relationship match.
                drawingPart.Parts[blip.Id] = new PackageItem(imageName, RelationshipBase + "image");
                target.SetPart(imageName, blip.Stream);
                // Each picture extension gets a default content type once, on first use.
                if (defaults.Find(d => d.Extension == extension) == null)
                    defaults.Add(new CT_Default() { Extension = extension, ContentType = ImageContentType(extension) });
            }
            foreach (BlipChart chart in blipCharts)
            {
                // Each chart gets a new part and an id generated by Add. That id is then written
                // into the chart reference of the frame.
                string chartName = "\\xl\\charts\\chart" + (++charts) + ".xml";
                string id = drawingPart.Add(new PackageItem(chartName, RelationshipBase + "chart"));
                if (chart.GraphicalObject != null)
                {
                    // <c:chart r:id="..."/> (ECMA-376 Part 1, 21.2.2.27)
                    XmlElement reference = new XmlDocument().CreateElement("c", "chart", "http://schemas.openxmlformats.org/drawingml/2006/chart");
                    // The attribute is the relationship id (r:id) in the relationships namespace,
                    // which the frame uses to find its chart part.
                    reference.SetAttribute("id", "http://schemas.openxmlformats.org/officeDocument/2006/relationships", id);
                    chart.GraphicalObject.graphicData.Any = new XmlElement[] { reference };
                }
                target.SetPart(chartName, ExcelXMLHelpers.CreateStreamFromObject(chart.ChartSpace, typeof(DML.CT_ChartSpace)));
                overrides.Add(new CT_Override() { PartName = chartName.Replace('\\', '/'), ContentType = ContentTypeBase + "drawingml.chart+xml" });
            }
            // The drawing is serialized only after the loop, because the chart references were set
            // inside its frames above.
            target.SetPart(drawingName, ExcelXMLHelpers.CreateStreamFromObject(drawing, typeof(DML.CT_Drawing1)));
        }

        /// <summary>The content type of a picture by its file extension.</summary>
        private static string ImageContentType(string extension)
        {
            // The extension arrives lowercased. For example, "jpg" gives image/jpeg, "emf" gives
            // image/x-emf, and "png" or "jpeg" fall to image/ plus the extension.
            switch (extension)
            {
                case "jpg":
                    return "image/jpeg";
                case "tif":
                    return "image/tiff";
                case "emf":
                case "wmf":
                    return "image/x-" + extension;
                default:
                    return "image/" + extension;
            }
        }

        /// <summary>
        /// Copies to <paramref name="target"/> the parts of the kept package that are no part this writer makes, with
        /// their content types (by part name) from the kept package's content types part.
        /// </summary>
        private void KeepParts(ZipPackage target, Hashtable keptTypes)
        {
            // Reuses the existing part reader when it reads this same package, and otherwise opens
            // a new one.
            PackagePartReader kept = this.parts != null && this.parts.GetPackage() == this.package ? this.parts : new PackagePartReader(this.package);
            // Without the old content types part nothing is kept, because a copied part needs a
            // content type for its override.
            CT_Types types = kept.Read<CT_Types>("\\[Content_Types].xml");
            if (types == null)
                return;
            // Only these three parts are candidates to carry over; a missing one is skipped.
            foreach (string name in new string[] { "\\docProps\\core.xml", "\\docProps\\app.xml", "\\xl\\theme\\theme1.xml" })
            {
                Stream data = this.package.GetPart(name, true, false);
                if (data == null)
                    continue;
                string type = null;
                // The content type comes only from overrides. The last matching entry wins, and a
                // part known only through a default is not copied.
                foreach (CT_Override item in types.Override ?? new CT_Override[0])
                {
                    if (string.Equals(item.PartName, name.Replace('\\', '/'), StringComparison.OrdinalIgnoreCase))
                        type = item.ContentType;
                }
                if (type == null)
                    continue;
                // The old data stream is put into the new package as it is.
                target.SetPart(name, data);
                keptTypes[name] = type;
            }
        }

        /// <summary>
        /// Builds one worksheet object. It covers column widths and styles, rows with their cells,
        /// the dimension, format defaults, the view, protection, merges, print settings and tab
        /// color, and adds every string cell to the shared table.
        /// </summary>
        private CT_Worksheet GetWorksheet(IExcelWrite w, short sheet, bool selected, bool noFormulas, SharedStrings strings, ref bool hasFormulas)
        {
            CT_Worksheet worksheet = new CT_Worksheet();
            // Filled by the axis calls and passed again to the row call; it is not read here.
            int maxColumnSet = 0;

            // the column axis first: it makes the sheet current for the formula texts.
            ArrayList index = new ArrayList(), size = new ArrayList(), hidden = new ArrayList(), styleIndex = new ArrayList(), formatted = new ArrayList();
            ArrayList outline = new ArrayList(), zeroHeight = new ArrayList(), collapsed = new ArrayList();
            // The false argument asks for columns; the call for rows below passes true.
            w.ExcelGetAxisInfo(sheet, index, size, hidden, styleIndex, formatted, outline, zeroHeight, collapsed, false, ref maxColumnSet);
            short defaultColumnWidth = 0;
            // The writer must also implement IExcelXml, or this cast throws InvalidCastException;
            // the same holds for the later IExcelXml calls.
            bool hasDefaultColumnWidth = ((IExcelXml) w).ExcelGetDefColWidthXML(sheet, ref defaultColumnWidth);
            List<CT_Col> columns = new List<CT_Col>();
            // Tracks the last explicit zero-based column. An entry with a null index means every
            // column after it.
            int lastColumn = -1;
            for (int i = 0; i < index.Count; i++)
            {
                int style = XfIndex(styleIndex[i]);
                bool isHidden = hidden[i] is bool && (bool) hidden[i];
                int pixels = Convert.ToInt32(size[i], CultureInfo.InvariantCulture);
                CT_Col column = new CT_Col();
                // A null index is written as one span from the column after the last explicit one
                // to the end. For example, a lastColumn of 4 gives min 6 and max 16384
                // (one-based), and with no explicit column min is 1. The span is skipped when
                // unstyled or when no column remains.
                if (index[i] == null)
                {
                    if (style == 0 || lastColumn >= MaxColumn)
                        continue;
                    column.min = (uint) (lastColumn + 2);
                    column.max = MaxColumn + 1;
                }
                else
                {
                    lastColumn = Convert.ToInt32(index[i], CultureInfo.InvariantCulture);
                    // without a default width (data only) the sizes are no formatting to keep.
                    if (style == 0 && !isHidden && (!hasDefaultColumnWidth || pixels == defaultColumnWidth))
                        continue;
                    // Explicit columns become single one-based spans, so column 0 is min = max =
                    // 1.
                    column.min = column.max = (uint) (lastColumn + 1);
                    // customWidth is set only when a default width is known and this width differs
                    // from it.
                    column.customWidth = hasDefaultColumnWidth && pixels != defaultColumnWidth;
                }
                column.width = ColumnWidth(pixels);
                column.widthSpecified = true;
                column.style = (uint) style;
                column.hidden = isHidden;
                columns.Add(column);
            }
            if (columns.Count > 0)
                worksheet.cols = columns.ToArray();

            ArrayList rowIndex = new ArrayList(), rowSize = new ArrayList(), rowHidden = new ArrayList(), rowStyle = new ArrayList(), rowFormatted = new ArrayList();
            // Row outline data is not used, so fresh throwaway lists are passed for those
            // arguments.
            w.ExcelGetAxisInfo(sheet, rowIndex, rowSize, rowHidden, rowStyle, rowFormatted, new ArrayList(), new ArrayList(), new ArrayList(), true, ref maxColumnSet);
            double defaultRowHeight = 0;
            // The default row height is compared in points with the row sizes below, after they
            // are converted from twips.
            bool hasDefaultRowHeight = ((IExcelXml) w).ExcelGetDefaultRowHeight(sheet, ref defaultRowHeight);

            ArrayList coords = new ArrayList(), values = new ArrayList(), formulas = new ArrayList(), formatIndex = new ArrayList();
            w.ExcelGetCellInfo(sheet, coords, values, formulas, formatIndex);
            SortedDictionary<int, CT_Row> rows = new SortedDictionary<int, CT_Row>();
            Dictionary<int, List<CT_Cell>> cells = new Dictionary<int, List<CT_Cell>>();
            int minRow = int.MaxValue, minColumn = int.MaxValue, maxRow = -1, maxColumn = -1;
            // Cells with no value, no formula and style 0 are dropped. The kept ones are grouped
            // by row, and their minimum and maximum rows and columns feed the dimension.
            for (int i = 0; i < coords.Count; i++)
            {
                TriCoord coord = (TriCoord) coords[i];
                // Under NoFormulas, a null formula makes GetCell store only the value.
                CT_Cell cell = this.GetCell(w, coord, values[i], noFormulas ? null : formulas[i], strings, ref hasFormulas);
                // The style is set after GetCell, so the empty-cell test below also takes
                // formatting into account.
                cell.s = (uint) XfIndex(formatIndex[i]);
                if (cell.v == null && cell.f == null && cell.s == 0)
                    continue;
                List<CT_Cell> rowCells;
                if (!cells.TryGetValue(coord.Row, out rowCells))
                    cells.Add(coord.Row, rowCells = new List<CT_Cell>());
                rowCells.Add(cell);
                minRow = Math.Min(minRow, coord.Row);
                maxRow = Math.Max(maxRow, coord.Row);
                minColumn = Math.Min(minColumn, coord.Col);
                maxColumn = Math.Max(maxColumn, coord.Col);
            }
            // Every listed row gets a row element through GetRow, even one without cells, so
            // formatted or hidden rows are written.
            for (int i = 0; i < rowIndex.Count; i++)
            {
                if (rowIndex[i] == null)
                    continue;
                int rowNumber = Convert.ToInt32(rowIndex[i], CultureInfo.InvariantCulture);
                CT_Row row = GetRow(rows, rowNumber);
                int style = XfIndex(rowStyle[i]);
                // Style 0 leaves the row without its own format.
                if (style != 0)
                {
                    row.s = (uint) style;
                    row.customFormat = true;
                }
                // the row sizes come in twips.
                double height = Convert.ToDouble(rowSize[i], CultureInfo.InvariantCulture) / 20.0;
                // The height is written only when the default is known and differs by more than
                // 0.01 pt. For example, 300 twips is 15 pt, which matches a default of 15 and is
                // left out.
                if (hasDefaultRowHeight && Math.Abs(height - defaultRowHeight) > 0.01)
                {
                    row.ht = height;
                    row.htSpecified = true;
                    row.customHeight = true;
                }
                row.hidden = rowHidden[i] is bool && (bool) rowHidden[i];
            }
            foreach (KeyValuePair<int, List<CT_Cell>> rowCells in cells)
            {
                // Cells reach a row in writer order, so they are sorted by column before being
                // attached.
                rowCells.Value.Sort((x, y) => x.ColumnIndex.CompareTo(y.ColumnIndex));
                GetRow(rows, rowCells.Key).c = rowCells.Value.ToArray();
            }
            // The SortedDictionary yields rows in ascending row order.
            worksheet.sheetData = new List<CT_Row>(rows.Values).ToArray();
            worksheet.dimension = new CT_SheetDimension();
            // The dimension covers only cells that were kept, so a sheet with formatted rows and
            // no cells reports "A1".
            worksheet.dimension.@ref = maxRow < 0 ? "A1" : ExcelXMLHelpers.GetCellRange(minRow, minColumn, maxRow, maxColumn);

            worksheet.sheetFormatPr = new CT_SheetFormatPr();
            // The default row height is rounded to two decimals. When the writer reports none, 15
            // is written and customHeight stays false.
            worksheet.sheetFormatPr.defaultRowHeight = hasDefaultRowHeight ? Math.Round(defaultRowHeight, 2) : 15;
            worksheet.sheetFormatPr.customHeight = hasDefaultRowHeight;
            if (hasDefaultColumnWidth)
            {
                worksheet.sheetFormatPr.defaultColWidth = ColumnWidth(defaultColumnWidth);
                worksheet.sheetFormatPr.defaultColWidthSpecified = true;
            }

            worksheet.sheetViews = new CT_SheetViews();
            worksheet.sheetViews.sheetView = new CT_SheetView[] { GetSheetView(w, sheet, selected) };
            bool isProtected = false;
            // Protection is written only as the attribute sheet="1", through anyattr, and carries
            // no other protection options.
            if (w.ExcelGetProtect(sheet, ref isProtected) && isProtected)
            {
                XmlAttribute protect = new XmlDocument().CreateAttribute("sheet");
                protect.Value = "1";
                worksheet.sheetProtection = new CT_SheetProtection();
                worksheet.sheetProtection.anyattr = new XmlAttribute[] { protect };
            }
            // Returns null when there are no merges, which leaves out the mergeCells element.
            worksheet.mergeCells = GetMergeCells(w, sheet);
            // Runs before the tab color, because fitToPage replaces sheetPr with a new one. The
            // tab color then reuses that object rather than being overwritten.
            GetPrintSettings(w, sheet, worksheet);
            Color tabColor;
            if (w.ExcelGetSheetTabColor(sheet, out tabColor) && !tabColor.IsEmpty)
            {
                if (worksheet.sheetPr == null)
                    worksheet.sheetPr = new CT_SheetPr();
                worksheet.sheetPr.tabColor = ExcelXMLHelpers.GetCT_ColorByColor(tabColor);
            }
            return worksheet;
        }

        /// <summary>
        /// Builds one cell from its coordinates, its value and its optional formula. The runtime
        /// type of the value decides the cell type t and the stored text v.
        /// </summary>
        private CT_Cell GetCell(IExcelWrite w, TriCoord coord, object value, object formula, SharedStrings strings, ref bool hasFormulas)
        {
            CT_Cell cell = new CT_Cell();
            cell.r = ExcelXMLHelpers.GetCellCoords(coord.Row, coord.Col);
            // The formula text comes from the writer with any '=' removed. An empty text leaves no
            // formula and does not set hasFormulas.
            if (formula != null)
            {
                string text = FormulaText(w.ExcelGetCellFormulaString(formula, coord.Row, coord.Col));
                if (!string.IsNullOrEmpty(text))
                {
                    cell.f = new CT_CellFormula();
                    cell.f.Value = text;
                    hasFormulas = true;
                }
            }
            short error = 0;
            // A null value, or an empty string next to a formula, leaves v unset, so only the
            // reference, any formula and the style remain.
            if (value == null || (value is string && ((string) value).Length == 0 && cell.f != null))
                return cell;
            // Dates are stored untyped as OLE Automation serial numbers in round-trip format. For
            // example, midnight on 1 January 2000 becomes "36526".
            if (value is DateTime)
                cell.v = ((DateTime) value).ToOADate().ToString("R", CultureInfo.InvariantCulture);
            else if (value is bool)
            {
                // Booleans are typed b and stored as 1 or 0.
                cell.t = ST_CellType.b;
                cell.v = (bool) value ? "1" : "0";
            }
            else if (value is double || value is float || value is decimal || value is int || value is long || value is short
                     || value is byte || value is sbyte || value is uint || value is ulong || value is ushort)
                cell.v = Convert.ToDouble(value, CultureInfo.InvariantCulture).ToString("R", CultureInfo.InvariantCulture);
            else if (w.ExcelIsCalcError(value, ref error))
            {
                // Values the writer reports as a calculation error are typed e, with the value's
                // text as the error.
                cell.t = ST_CellType.e;
                cell.v = value.ToString();
            }
            else if (cell.f != null)
            {
                // The text result of a formula is stored inline as str rather than in the shared
                // table.
                cell.t = ST_CellType.str;
                cell.v = ExcelXMLHelpers.RemoveInvalidXMLCharacter(value.ToString());
            }
            else
            {
                // Plain text goes to the shared table, and v holds its index. For example, the
                // first distinct string in the workbook is "0", and a repeat of it reuses "0".
                cell.t = ST_CellType.s;
                cell.v = strings.Add(value.ToString()).ToString(CultureInfo.InvariantCulture);
            }
            return cell;
        }

        /// <summary>
        /// Builds the single sheet view that points at the one book view written by Write.
        /// </summary>
        private static CT_SheetView GetSheetView(IExcelWrite w, short sheet, bool selected)
        {
            CT_SheetView view = new CT_SheetView();
            view.workbookViewId = 0;
            view.tabSelected = selected;
            bool dispFormula = false, dispZeros = true, dispGrid = true, dispRowColHdr = true, rightToLeft = false;
            w.ExcelGetDisplayElements(sheet, ref dispFormula, ref dispZeros, ref dispGrid, ref dispRowColHdr, ref rightToLeft);
            view.showFormulas = dispFormula;
            view.showZeros = dispZeros;
            view.showGridLines = dispGrid;
            view.showRowColHeaders = dispRowColHdr;
            // Right-to-left is set when either the sheet or the workbook reports it.
            view.rightToLeft = rightToLeft || w.ExcelGetRightToLeft();
            Color gridColor = w.ExcelGetRowColGridColor(sheet);
            if (!gridColor.IsEmpty)
            {
                view.defaultGridColor = false;
                // A non-empty grid color is written as a palette index rather than as a color
                // value.
                view.colorId = (uint) Biff8Palette.GetIndex(gridColor, 64);
            }
            float zoom = 1;
            // A zoom of 1 means 100% and is left out. For example, 1.5 is written as 150, and
            // values of 0 or less are ignored.
            if (w.ExcelGetZoom(sheet, ref zoom) && zoom > 0 && Math.Abs(zoom - 1) > 0.001)
                view.zoomScale = (uint) Math.Round(zoom * 100);

            int topRow = 0, leftColumn = 0;
            // The top-left cell is written only when the view is scrolled away from the first
            // cell; negative values are clamped to 0.
            if (w.ExcelGetTopLeft(sheet, ref topRow, ref leftColumn) && (topRow > 0 || leftColumn > 0))
                view.topLeftCell = ExcelXMLHelpers.GetCellCoords(Math.Max(0, topRow), Math.Max(0, leftColumn));

            int frozenRows = 0, frozenColumns = 0, trailingRows = 0, trailingColumns = 0;
            w.ExcelGetFrozen(sheet, ref frozenRows, ref frozenColumns, ref trailingRows, ref trailingColumns);
            ST_Pane activePane = ST_Pane.topLeft;
            if (frozenRows > 0 || frozenColumns > 0)
            {
                view.pane = new CT_Pane();
                // Frozen rows and columns give bottomRight, rows alone give bottomLeft, and
                // columns alone give topRight. This choice is also the pane of the selection
                // below.
                activePane = frozenRows > 0 && frozenColumns > 0 ? ST_Pane.bottomRight : frozenRows > 0 ? ST_Pane.bottomLeft : ST_Pane.topRight;
                if (frozenColumns > 0)
                {
                    view.pane.xSplit = frozenColumns;
                    view.pane.xSplitSpecified = true;
                }
                if (frozenRows > 0)
                {
                    view.pane.ySplit = frozenRows;
                    view.pane.ySplitSpecified = true;
                }
                // The first unfrozen cell. For example, 2 frozen rows and 0 columns give ySplit 2
                // and the coordinates of row 2, column 0.
                view.pane.topLeftCell = ExcelXMLHelpers.GetCellCoords(frozenRows, frozenColumns);
                view.pane.activePane = activePane;
                view.pane.state = ST_PaneState.frozen;
            }

            ArrayList selections = new ArrayList();
            Point activeCell = new Point(0, 0);
            byte paneIndex = 3;
            if (w.ExcelGetSelectionList(sheet, selections, ref activeCell, ref paneIndex))
            {
                CT_Selection selection = new CT_Selection();
                // The selection is tied to the pane chosen from the frozen counts, not to the
                // paneIndex the writer returns.
                selection.pane = activePane;
                // In the Point, X is the column and Y the row; negative values are clamped to 0.
                selection.activeCell = ExcelXMLHelpers.GetCellCoords(Math.Max(0, activeCell.Y), Math.Max(0, activeCell.X));
                StringBuilder sqref = new StringBuilder();
                foreach (Rectangle block in selections)
                {
                    // A negative X means whole rows and a negative Y whole columns; a width or
                    // height of 0 or less also runs to the end. For example, X -1, Y 4, height 2
                    // covers rows 4 to 5 and columns 0 to MaxColumn.
                    int column = block.X < 0 ? 0 : block.X, row = block.Y < 0 ? 0 : block.Y;
                    int lastColumn = block.X < 0 || block.Width <= 0 ? MaxColumn : Math.Min(MaxColumn, column + block.Width - 1);
                    int lastRow = block.Y < 0 || block.Height <= 0 ? MaxRow : Math.Min(MaxRow, row + block.Height - 1);
                    if (sqref.Length > 0)
                        sqref.Append(' ');
                    // A one-cell block is written as a single reference, and any other block as a
                    // range.
                    sqref.Append(row == lastRow && column == lastColumn ? ExcelXMLHelpers.GetCellCoords(row, column) : ExcelXMLHelpers.GetCellRange(row, column, lastRow, lastColumn));
                }
                // Without any blocks, the active cell itself is the selection.
                selection.sqref = sqref.Length > 0 ? sqref.ToString() : selection.activeCell;
                view.selection = new CT_Selection[] { selection };
            }
            return view;
        }

        private static CT_MergeCells GetMergeCells(IExcelWrite w, short sheet)
        {
            int count = 0;
            ArrayList rowFirsts = new ArrayList(), rowLasts = new ArrayList(), colFirsts = new ArrayList(), colLasts = new ArrayList();
            // Returns null when the writer reports no merges, which leaves the element out. The
            // number of merges is taken from the lists, not from count.
            if (!w.ExcelGetMergeCells(sheet, ref count, rowFirsts, rowLasts, colFirsts, colLasts) || rowFirsts.Count == 0)
                return null;
            CT_MergeCells merges = new CT_MergeCells();
            merges.mergeCell = new CT_MergeCell[rowFirsts.Count];
            for (int i = 0; i < rowFirsts.Count; i++)
            {
                merges.mergeCell[i] = new CT_MergeCell();
                // Each merge is written as a range from its first row and column to its last.
                merges.mergeCell[i].@ref = ExcelXMLHelpers.GetCellRange(Convert.ToInt32(rowFirsts[i]), Convert.ToInt32(colFirsts[i]), Convert.ToInt32(rowLasts[i]), Convert.ToInt32(colLasts[i]));
            }
            merges.count = (uint) rowFirsts.Count;
            merges.countSpecified = true;
            return merges;
        }

        /// <summary>Margins, page setup, print options, header and footer, and page breaks.</summary>
        private static void GetPrintSettings(IExcelWrite w, short sheet, CT_Worksheet worksheet)
        {
            // These are the values used when the writer leaves them unset. hasSetup decides only
            // whether a pageSetup element is written.
            short paperSize = 1, scale = 100, pageStart = 1, fitWidth = 1, fitHeight = 1, printRes = 0, vertPrintRes = 0, copies = 0;
            bool leftToRight = false, isPortrait = true, noPls = false, noColor = false, draft = false, noOrient = true, usePage = false, fitToPage = false;
            byte notes = 0;
            double numHdr = 0.3, numFtr = 0.3;
            bool hasSetup = ((IExcelXml) w).ExcelGetPageSetup(sheet, ref paperSize, ref scale, ref pageStart, ref fitWidth, ref fitHeight, ref leftToRight, ref isPortrait, ref noPls, ref noColor, ref draft, ref notes, ref noOrient, ref usePage, ref printRes, ref vertPrintRes, ref numHdr, ref numFtr, ref copies, ref fitToPage);

            // Margins default to 0.7 and 0.75. Header and footer distances come from the page
            // setup call above even when it returned false.
            double left = 0.7, right = 0.7, top = 0.75, bottom = 0.75;
            w.ExcelGetLeftMargin(sheet, ref left);
            w.ExcelGetRightMargin(sheet, ref right);
            w.ExcelGetTopMargin(sheet, ref top);
            w.ExcelGetBottomMargin(sheet, ref bottom);
            worksheet.pageMargins = new CT_PageMargins() { left = left, right = right, top = top, bottom = bottom, header = numHdr, footer = numFtr };

            bool hCenter = false, vCenter = false, gridLines = false, headings = false;
            w.ExcelGetHCenter(sheet, ref hCenter);
            w.ExcelGetVCenter(sheet, ref vCenter);
            w.ExcelGetPrintGridlines(sheet, ref gridLines);
            w.ExcelGetPrintHeaders(sheet, ref headings);
            // Print options are written only when at least one of them is on.
            if (hCenter || vCenter || gridLines || headings)
                worksheet.printOptions = new CT_PrintOptions() { horizontalCentered = hCenter, verticalCentered = vCenter, gridLines = gridLines, headings = headings };

            if (hasSetup)
            {
                CT_PageSetup setup = new CT_PageSetup();
                // A paper size of 0 or less, or a scale outside 10 to 400, is left unspecified
                // rather than written.
                if (paperSize > 0)
                    setup.paperSize = (uint) paperSize;
                if (scale >= 10 && scale <= 400)
                    setup.scale = (uint) scale;
                // The first page number is at least 1, and fit counts are at least 0, before the
                // unsigned casts.
                setup.firstPageNumber = (uint) Math.Max((short) 1, pageStart);
                setup.useFirstPageNumber = usePage;
                setup.fitToWidth = (uint) Math.Max((short) 0, fitWidth);
                setup.fitToHeight = (uint) Math.Max((short) 0, fitHeight);
                // Left-to-right page order is overThenDown; otherwise pages go down then over.
                setup.pageOrder = leftToRight ? ST_PageOrder.overThenDown : ST_PageOrder.downThenOver;
                // noOrient wins over isPortrait and writes the default orientation.
                setup.orientation = noOrient ? ST_Orientation.@default : isPortrait ? ST_Orientation.portrait : ST_Orientation.landscape;
                setup.usePrinterDefaults = !noPls; // as the readers take it (ChartsheetXmlReader, ExcelXMLFile.Read): noPls = !usePrinterDefaults
                setup.blackAndWhite = noColor;
                setup.draft = draft;
                // A notes value of 0 writes none, 1 writes asDisplayed, and any other value writes
                // atEnd.
                setup.cellComments = notes == 0 ? ST_CellComments.none : notes == 1 ? ST_CellComments.asDisplayed : ST_CellComments.atEnd;
                if (printRes > 0)
                    setup.horizontalDpi = (uint) printRes;
                if (vertPrintRes > 0)
                    setup.verticalDpi = (uint) vertPrintRes;
                if (copies > 0)
                    setup.copies = (uint) copies;
                worksheet.pageSetup = setup;
                if (fitToPage)
                {
                    // A new sheetPr is created here; GetWorksheet adds the tab color to it
                    // afterwards.
                    worksheet.sheetPr = new CT_SheetPr();
                    worksheet.sheetPr.pageSetUpPr = new CT_PageSetUpPr() { fitToPage = true };
                }
            }

            StringBuilder header = new StringBuilder(), footer = new StringBuilder();
            w.ExcelGetHeader(sheet, header);
            w.ExcelGetFooter(sheet, footer);
            // A headerFooter element is written only when there is header or footer text, and each
            // empty side is left out.
            if (header.Length > 0 || footer.Length > 0)
            {
                worksheet.headerFooter = new CT_HeaderFooter();
                if (header.Length > 0)
                    worksheet.headerFooter.oddHeader = header.ToString();
                if (footer.Length > 0)
                    worksheet.headerFooter.oddFooter = footer.ToString();
            }

            ArrayList breaks = new ArrayList();
            w.ExcelGetRowPageBreaks(sheet, breaks);
            // Row breaks span all columns and column breaks all rows, which is why the opposite
            // axis limit is passed as max.
            worksheet.rowBreaks = GetBreaks(breaks, MaxColumn);
            breaks = new ArrayList();
            w.ExcelGetColumnPageBreaks(sheet, breaks);
            worksheet.colBreaks = GetBreaks(breaks, MaxRow);
        }

        private static CT_PageBreak GetBreaks(ArrayList breaks, int max)
        {
            // An empty list gives null, so the element is left out.
            if (breaks.Count == 0)
                return null;
            CT_PageBreak pageBreak = new CT_PageBreak();
            pageBreak.brk = new CT_Break[breaks.Count];
            for (int i = 0; i < breaks.Count; i++)
                pageBreak.brk[i] = new CT_Break() { id = Convert.ToUInt32(breaks[i], CultureInfo.InvariantCulture), max = (uint) max, man = true };
            // Every break is marked manual, so the total and the manual count are the same.
            pageBreak.count = pageBreak.manualBreakCount = (uint) breaks.Count;
            pageBreak.countSpecified = pageBreak.manualBreakCountSpecified = true;
            return pageBreak;
        }

        /// <summary>The print titles of a sheet as its <c>_xlnm.Print_Titles</c> name.</summary>
        private void AddPrintTitles(IExcelWrite w, short sheet, string sheetName, List<CT_DefinedName> names)
        {
            int row = -1, column = -1, rowCount = 0, columnCount = 0;
            if (!w.ExcelGetPrintTitles(sheet, ref row, ref column, ref rowCount, ref columnCount))
                return;
            // The sheet name is quoted, with inner quotes doubled. For example, Bob's becomes
            // 'Bob''s'! as the prefix.
            string prefix = "'" + sheetName.Replace("'", "''") + "'!";
            List<string> parts = new List<string>();
            // Columns come first, then rows. For example, column 0 with count 2 gives $A:$B, and
            // row 0 with count 1 gives $1:$1.
            if (column >= 0 && columnCount > 0)
                parts.Add(prefix + "$" + ColumnName(column) + ":$" + ColumnName(column + columnCount - 1));
            if (row >= 0 && rowCount > 0)
                parts.Add(prefix + "$" + (row + 1) + ":$" + (row + rowCount));
            // The name is left out when neither the rows nor the columns are valid.
            if (parts.Count == 0)
                return;
            CT_DefinedName name = new CT_DefinedName();
            name.name = "_xlnm.Print_Titles";
            name.localSheetId = (uint) sheet;
            name.localSheetIdSpecified = true;
            name.Value = string.Join(",", parts.ToArray());
            names.Add(name);
        }

        private static CT_CalcPr GetCalculation(IExcelWrite w, bool hasFormulas)
        {
            short autoRecalc = 1, iteration = 0, iterCount = 100;
            double delta = 0.001;
            int refMode = 1;
            // Workbook-wide calculation settings are read through sheet index 0.
            w.ExcelGetCalcMode(0, ref autoRecalc);
            w.ExcelGetIteration(0, ref iteration);
            w.ExcelGetCalcCount(0, ref iterCount);
            w.ExcelGetDelta(0, ref delta);
            w.ExcelGetRefMode(0, ref refMode);
            CT_CalcPr calculation = new CT_CalcPr();
            calculation.calcId = 124519;
            calculation.calcIdSpecified = true;
            calculation.calcMode = autoRecalc == 0 ? ST_CalcMode.manual : ST_CalcMode.auto;
            // A refMode of 0 selects R1C1; any other value selects A1.
            calculation.refMode = refMode == 0 ? ST_RefMode.R1C1 : ST_RefMode.A1;
            calculation.iterate = iteration != 0;
            // The iteration count is at least 1.
            calculation.iterateCount = (uint) Math.Max((short) 1, iterCount);
            calculation.iterateDelta = delta;
            // the values of formulas are not kept: the application computes them on open.
            calculation.fullCalcOnLoad = hasFormulas;
            return calculation;
        }

        private static CT_Row GetRow(SortedDictionary<int, CT_Row> rows, int index)
        {
            CT_Row row;
            // Rows are created on demand and keyed by zero-based index, while r is one-based. For
            // example, index 0 becomes r = 1.
            if (!rows.TryGetValue(index, out row))
            {
                row = new CT_Row();
                row.r = (uint) (index + 1);
                row.rSpecified = true;
                rows.Add(index, row);
            }
            return row;
        }

        /// <summary>The cell XF of a style index of the writer: -1 is the default XF 0, style n is XF n + 1.</summary>
        private static int XfIndex(object styleIndex)
        {
            // For example, null gives 0, -1 gives 0, and 3 gives 4.
            if (styleIndex == null)
                return 0;
            int index = Convert.ToInt32(styleIndex, CultureInfo.InvariantCulture);
            return index < 0 ? 0 : index + 1;
        }

        /// <summary>A column width in pixels as a width in characters of the default font (ECMA-376 Part 1, 18.3.1.13).</summary>
        private static double ColumnWidth(int pixels)
        {
            // The width is rounded to hundredths of a character, then turned back into a width
            // truncated to 1/256 steps, with 5 pixels of padding. For example, if MaxDigitWidth
            // were 7, 64 pixels would give 8.43 characters and then 9.140625. Widths under 5
            // pixels come out as 0.
            double characters = Math.Truncate((pixels - 5) / MaxDigitWidth * 100 + 0.5) / 100;
            return Math.Max(0, Math.Truncate((characters * MaxDigitWidth + 5) / MaxDigitWidth * 256) / 256);
        }

        private static string ColumnName(int column)
        {
            // Uses the reference of row 0 and drops its last character, the row digit, keeping
            // only the column letters.
            string coords = ExcelXMLHelpers.GetCellCoords(0, column);
            return coords.Substring(0, coords.Length - 1);
        }

        private static string FormulaText(string formula)
        {
            // null stays null. For example, "=SUM(A1)" becomes "SUM(A1)", and text without '=' is
            // returned unchanged.
            if (formula == null)
                return null;
            return formula.StartsWith("=", StringComparison.Ordinal) ? formula.Substring(1) : formula;
        }

        /// <summary>The shared strings table, each string once, in the order first met.</summary>
        private class SharedStrings
        {
            /// <summary>
            /// The comparison is ordinal, so "A" and "a" are separate entries.
            /// </summary>
            private readonly Dictionary<string, int> indexes = new Dictionary<string, int>(StringComparer.Ordinal);
            private readonly List<string> items = new List<string>();
            /// <summary>
            /// Counts every Add, repeats included, and is written as count. items.Count is the
            /// uniqueCount.
            /// </summary>
            private int references;

            public int Count
            {
                get { return this.items.Count; }
            }

            public int Add(string text)
            {
                int index;
                // For example, adding "a", "b" and "a" returns 0, 1 and 0, and leaves references
                // at 3 and items at 2.
                this.references++;
                if (!this.indexes.TryGetValue(text, out index))
                {
                    index = this.items.Count;
                    this.indexes.Add(text, index);
                    this.items.Add(text);
                }
                return index;
            }

            public CT_Sst ToSst()
            {
                CT_Sst sst = new CT_Sst();
                sst.si = new CT_Rst[this.items.Count];
                for (int i = 0; i < this.items.Count; i++)
                {
                    sst.si[i] = new CT_Rst();
                    // control characters, which XML cannot hold, as _xHHHH_ (ECMA-376 Part 1, 22.9.2.19).
                    string text = ExcelXMLHelpers.RemoveInvalidXMLCharacter(this.items[i]);
                    sst.si[i].t = new CT_XStringElement() { Value = text };
                    // white space at either end is the text's only under xml:space="preserve"
                    if (text.Length > 0 && (char.IsWhiteSpace(text[0]) || char.IsWhiteSpace(text[text.Length - 1])))
                        sst.si[i].t.space = "preserve";
                }
                // The total of all uses is written as count and the number of distinct strings as
                // uniqueCount.
                sst.count = (uint) this.references;
                sst.countSpecified = true;
                sst.uniqueCount = (uint) this.items.Count;
                sst.uniqueCountSpecified = true;
                return sst;
            }
        }
    }
}
