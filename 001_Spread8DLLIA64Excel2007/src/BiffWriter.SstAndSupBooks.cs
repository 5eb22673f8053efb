/*
 * Builds workbook-global BIFF8 pieces: defined-name (Lbl) records, add-in and self-reference
 * SUPBOOK records with their EXTERNNAME entries, and print-title names. It also writes the shared
 * string table with its EXTSST index and reads per-sheet row and column axis data from the source.
 * Formula tokens that address sheets through an EXTERNSHEET index are remapped from the cached
 * source workbook's EXTERNSHEET and SUPBOOK records into the lists being built.
 * CollectFormulaReference picks the token, MapExternSheetIndex appends any missing SUPBOOK or XTI,
 * and the two IndexOf helpers stop duplicates. Sheet numbers pass through MapSheetIndex or
 * MapSheetIndices before they are stored.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using FarPoint.Excel;

internal partial class BiffWriter
{
    /// <summary>
    /// Only the first token of the formula is inspected. The supBooks and externSheet collections
    /// passed in are grown by MapExternSheetIndex and shared across calls, so one set of lists
    /// should be used for a whole workbook. A null formula, or a first token of any other type,
    /// leaves everything unchanged.
    /// </summary>
    private void CollectFormulaReference(ObjectParsedFormula formula, IList<Lbl> names, IList<SupBookBiff8Structure> supBooks, IList<ExternName> externNames, ExternSheet externSheet)
    {
        if( formula == null ) {
            return;
        }
        object token = formula.rgce[0];
        PtgName ptgName = token as PtgName;
        if( ptgName != null ) {
            // 65535 makes MapExternSheetIndex return at once, so nameIndex is written back exactly
            // as it was read.
            ushort sheetIndex = 65535;
            uint nameIndex = ptgName.nameIndex;
            MapExternSheetIndex(ref sheetIndex, ref nameIndex, names, supBooks, externNames, externSheet);
            ptgName.nameIndex = nameIndex;
            return;
        }
        PtgNameX ptgNameX = token as PtgNameX;
        if( ptgNameX != null ) {
            // ixti_bak keeps the index as it was in the source workbook, so a token visited a
            // second time is mapped from its original value and not from an already remapped one.
            ushort sheetIndex = ptgNameX.ixti_bak.HasValue ? ptgNameX.ixti_bak.Value : ptgNameX.ixti;
            uint nameIndex = ptgNameX.nameIndex;
            // The mapping runs even when the backup exists, so a later call still ensures the
            // SUPBOOK and XTI entries exist in the current lists.
            MapExternSheetIndex(ref sheetIndex, ref nameIndex, names, supBooks, externNames, externSheet);
            // Only the first visit rewrites the token. For example, source ixti 2 mapped to XTI 0
            // gives ixti_bak 2 and ixti 0. A second visit maps 2 again, finds the existing entries
            // and changes nothing.
            if( !ptgNameX.ixti_bak.HasValue ) {
                ptgNameX.ixti_bak = ptgNameX.ixti;
                ptgNameX.ixti = sheetIndex;
                ptgNameX.nameIndex = nameIndex;
            }
            return;
        }
        PtgRef3d ptgRef3d = token as PtgRef3d;
        if( ptgRef3d != null ) {
            // Same backup-then-remap pattern as PtgNameX, but with no name index to carry, so
            // nameIndex is a dummy 0.
            ushort sheetIndex = ptgRef3d.ixti_bak.HasValue ? ptgRef3d.ixti_bak.Value : ptgRef3d.ixti;
            uint nameIndex = 0;
            MapExternSheetIndex(ref sheetIndex, ref nameIndex, names, supBooks, externNames, externSheet);
            if( !ptgRef3d.ixti_bak.HasValue ) {
                ptgRef3d.ixti_bak = ptgRef3d.ixti;
                ptgRef3d.ixti = sheetIndex;
            }
            return;
        }
        PtgRefErr3d ptgRefErr3d = token as PtgRefErr3d;
        if( ptgRefErr3d != null ) {
            ushort sheetIndex = ptgRefErr3d.ixti_bak.HasValue ? ptgRefErr3d.ixti_bak.Value : ptgRefErr3d.ixti;
            uint nameIndex = 0;
            MapExternSheetIndex(ref sheetIndex, ref nameIndex, names, supBooks, externNames, externSheet);
            if( !ptgRefErr3d.ixti_bak.HasValue ) {
                ptgRefErr3d.ixti_bak = ptgRefErr3d.ixti;
                ptgRefErr3d.ixti = sheetIndex;
            }
            return;
        }
        PtgArea3d ptgArea3d = token as PtgArea3d;
        if( ptgArea3d != null ) {
            ushort sheetIndex = ptgArea3d.ixti_bak.HasValue ? ptgArea3d.ixti_bak.Value : ptgArea3d.ixti;
            uint nameIndex = 0;
            MapExternSheetIndex(ref sheetIndex, ref nameIndex, names, supBooks, externNames, externSheet);
            if( !ptgArea3d.ixti_bak.HasValue ) {
                ptgArea3d.ixti_bak = ptgArea3d.ixti;
                ptgArea3d.ixti = sheetIndex;
            }
            return;
        }
        PtgAreaErr3d ptgAreaErr3d = token as PtgAreaErr3d;
        if( ptgAreaErr3d == null ) {
            return;
        }
        // Last supported type; the other 3D tokens above follow the same steps.
        ushort areaErrSheetIndex = ptgAreaErr3d.ixti_bak.HasValue ? ptgAreaErr3d.ixti_bak.Value : ptgAreaErr3d.ixti;
        uint areaErrNameIndex = 0;
        MapExternSheetIndex(ref areaErrSheetIndex, ref areaErrNameIndex, names, supBooks, externNames, externSheet);
        if( !ptgAreaErr3d.ixti_bak.HasValue ) {
            ptgAreaErr3d.ixti_bak = ptgAreaErr3d.ixti;
            ptgAreaErr3d.ixti = areaErrSheetIndex;
        }
    }

    /// <summary>
    /// Translates an index into the source workbook's XTI array into an index into
    /// externSheet.rgXTI and returns it through sheetIndex. Nothing happens without a cache or for
    /// the 65535 marker. The source EXTERNSHEET is the first one found in the cached records. Its
    /// XTI at sheetIndex gives a SUPBOOK, which is located in supBooks by Equals or appended. An
    /// XTI with that SUPBOOK position and the same first and last tab is then located or appended.
    /// </summary>
    private void MapExternSheetIndex(ref ushort sheetIndex, ref uint nameIndex, IList<Lbl> names, IList<SupBookBiff8Structure> supBooks, IList<ExternName> externNames, ExternSheet externSheet)
    {
        if( this.GetCache() == null ) {
            return;
        }
        if( sheetIndex == 65535 ) {
            return;
        }
        List<IBiff8Structure> sourceExternSheets = BiffRecordFinder.FindAll(this.GetCache().GetRecords(), BiffRec.EXTERNSHEET);
        ExternSheet sourceExternSheet = sourceExternSheets[0] as ExternSheet;
        List<IBiff8Structure> sourceSupBooks = BiffRecordFinder.FindAll(this.GetCache().GetRecords(), BiffRec.SUPBOOK);
        if( sourceExternSheet == null ) {
            return;
        }
        // iSupBook is a position in the source SUPBOOK sequence, so sourceSupBooks must list the
        // records in their stream order for this lookup to pick the right one.
        SupBookBiff8Structure supBook = sourceSupBooks[sourceExternSheet.rgXTI[sheetIndex].iSupBook] as SupBookBiff8Structure;
        int supBookIndex = IndexOfSupBook(supBook, supBooks);
        if( supBookIndex == -1 ) {
            supBooks.Add(supBook);
            supBookIndex = supBooks.Count - 1;
        }
        // The supBookIndex used here is the SUPBOOK's position in the target list, not in the
        // source. Two source XTIs that point at equal SUPBOOKs therefore collapse to one target
        // XTI when their tab ranges match.
        int xtiIndex = IndexOfXti((ushort)supBookIndex, sourceExternSheet.rgXTI[sheetIndex].itabFirst, sourceExternSheet.rgXTI[sheetIndex].itabLast, externSheet.rgXTI);
        if( xtiIndex == -1 ) {
            XTI xTI;
            xTI = new XTI();
            xTI.iSupBook = (ushort)supBookIndex;
            xTI.itabFirst = sourceExternSheet.rgXTI[sheetIndex].itabFirst;
            xTI.itabLast = sourceExternSheet.rgXTI[sheetIndex].itabLast;
            externSheet.AddXti(xTI);
            // AddXti grows rgXTI, so the new entry is the last element.
            xtiIndex = externSheet.rgXTI.Length - 1;
        }
        sheetIndex = (ushort)xtiIndex;
    }

    /// <summary>
    /// Linear search using SupBookBiff8Structure.Equals. A null list gives -1, which the caller
    /// treats as absent.
    /// </summary>
    private static int IndexOfSupBook(SupBookBiff8Structure supBook, IList<SupBookBiff8Structure> supBooks)
    {
        for( int k = 0; supBooks != null && k < supBooks.Count; k++ ) {
            if( supBook.Equals(supBooks[k]) ) {
                return k;
            }
        }
        return -1;
    }

    /// <summary>
    /// An XTI matches only when the SUPBOOK index and both tab bounds are equal. A null array gives
    /// -1.
    /// </summary>
    private static int IndexOfXti(ushort supBookIndex, short firstSheet, short lastSheet, XTI[] xtis)
    {
        for( int k = 0; xtis != null && k < xtis.Length; k++ ) {
            if( supBookIndex == xtis[k].iSupBook && firstSheet == xtis[k].itabFirst && lastSheet == xtis[k].itabLast ) {
                return k;
            }
        }
        return -1;
    }

    private static XTI NewXti(ushort supBookIndex, short firstSheet, short lastSheet)
    {
        XTI xTI;
        xTI = new XTI();
        xTI.iSupBook = supBookIndex;
        xTI.itabFirst = firstSheet;
        xTI.itabLast = lastSheet;
        return xTI;
    }

    /// <summary>
    /// Each value must be a boxed short; unboxing any other type throws InvalidCastException.
    /// Duplicates are dropped in first-seen order before mapping, so {2, 0, 2, 1} becomes {2, 0, 1}
    /// and is then passed to MapSheetIndices.
    /// </summary>
    private List<short> GetSheetIndices(IEnumerable values)
    {
        List<short> list;
        list = new List<short>();
        IEnumerator enumerator = values.GetEnumerator();
        while( enumerator.MoveNext() ) {
            short value = (short)enumerator.Current;
            if( list.IndexOf(value) == -1 ) {
                list.Add(value);
            }
        }
        list = this.MapSheetIndices(list);
        return list;
    }

    /// <summary>
    /// functionNames holds one ArrayList of name strings per entry, and null or empty entries are
    /// skipped. All groups are flattened in order, so [["A","B"], null, ["C"]] gives three extern
    /// names: A, B, C. Each has every flag false, ixals 0 and an empty definition (cb 0).
    /// </summary>
    private static List<ExternName> NewAddInExternNames(IList functionNames)
    {
        List<ExternName> list;
        list = new List<ExternName>();
        for( int k = 0; k < functionNames.Count; k++ ) {
            if( functionNames[k] == null || ((ArrayList)functionNames[k]).Count == 0 ) {
                continue;
            }
            ArrayList arrayList;
            arrayList = (ArrayList)functionNames[k];
            for( int i = 0; i < arrayList.Count; i++ ) {
                ExternName externName;
                externName = new ExternName();
                externName.fBuiltIn = false;
                externName.fIcon = false;
                externName.fOle = false;
                externName.fOleLink = false;
                externName.fWantAdvise = false;
                externName.fWantPict = false;
                externName.cf = 0;
                externName.body = new ExternDocName();
                externName.body.ixals = 0;
                externName.body.extName = new ShortXLUnicodeString();
                externName.body.extName.Text = (string)arrayList[i];
                externName.body.nameDefinition = new ExtNameParsedFormula();
                externName.body.nameDefinition.cb = 0;
                list.Add(externName);
            }
        }
        return list;
    }

    /// <summary>
    /// Every non-empty group rewrites the same structure, so the last non-empty group decides ctab
    /// and cch. If no group has entries, the structure comes back as constructed.
    /// </summary>
    private static SupBookBiff8Structure NewAddInSupBook(IList functionNames)
    {
        SupBookBiff8Structure supBookBiff8Structure;
        supBookBiff8Structure = new SupBookBiff8Structure();
        for( int k = 0; k < functionNames.Count; k++ ) {
            if( functionNames[k] == null || ((ArrayList)functionNames[k]).Count == 0 ) {
                continue;
            }
            int index;
            index = ((ArrayList)functionNames[k]).IndexOf("EUROCONVERT");
            // A group containing EUROCONVERT produces a SUPBOOK with a virtual path and one tab
            // name per string in the table, so ctab is 16. cch is copied from the path's own
            // length after Text is set.
            if( index != -1 ) {
                string[] array;
                array = new string[]
                {
                    "1033",
                    "1030",
                    "1032",
                    "1035",
                    "1036",
                    "1040",
                    "1043",
                    "1053",
                    "2070",
                    "3082",
                    "1031",
                    "2052",
                    "1028",
                    "1041",
                    "1042",
                    "1069"
                };
                supBookBiff8Structure.ctab = (ushort)array.Length;
                supBookBiff8Structure.virtPath = new XLUnicodeStringNoCch();
                supBookBiff8Structure.virtPath.Text = "EUROTOOL.XLA";
                supBookBiff8Structure.cch = (ushort)supBookBiff8Structure.virtPath.cch;
                supBookBiff8Structure.rgst = new XLUnicodeString[array.Length];
                for( int i = 0; i < array.Length; i++ ) {
                    supBookBiff8Structure.rgst[i] = new XLUnicodeString();
                    supBookBiff8Structure.rgst[i].Text = array[i];
                }
            } else {
                // Groups without EUROCONVERT get one tab and a fixed cch value with no path or tab
                // names.
                supBookBiff8Structure.ctab = 1;
                supBookBiff8Structure.cch = 14849;
            }
        }
        return supBookBiff8Structure;
    }

    /// <summary>
    /// SUPBOOK with no tabs and a fixed cch value, used for references to this workbook.
    /// </summary>
    private static SupBookBiff8Structure NewSelfSupBook()
    {
        SupBookBiff8Structure supBookBiff8Structure;
        supBookBiff8Structure = new SupBookBiff8Structure();
        supBookBiff8Structure.ctab = 0;
        supBookBiff8Structure.cch = 1025;
        return supBookBiff8Structure;
    }

    /// <summary>
    /// nameTexts, formulas and sheets are parallel lists read at the same index, so sheets must
    /// have at least as many entries as nameTexts. Entries whose text is not a string produce no
    /// Lbl and are skipped without shifting the other lists.
    /// </summary>
    private List<Lbl> BuildNames(IList nameTexts, IList formulas, IList sheets)
    {
        List<Lbl> list;
        list = new List<Lbl>();
        int i;
        i = 0;
        int count;
        count = nameTexts.Count;
        while( i < count ) {
            string text;
            text = (nameTexts[i] as string);
            if( text != null ) {
                Lbl lbl;
                lbl = new Lbl();
                List<byte> formulaBytes;
                formulaBytes = new List<byte>();
                // A formula is stored as an ArrayList of byte[] parts that are concatenated in
                // order. Anything else leaves the formula empty, with cce 0.
                if( formulas[i] != null && formulas[i] is ArrayList ) {
                    ArrayList parts = (ArrayList)formulas[i];
                    for( int j = 0; j < parts.Count; j++ ) {
                        formulaBytes.AddRange((byte[])parts[j]);
                    }
                }
                // The helper is created lazily on first use and then kept for later calls.
                if( this.helper == null ) {
                    this.helper = new ExcelHelper();
                }
                // -1 means the helper does not recognise the text as a built-in name. Built-ins it
                // does recognise keep the raw sheet value, without MapSheetIndex.
                int builtInCode = this.helper.GetBuiltInDefinedNameCode(text);
                short sheet;
                sheet = (short)sheets[i];
                bool builtIn;
                builtIn = false;
                bool isFunction;
                isFunction = true;
                bool fHidden;
                fHidden = false;
                bool fProc;
                fProc = false;
                byte cch;
                cch = 1;
                XLUnicodeStringNoCch name;
                name = new XLUnicodeStringNoCch();
                byte[] formula;
                formula = formulaBytes.ToArray();
                ushort cce;
                cce = (ushort)formula.Length;
                if( builtInCode == -1 ) {
                    // "Print_Area3" parses its suffix to 3 and becomes built-in code 6 on mapped
                    // sheet 3. "Print_Area" alone or "Print_AreaX" fails TryParse and is written
                    // as an ordinary name with its full text.
                    if( text.StartsWith("Print_Area", StringComparison.Ordinal) ) {
                        string suffix;
                        suffix = text.Substring("Print_Area".Length);
                        short sheetId;
                        if( !short.TryParse(suffix, out sheetId) ) {
                            isFunction = false;
                            name.Text = text;
                            cch = (byte)name.cch;
                            sheet = this.MapSheetIndex(sheet);
                            cce = (ushort)formulaBytes.Count;
                        } else {
                            builtInCode = 6;
                            sheet = this.MapSheetIndex(sheetId);
                            builtIn = true;
                            isFunction = false;
                        }
                    } else if( text.StartsWith("Print_Titles", StringComparison.Ordinal) ) {
                        string suffix2;
                        suffix2 = text.Substring("Print_Titles".Length);
                        short sheetId2;
                        if( !short.TryParse(suffix2, out sheetId2) ) {
                            isFunction = false;
                            name.Text = text;
                            cch = (byte)name.cch;
                            sheet = this.MapSheetIndex(sheet);
                            cce = (ushort)formulaBytes.Count;
                        } else {
                            // Same handling as Print_Area, but with built-in code 7.
                            builtInCode = 7;
                            sheet = this.MapSheetIndex(sheetId2);
                            builtIn = true;
                            isFunction = false;
                        }
                    } else if( text.StartsWith("$Excel_2007_Function_Name") ) {
                        fHidden = true;
                        fProc = true;
                        sheet = this.MapSheetIndex(sheet);
                        name.Text = text.Substring("$Excel_2007_Function_Name".Length);
                        cch = (byte)name.cch;
                        cce = (ushort)formulaBytes.Count;
                    } else {
                        isFunction = false;
                        name.Text = text;
                        cch = (byte)name.cch;
                        sheet = this.MapSheetIndex(sheet);
                        cce = (ushort)formulaBytes.Count;
                    }
                } else {
                    builtIn = true;
                    isFunction = false;
                }
                // itab is stored one above the sheet value, so a sheet value of -1 is written as
                // itab 0.
                sheet += 1;
                // Built-in names store only their one-byte code as the name, which matches the cch
                // of 1 that these branches never change.
                if( builtInCode >= 0 ) {
                    name.cch = 1;
                    name.fHighByte = 0;
                    name.rgb = new byte[]
                    {
                        (byte)builtInCode
                    };
                }
                lbl.cce = cce;
                lbl.cch = cch;
                lbl.chKey = 0;
                lbl.fBuiltin = builtIn;
                lbl.fCalcExp = false;
                lbl.fFunc = isFunction;
                lbl.fGrp = 0;
                lbl.fHidden = fHidden;
                lbl.fOB = false;
                lbl.fProc = fProc;
                lbl.fPublished = false;
                lbl.fWorkbookParam = false;
                lbl.itab = (ushort)sheet;
                lbl.Name = name;
                lbl.rgce = formula;
                list.Add(lbl);
            }
            i++;
        }
        return list;
    }

    private List<Lbl> BuildPrintTitleNames()
    {
        return this.BuildPrintTitleNames((ArrayList)null);
    }

    /// <summary>
    /// One built-in Lbl is produced for each sheet that has title rows or columns, and sheets
    /// without titles are skipped. sheetOrder is read only when the source reports the SpreadWeb
    /// product. In that case the sheet's position in sheetOrder is what the formula references, and
    /// sheets missing from it are skipped.
    /// </summary>
    private List<Lbl> BuildPrintTitleNames(ArrayList sheetOrder)
    {
        List<Lbl> list;
        list = new List<Lbl>();
        // ExcelGetPrintTitles leaves -1 for the row or column start when the sheet has no title
        // rows or columns.
        for( short sheet = 0; sheet < this.sheetCount; sheet++ ) {
            int titleRow = -1;
            int titleRowCount = -1;
            int titleColumn = -1;
            int titleColumnCount = -1;
            byte[] formula = null;
            bool hasTitles = false;
            this.source.ExcelGetPrintTitles(sheet, ref titleRow, ref titleColumn, ref titleRowCount, ref titleColumnCount);
            short sheetIndex;
            if( ((ISupportedProduct)this.source).Product == SupportedProduct.SpreadWeb ) {
                sheetIndex = (short)sheetOrder.IndexOf(sheet);
                if( sheetIndex == -1 ) {
                    continue;
                }
            } else {
                sheetIndex = sheet;
            }
            // With both rows and columns, the formula is two 11-byte references plus three leading
            // bytes and one trailing byte: 3 + 11 + 11 + 1 = 26. The MemoryStream wraps a fixed
            // array and cannot grow, so the writes must add up to exactly that length.
            if( titleRow != -1 && titleColumn != -1 ) {
                hasTitles = true;
                formula = new byte[26];
                MemoryStream memoryStream;
                memoryStream = new MemoryStream(formula);
                BinaryWriter binaryWriter;
                binaryWriter = new BinaryWriter(memoryStream);
                binaryWriter.Write((byte)41);
                binaryWriter.Write((short)23);
                binaryWriter.Write((byte)59);
                binaryWriter.Write(sheetIndex);
                binaryWriter.Write((short)titleRow);
                // The last row is inclusive. Title row 0 with a count of 2 covers rows 0 to 1.
                binaryWriter.Write((short)(titleRow + titleRowCount - 1));
                binaryWriter.Write((short)0);
                // The row reference spans every column from 0 to 255.
                binaryWriter.Write((short)255);
                binaryWriter.Write((byte)59);
                binaryWriter.Write(sheetIndex);
                binaryWriter.Write((short)0);
                // The column reference spans every row from 0 to 65535.
                binaryWriter.Write((ushort)65535);
                binaryWriter.Write((short)titleColumn);
                binaryWriter.Write((short)(titleColumn + titleColumnCount - 1));
                binaryWriter.Write((byte)16);
            } else if( titleRow != -1 ) {
                hasTitles = true;
                // 1 + 2 for the sheet index + 4 shorts = 11 bytes, written with the same layout as
                // the first reference of the combined form.
                formula = new byte[11];
                MemoryStream memoryStream2;
                memoryStream2 = new MemoryStream(formula);
                BinaryWriter binaryWriter2;
                binaryWriter2 = new BinaryWriter(memoryStream2);
                binaryWriter2.Write((byte)59);
                binaryWriter2.Write(sheetIndex);
                binaryWriter2.Write((short)titleRow);
                binaryWriter2.Write((short)(titleRow + titleRowCount - 1));
                binaryWriter2.Write((short)0);
                binaryWriter2.Write((short)255);
            } else if( titleColumn != -1 ) {
                hasTitles = true;
                formula = new byte[11];
                MemoryStream memoryStream3;
                memoryStream3 = new MemoryStream(formula);
                BinaryWriter binaryWriter3;
                binaryWriter3 = new BinaryWriter(memoryStream3);
                binaryWriter3.Write((byte)59);
                binaryWriter3.Write(sheetIndex);
                binaryWriter3.Write((short)0);
                binaryWriter3.Write((ushort)65535);
                binaryWriter3.Write((short)titleColumn);
                binaryWriter3.Write((short)(titleColumn + titleColumnCount - 1));
            }
            if( hasTitles ) {
                Lbl lbl;
                lbl = new Lbl();
                lbl.cce = (ushort)formula.Length;
                lbl.cch = 1;
                lbl.chKey = 0;
                lbl.fBuiltin = true;
                lbl.fCalcExp = false;
                lbl.fFunc = false;
                lbl.fGrp = 0;
                lbl.fHidden = false;
                lbl.fOB = false;
                lbl.fProc = false;
                lbl.fPublished = false;
                lbl.fWorkbookParam = false;
                // The formula uses sheetIndex, but the name's scope uses the mapped sheet plus
                // one, in the same way BuildNames stores itab.
                short itab = this.MapSheetIndex(sheet);
                lbl.itab = (ushort)(itab + 1);
                lbl.Name = new XLUnicodeStringNoCch();
                lbl.Name.cch = 1;
                lbl.Name.fHighByte = 0;
                // Built-in code 7 is the same code BuildNames gives to numbered Print_Titles
                // names.
                lbl.Name.rgb = new byte[]
                {
                    7
                };
                lbl.rgce = formula;
                list.Add(lbl);
            }
        }
        return list;
    }

    /// <summary>
    /// True as soon as any inner list has an entry. A null or empty outer list gives false, and
    /// every element must be an ArrayList.
    /// </summary>
    private static bool HasExternNames(ArrayList lists)
    {
        if( lists == null ) {
            return false;
        }
        if( lists.Count <= 0 ) {
            return false;
        }
        for( int k = 0; k < lists.Count; k++ ) {
            if( ((ArrayList)lists[k]).Count > 0 ) {
                return true;
            }
        }
        return false;
    }

    /// <summary>The SST record with its CONTINUE records, then EXTSST (MS-XLS 2.4.107); the SST begins at sstPosition of the stream.</summary>
    internal bool WriteSst(ref MemoryStream stream, long sstPosition)
    {
        // An empty or null string table writes nothing and leaves the caller's stream untouched.
        // The method returns true in every case.
        if( stringTable != null && stringTable.Count > 0 ) {
            BiffRecordHeader header;
            header = new BiffRecordHeader();
            ArrayList records;
            records = new ArrayList();
            int maxRecordLength;
            // Each record body is capped at 8224 bytes. The SST body starts at 8 because it begins
            // with two int counts, written next.
            maxRecordLength = 8224;
            int recordLength;
            // Each stringTable entry holds a complete string record: a 2-byte character count,
            // then an option byte whose low bit marks two-byte characters, then the character
            // data. The header parse below depends on this layout.
            recordLength = 8;
            byte[] text;
            text = null;
            bool highByte;
            highByte = false;
            int textLength;
            textLength = 0;
            int count;
            count = this.stringTable.Count;
            MemoryStream recordStream;
            recordStream = new MemoryStream();
            header.Type = BiffRec.SST;
            BiffMemoryWriter.Write(count, recordStream);
            BiffMemoryWriter.Write(count, recordStream);
            bool firstChunk;
            firstChunk = true;
            // One EXTSST entry is written per bucket of strings, with at least 8 strings per
            // bucket. For example, 2000 strings give (2000+127)/128 = 16 per bucket, and 100
            // strings give 8.
            int bucketSize = Math.Max(8, (count + 127) / 128);
            List<int> bucketOffsets = new List<int>();
            List<int> bucketRecordOffsets = new List<int>();
            // Bytes of all finished records, each counted with its 4-byte header, so written + 4 +
            // recordLength is the current offset from the start of the SST record.
            int written = 0;
            for( int i = 0; i < count; i++ ) {
                text = (byte[])this.stringTable[i];
                int position = 0;
                highByte = false;
                textLength = text.Length;
                while( position < textLength ) {
                    // The string does not fit in the current record, so as much as fits is written
                    // and a CONTINUE record is opened for the rest.
                    if( recordLength + textLength - position > maxRecordLength ) {
                        bool writeFlags = true;
                        int space = maxRecordLength - recordLength;
                        int chunk = textLength;
                        // With 3 bytes or fewer left, nothing is written here. The record is
                        // closed and the whole string, header included, starts the next CONTINUE.
                        if( space > 3 ) {
                            MemoryStream textStream;
                            textStream = new MemoryStream(text);
                            BinaryReader binaryReader;
                            binaryReader = new BinaryReader(textStream);
                            binaryReader.ReadInt16();
                            byte options = binaryReader.ReadByte();
                            highByte = (options & 1) == 1;
                            binaryReader.Close();
                            writeFlags = true;
                            chunk = Math.Min(textLength - position, space);
                            // Two-byte characters must not be split across records. On the first
                            // chunk the 3 header bytes are not character data, so they are left
                            // out of the parity test. For example, 8 bytes of space on a first
                            // chunk leave 5 character bytes, so the chunk drops to 7.
                            if( highByte && ((firstChunk && (chunk - 3) % 2 == 1) || (!firstChunk && chunk % 2 == 1)) ) {
                                chunk--;
                            }
                            // The bucket entry is recorded only at the start of a string whose
                            // index begins a bucket. It holds the absolute offset and the offset
                            // inside the current record, both counting the 4-byte header.
                            if( position == 0 && i % bucketSize == 0 ) {
                                bucketOffsets.Add(written + 4 + recordLength);
                                bucketRecordOffsets.Add(4 + recordLength);
                            }
                            BiffMemoryWriter.Write(text, recordStream, position, chunk);
                            position += chunk;
                            recordLength += chunk;
                        } else {
                            writeFlags = false;
                        }
                        header.Length = (short)recordLength;
                        records.Add(header);
                        records.Add(recordStream.ToArray());
                        written += 4 + recordLength;
                        recordStream.Close();
                        recordStream = new MemoryStream();
                        header = new BiffRecordHeader();
                        header.Type = BiffRec.CONTINUE;
                        // A CONTINUE that carries the rest of a split string starts with a
                        // repeated option byte giving the character width, which counts toward its
                        // length.
                        if( writeFlags ) {
                            recordLength = 1;
                            BiffMemoryWriter.Write((byte)(highByte ? 1 : 0), recordStream);
                        } else {
                            recordLength = 0;
                        }
                    } else {
                        if( position == 0 && i % bucketSize == 0 ) {
                            bucketOffsets.Add(written + 4 + recordLength);
                            bucketRecordOffsets.Add(4 + recordLength);
                        }
                        int remaining;
                        remaining = textLength - position;
                        BiffMemoryWriter.Write(text, recordStream, position, remaining);
                        position += remaining;
                        recordLength += remaining;
                    }
                    // After any bytes are written, later chunks of the same string no longer
                    // include the 3-byte header in the parity test.
                    firstChunk = position == 0;
                }
                firstChunk = true;
            }
            header.Length = (short)recordLength;
            recordLength = 0;
            records.Add(header);
            records.Add(recordStream.ToArray());
            recordStream.Close();
            // The caller's stream reference is replaced with a fresh stream that holds the SST,
            // its CONTINUE records and the EXTSST.
            stream = new MemoryStream();
            foreach( object o in records ) {
                if( o is BiffRecordHeader ) {
                    BiffMemoryWriter.Write((BiffRecordHeader)o, stream);
                } else if( o is byte[] ) {
                    BiffMemoryWriter.Write((byte[])o, stream);
                }
            }
            header = new BiffRecordHeader();
            header.Type = BiffRec.EXTSST;
            // EXTSST is the bucket size followed by 8 bytes per bucket: an absolute stream
            // position as an int, the offset inside its record as a short, and a zero short.
            // sstPosition must be where the SST will sit in the final stream for those positions
            // to be correct.
            header.Length = (short)(2 + 8 * bucketOffsets.Count);
            BiffMemoryWriter.Write(header, stream);
            BiffMemoryWriter.Write((short)bucketSize, stream);
            for( int i = 0; i < bucketOffsets.Count; i++ ) {
                BiffMemoryWriter.Write((int)(sstPosition + bucketOffsets[i]), stream);
                BiffMemoryWriter.Write((short)bucketRecordOffsets[i], stream);
                BiffMemoryWriter.Write((short)0, stream);
            }
        }
        return true;
    }

    /// <summary>
    /// rows being non-null selects row mode. Otherwise columns receives one AxisInfo per index the
    /// source reports. The method returns true in every case.
    /// </summary>
    internal bool ReadAxisInfo(short sheet, ArrayList rows, ArrayList columns)
    {
        ArrayList indexes;
        indexes = new ArrayList();
        ArrayList sizes;
        sizes = new ArrayList();
        ArrayList hiddenStates;
        hiddenStates = new ArrayList();
        ArrayList styleIndexes;
        styleIndexes = new ArrayList();
        ArrayList styleFormatted;
        styleFormatted = new ArrayList();
        ArrayList outlineLevels;
        outlineLevels = new ArrayList();
        ArrayList collapsedStates;
        collapsedStates = new ArrayList();
        ArrayList zeroHeights;
        zeroHeights = new ArrayList();
        BiffWriter.AxisInfo axisInfo;
        axisInfo = null;
        bool isRows;
        isRows = ((rows != null) ? true : false);
        int count;
        count = 0;
        int lastIndex;
        lastIndex = 0;
        this.source.ExcelGetAxisInfo(sheet, indexes, sizes, hiddenStates, styleIndexes, styleFormatted, outlineLevels, zeroHeights, collapsedStates, isRows, ref lastIndex);
        // Both overloads receive the same lists and lastIndex, and count is read only after both
        // have returned.
        this.source.ExcelGetAxisInfo(sheet, indexes, sizes, hiddenStates, styleIndexes, styleFormatted, isRows, ref lastIndex);
        count = indexes.Count;
        for( int i = 0; i < count; i++ ) {
            axisInfo = new BiffWriter.AxisInfo();
            if( isRows ) {
                axisInfo.Index = Convert.ToUInt16(indexes[i]);
                // Every row spans columns up to one past the last index the source reports.
                axisInfo.EndColumn = (ushort)(lastIndex + 1);
                axisInfo.Size = (ushort)((int)sizes[i] / 1);
            } else {
                if( sizes[i] != null ) {
                    axisInfo.Size = (ushort)((int)sizes[i]);
                }
                // A column without an index takes the next index after the previous entry (index 0
                // when it is the only entry) and runs to column 256. For example, indexes [3,
                // null] give the second entry Index 4 and EndColumn 256. A column with an index
                // covers only that single column.
                if( indexes[i] == null ) {
                    if( count > 1 ) {
                        axisInfo.Index = Convert.ToUInt16(Convert.ToUInt16(indexes[i - 1]) + 1);
                    } else {
                        axisInfo.Index = 0;
                    }
                    axisInfo.EndColumn = 256;
                } else {
                    axisInfo.Index = (axisInfo.EndColumn = Convert.ToUInt16(indexes[i]));
                }
            }
            if( hiddenStates[i] != null ) {
                axisInfo.Hidden = (bool)hiddenStates[i];
            }
            // styleIndexes must hold a boxed short at every position up to count.
            axisInfo.StyleIndex = (short)styleIndexes[i];
            if( isRows && i < styleFormatted.Count ) {
                axisInfo.StyleFormatted = (bool)styleFormatted[i];
            }
            // Collapsed state, outline level and zero height are optional. Each is read only when
            // its list is long enough, and a failed cast leaves the remaining ones at their
            // defaults.
            try {
                if( i < collapsedStates.Count ) {
                    axisInfo.Collapsed = (bool)collapsedStates[i];
                }
                if( i < outlineLevels.Count ) {
                    axisInfo.OutlineLevel = (byte)outlineLevels[i];
                }
                if( i < zeroHeights.Count ) {
                    axisInfo.ZeroHeight = (bool)zeroHeights[i];
                }
            } catch {
            }
            if( isRows ) {
                rows.Add(axisInfo);
            } else {
                columns.Add(axisInfo);
            }
        }
        indexes.Clear();
        sizes.Clear();
        hiddenStates.Clear();
        return true;
    }
}
