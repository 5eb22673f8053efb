/*
 * Turns one sheet's cells, rows, columns and selections into BIFF8 records in a memory stream.
 * WriteCells pulls parallel cell lists from the source and merges and gap-fills the column list
 * into COLINFO records. It then matches every cell to a row and writes DIMENSIONS, one ROW record
 * per row and one cell record per cell, so the row set is settled before any cell record is
 * written. WriteSelections emits one SELECTION record per pane the source reports.
 * MergeDuplicateRanges and ExpandRanges reshape bound arrays holding two ints per entry, together
 * with four list arrays kept at matching positions.
 */
using System;
using System.Globalization;
using FarPoint.Excel;

internal partial class BiffWriter {
        /// <summary>
        /// Returns true on every path that does not throw. The cell-to-row matching walks rows with
        /// a forward cursor and inserts before the first larger Index, so rows stay ordered only if
        /// they arrive sorted by Index. Columns are merged, gap-filled and style-shifted in place.
        /// On return the caller's rows and columns lists are empty.
        /// </summary>
        internal bool WriteCells(short sheetIndex, System.IO.MemoryStream stream, System.Collections.ArrayList rows, System.Collections.ArrayList columns, ExcelSaveFlags flags) {
            System.Collections.ArrayList cells = new System.Collections.ArrayList();
            System.Collections.ArrayList values = new System.Collections.ArrayList();
            System.Collections.ArrayList formulas = new System.Collections.ArrayList();
            System.Collections.ArrayList styles = new System.Collections.ArrayList();
            BiffRecordHeader header = new BiffRecordHeader();
            int cellCount = 0;
            short options = 0;
            AxisInfo row = null;
            AxisInfo column = null;
            int rowCount = rows.Count;
            short columnCount = (short) columns.Count;
            short groupStart = 0;
            AxisInfo group = null;
            AxisInfo defaultColumn = null;
            short errorCode = 0;
            int maxCol = 0;

            // isSpreadWin later decides whether a cell's value, style and formula come from a
            // TriCoordCellData entry or from the parallel lists, and it also changes the option
            // bits of hidden rows.
            bool isSpreadWin = this.source is ISupportedProduct && ((ISupportedProduct)this.source).Product == SupportedProduct.SpreadWin;
            if (isSpreadWin)
            {
                source.ExcelGetCellInfo(sheetIndex, cells, values, formulas, styles); // the COM adapter (SpreadWin too) fills the lists, not TriCoordCellData
            }
            else 
            {
                source.ExcelGetCellInfo(sheetIndex, cells, values, formulas, styles);
            }
            cellCount = cells.Count;
            // Finds the highest column used by any cell; cells in columns 0, 3 and 7 give maxCol
            // 7.
            for (int i = 0; i < cells.Count; i++) {
                TriCoord coord = (TriCoord) cells[i];
                if (coord.Col > maxCol) 
				{
                    maxCol = coord.Col;
                }
            }
			
            // Widens every incoming row so that its EndColumn, which is one past its last column,
            // reaches at least maxCol + 1. With maxCol 7, a row ending at 4 becomes 8. Rows
            // created later for cells start narrower and are widened cell by cell.
            for (int i = 0; i < rows.Count; i++) {
                AxisInfo rowInfo = (AxisInfo) rows[i];
                if (rowInfo.EndColumn < maxCol + 1) 
				{
                    rowInfo.EndColumn = (ushort) (maxCol + 1);
                }
            }
            // Data-only mode skips column layout and COLINFO records entirely; rows still get
            // their style reset below.
            if (!this.dataOnly) {
                // A default column at the front is taken out of the list and kept as the template
                // for column ranges that no explicit entry covers.
                if (columnCount > 0 && ((AxisInfo) columns[0]).IsDefault) {
                    defaultColumn = (AxisInfo) columns[0];
                    columns.RemoveAt(0);
                    columnCount--;
                }
                // Merges runs of neighbouring columns. groupStart points at the entry being
                // extended. Column i joins it when it starts right after the group's EndColumn and
                // matches it in Hidden, StyleIndex, Size, OutlineLevel and ZeroHeight; Collapsed
                // is not compared. Merged or default entries are removed and i steps back, so the
                // entry that shifted into slot i is checked next. Example: 2..2 and 3..3 with
                // equal settings become one 2..3 entry.
                for (int i = 1; i < columnCount; i++) {
                    group = (AxisInfo) columns[groupStart];
                    column = (AxisInfo) columns[i];
                    // A default column found in the middle of the list is also pulled out; if
                    // there are several, the last one seen becomes the template.
                    if (column.IsDefault) {
                        defaultColumn = (AxisInfo) columns[i];
                        columns.RemoveAt(i);
                        columnCount--;
                        i--;
                    } else if (group.EndColumn + 1 == column.Index && group.Hidden == column.Hidden && group.StyleIndex == column.StyleIndex && group.Size == column.Size && group.OutlineLevel == column.OutlineLevel && group.ZeroHeight == column.ZeroHeight) {
                        // For columns EndColumn is inclusive, unlike the one-past EndColumn of
                        // rows.
                        group.EndColumn = column.EndColumn;
                        // When a merged run reaches column 255, its EndColumn is raised to 256 and
                        // every later entry is dropped, so nothing past this run gets a COLINFO
                        // record.
                        if (group.EndColumn == 255) {
                            group.EndColumn++;
                            columns.RemoveRange(i, columns.Count - i);
                            columnCount = (short) columns.Count;
                            break;
                        } else {
                            columns.RemoveAt(i);
                            i--;
                            columnCount--;
                        }
                    } else {
                        // A column that cannot join the group starts a new group.
                        groupStart = (short) i;
                    }
                }
                // Fills every gap between explicit column ranges, and the tail after the last one,
                // with entries that copy the default column's Hidden, Size, StyleIndex,
                // OutlineLevel and Collapsed.
                if (defaultColumn != null) {
                    int nextCol = 0;
                    for (int i = 0; i < columnCount; i++) {
                        AxisInfo current = (AxisInfo) columns[i];
                        // nextCol is the first column after the previous range. Inserting at i
                        // pushes current to i + 1, and the next pass revisits it without inserting
                        // again. Example: entries 2..3 and 6..6 gain the gaps 0..1 and 4..5, and
                        // nextCol ends at 7.
                        if (current.Index > nextCol) {
                            AxisInfo gapColumn = new AxisInfo();
                            gapColumn.Index = (ushort) nextCol;
                            gapColumn.EndColumn = (ushort) (current.Index - 1);
                            gapColumn.Hidden = defaultColumn.Hidden;
                            gapColumn.Size = defaultColumn.Size;
                            gapColumn.StyleIndex = defaultColumn.StyleIndex;
                            gapColumn.OutlineLevel = defaultColumn.OutlineLevel;
                            gapColumn.Collapsed = defaultColumn.Collapsed;
                            columns.Insert(i, (System.Object) gapColumn);
                            columnCount++;
                        }
                        nextCol = current.EndColumn + 1;
                    }
                    // The tail range runs from nextCol to 256 unless nextCol is exactly 255; in
                    // the example above it is 7..256.
                    if (nextCol != 255) {
                        AxisInfo tailColumn = new AxisInfo();
                        tailColumn.Index = (ushort) nextCol;
                        tailColumn.EndColumn = 256;
                        tailColumn.Hidden = defaultColumn.Hidden;
                        tailColumn.Size = defaultColumn.Size;
                        tailColumn.StyleIndex = defaultColumn.StyleIndex;
                        tailColumn.OutlineLevel = defaultColumn.OutlineLevel;
                        tailColumn.Collapsed = defaultColumn.Collapsed;
                        columns.Add((System.Object) tailColumn);
                        columnCount++;
                    }
                }
                // Shifts column styles into the output numbering: -1 becomes 15 and any other
                // index is raised by 21, so style 0 is written as 21. Rows and cells use the same
                // mapping below.
                for (int i = 0; i < columnCount; i++) {
                    if (((AxisInfo) columns[i]).StyleIndex == -1) {
                        ((AxisInfo) columns[i]).StyleIndex = 15;
                    } else {
                        ((AxisInfo) columns[i]).StyleIndex += 21;
                    }
                }
                // Writes one 12-byte COLINFO body per column: first column, EndColumn, width,
                // style, options and a trailing constant 2.
                for (int i = 0; i < columnCount; i++) {
                    column = (AxisInfo) columns[i];
                    // Bit 1 of options is set for a hidden or zero-height column.
                    if ((!column.Hidden && !column.ZeroHeight)) {
                        options = 0;
                    } else {
                        options = 1;
                    }
                    // The width in whole characters is compared with defaultColumnWidth, and any
                    // difference sets bit 2. Example: Size 72 with charWidth 8 gives 9 characters.
                    short widthInChars = (short) (column.Size / this.charWidth);
                    if (widthInChars != this.defaultColumnWidth) {
                        options = (short) (options | 2);
                    }
                    // OutlineLevel goes into the high byte and Collapsed adds 16 << 8, which is
                    // 4096. A hidden, collapsed column at level 2 with the default width gets 1 |
                    // 512 | 4096 = 4609.
                    options = (short) (options | ((ushort) (column.OutlineLevel << 8)));
                    options = (short) (options | ((ushort) ((column.Collapsed ? 16 : 0) << 8)));
                    header.Type = BiffRec.COLINFO;
                    header.Length = 12;
                    BiffMemoryWriter.Write(header, stream);
                    BiffMemoryWriter.Write(column.Index, stream);
                    BiffMemoryWriter.Write(column.EndColumn, stream);
                    // The stored width is in 1/256 of a character: Size 72 with charWidth 8 gives
                    // 72 * 256 / 8 = 2304.
                    BiffMemoryWriter.Write((ushort) (column.Size * 256 / this.charWidth), stream);
                    BiffMemoryWriter.Write(column.StyleIndex, stream);
                    BiffMemoryWriter.Write(options, stream);
                    BiffMemoryWriter.Write((short) 2, stream);
                }
            }
            // Maps row styles the same way as columns. In data-only mode every incoming row is
            // reset to style 15 and unhidden, which sends these rows to the plain data-only branch
            // of the ROW writer.
            for (int i = 0; i < rowCount; i++) {
                row = (AxisInfo) rows[i];
                if (!this.dataOnly) {
                    if (row.StyleIndex == -1) {
                        row.StyleIndex = 15;
                    } else {
                        row.StyleIndex += 21;
                    }
                } else {
                    row.StyleIndex = 15;
                    row.Hidden = false;
                }
            }
            // rowIndex is a cursor kept across cells, so cells sorted by row match rows in one
            // forward pass. A cell above the cursor's row restarts the scan from 0.
            int rowIndex = 0;
            for (int i = 0; i < cellCount; i++) {
                TriCoord cell = (TriCoord) cells[i];
                bool found = true;
                int insertAt = -1;
                // Cells with a negative row or column are ignored here, and they are not written
                // below either.
                if (cell.Col >= 0 && cell.Row >= 0) {
                    // rowCount is read again because earlier cells may have added rows.
                    rowCount = rows.Count;
                    // With no rows at all, the first cell creates one, and later cells match
                    // against it.
                    if (rowCount == 0) {
                        found = false;
                    } else if (cell.Row != ((AxisInfo) rows[rowIndex]).Index) {
                        if (cell.Row < ((AxisInfo) rows[rowIndex]).Index) {
                            rowIndex = 0;
                        }
                        // Moves to the first row whose Index is not below the cell's row. Running
                        // off the end means the new row is appended; stopping on a larger Index
                        // means it is inserted before that row. Example: with rows 2 and 5, a cell
                        // in row 4 inserts a new row at position 1.
                        while (rowIndex < rowCount && cell.Row > ((AxisInfo) rows[rowIndex]).Index) {
                            rowIndex++;
                        }
                        if (rowIndex == rowCount) {
                            found = false;
                        } else if (cell.Row < ((AxisInfo) rows[rowIndex]).Index) {
                            found = false;
                            insertAt = rowIndex;
                        }
                    }
                    // A matching row is widened to cover the cell: FirstColumn drops to the cell's
                    // column, or else EndColumn rises to one past it. Only one side changes per
                    // cell.
                    if (found) {
                        if ((((AxisInfo) rows[rowIndex]).FirstColumn > cell.Col)) {
                            ((AxisInfo) rows[rowIndex]).FirstColumn = (ushort) (cell.Col);
                        } else if (((AxisInfo) rows[rowIndex]).EndColumn < cell.Col + 1) {
                            ((AxisInfo) rows[rowIndex]).EndColumn = (ushort) (cell.Col + 1);
                        }
                    } else {
                        // A missing row gets a one-column span and the default height.
                        // AddedForCell keeps bit 128 out of its ROW options, and StyleFormatted
                        // adds 256. Its StyleIndex did not go through the style mapping above.
                        row = new AxisInfo();
                        row.Index = (ushort) (cell.Row);
                        row.FirstColumn = (ushort) (cell.Col);
                        row.EndColumn = (ushort) (cell.Col + 1);
                        row.Size = (ushort) this.defaultRowHeight;
                        row.AddedForCell = true;
                        row.StyleFormatted = true;
                        if (insertAt == -1) {
                            rows.Add((System.Object) row);
                        } else {
                            rows.Insert(insertAt, (System.Object) row);
                        }
                    }
                }
            }
            // DIMENSIONS is written before the ROW records. lastRow is one past the last row's
            // Index, which is the highest Index only because rows stay sorted; with no rows it is
            // 0. WriteSizedRecord receives the sheet index and this value.
            header.Type = BiffRec.DIMENSIONS;
            header.Length = 14;
            int lastRow = 0;
            if (rows.Count > 0) {
                lastRow = ((AxisInfo) rows[rows.Count - 1]).Index + 1;
            }
            this.WriteSizedRecord(header, (System.Object) stream, (System.Object) sheetIndex, (System.Object) lastRow);
            rowCount = rows.Count;
            // Writes one 16-byte ROW body per row: Index, FirstColumn, EndColumn, height, two zero
            // words, options and style. options is written only at the end, so bits added after
            // the earlier fields still land in it.
            for (int i = 0; i < rowCount; i++) {
                row = (AxisInfo) rows[i];
                header.Type = BiffRec.ROW;
                header.Length = 16;
                BiffMemoryWriter.Write(header, stream);
                // For hidden rows the base is 0 with AutoRowHeight and 64 without. Outside
                // SpreadWin, 288 (256 | 32) is added. Outside data-only mode the outline level
                // goes into the low bits, Collapsed adds 16, hidden adds 32, and 256 is added.
                // Example: not SpreadWin, no AutoRowHeight and level 1 give 64 | 288 | 1 | 32 |
                // 256 = 353.
                if (row.Hidden) {
                    if (!this.dataOnly || isSpreadWin) {
                        if ((flags & ExcelSaveFlags.AutoRowHeight) == ExcelSaveFlags.AutoRowHeight) {
                            options = 0;
                        } else {
                            options = 64;
                        }
                    } 
                    if (!isSpreadWin) {
                        options = (short) (options | 288);
                    }
                    if (!this.dataOnly) {
                        options = (short) (options | row.OutlineLevel);
                        options = (short) (options | (row.Collapsed ? 16 : 0));
                        options = (short) (options | ((row.ZeroHeight || row.Hidden) ? 32 : 0));
                        options = (short) (options | 256);
                    }

                    BiffMemoryWriter.Write(row.Index, stream);
                    BiffMemoryWriter.Write(row.FirstColumn, stream);
                    BiffMemoryWriter.Write(row.EndColumn, stream);
                    BiffMemoryWriter.Write(row.Size, stream);
                    BiffMemoryWriter.Write((ushort) 0, stream);
                    BiffMemoryWriter.Write((ushort) 0, stream);
                    // Bit 128 is set for a row whose style is not 15, unless the row was added for
                    // a cell.
                    if (row.StyleIndex != 15 && !row.AddedForCell) {
                        options = (short) (options | 128);
                    }
                    if (row.StyleFormatted) {
                        options = (short) (options | 256);
                    }
                } else if (!this.dataOnly) {
                    if ((flags & ExcelSaveFlags.AutoRowHeight) == ExcelSaveFlags.AutoRowHeight) {
                        options = 0;
                    } else {
                        options = 64;
                    }
                    options = (short) (options | row.OutlineLevel);
                    options = (short) (options | (row.Collapsed ? 16 : 0));
                    options = (short) (options | (row.ZeroHeight ? 32 : 0));
                    options = (short) (options | 256);
                    BiffMemoryWriter.Write(row.Index, stream);
                    BiffMemoryWriter.Write(row.FirstColumn, stream);
                    BiffMemoryWriter.Write(row.EndColumn, stream);
                    BiffMemoryWriter.Write(row.Size, stream);
                    BiffMemoryWriter.Write((ushort) 0, stream);
                    BiffMemoryWriter.Write((ushort) 0, stream);
                    if (row.StyleIndex != 15 && !row.AddedForCell) {
                        options = (short) (options | 128);
                    }
                    if (row.StyleFormatted) {
                        options = (short) (options | 256);
                    }
                } else {
                    // Visible rows in data-only mode are written with the default height, options
                    // 0 and style 15, whatever size the row holds.
                    BiffMemoryWriter.Write(row.Index, stream);
                    BiffMemoryWriter.Write(row.FirstColumn, stream);
                    BiffMemoryWriter.Write(row.EndColumn, stream);
                    BiffMemoryWriter.Write(this.defaultRowHeight, stream);
                    BiffMemoryWriter.Write((ushort) 0, stream);
                    BiffMemoryWriter.Write((ushort) 0, stream);
                    options = 0;
                    row.StyleIndex = 15;
                }
                BiffMemoryWriter.Write(options, stream);
                BiffMemoryWriter.Write(row.StyleIndex, stream);
            }
            // Formula records are written only when NoFormulas is absent; otherwise cells with
            // formulas fall through to their plain value record.
            bool writeFormulas = !((flags & ExcelSaveFlags.NoFormulas) == ExcelSaveFlags.NoFormulas);
            for (int i = 0; i < cellCount; i++) {
                if (((TriCoord) cells[i]).Row >= 0 && ((TriCoord) cells[i]).Col >= 0) {
                    // For SpreadWin, a TriCoordCellData entry supplies the value, style and
                    // formula itself. Otherwise they come from the lists at the same index i, so
                    // all the lists must stay aligned. A null style entry counts as -1, which maps
                    // to 15.
                    TriCoordCellData cellData = cells[i] as TriCoordCellData;
                    bool useCellData = isSpreadWin && cellData != null;
                    System.Object value = useCellData ? cellData.Value : values[i];
                    short style = useCellData ? cellData.StyleIndex : styles[i] != null ? (short) styles[i] : (short) -1;
                    System.Object formula = useCellData ? cellData.Formula : formulas[i];
                    if (style == -1) {
                        style = 15;
                    } else {
                        style += 21;
                    }
                    try {
                        // For a formula cell, ExcelGetCellFormula gets the sheet, row, column and
                        // formula object. It returns a list whose first element holds the token
                        // bytes and whose optional second element holds more bytes written after
                        // them.
                        if (writeFormulas && formula != null) {
                            bool needsString = false;
                            System.Collections.ArrayList parsed = (System.Collections.ArrayList) source.ExcelGetCellFormula(sheetIndex, ((TriCoord) cells[i]).Row, ((TriCoord) cells[i]).Col, formula);
                            header.Type = BiffRec.FORMULA2;
                            // The 22 fixed bytes are row, column and style (2 bytes each), the
                            // 8-byte cached result, 2 option bytes, 4 zero bytes and the 2-byte
                            // token length. For example, 11 token bytes and no extra array give a
                            // length of 33.
                            header.Length = (short) (22 + ((byte[]) parsed[0]).Length);
                            if (parsed.Count > 1) {
                                header.Length += (short) ((byte[]) parsed[1]).Length;
                            }
                            BiffMemoryWriter.Write(header, stream);
                            BiffMemoryWriter.Write((ushort) ((TriCoord) cells[i]).Row, stream);
                            BiffMemoryWriter.Write((ushort) ((TriCoord) cells[i]).Col, stream);
                            // Data-only mode writes style 15 for formulas, while the plain cell
                            // records below write the mapped style in every mode.
                            if (!this.dataOnly) {
                                BiffMemoryWriter.Write((ushort) style, stream);
                            } else {
                                BiffMemoryWriter.Write((ushort) 15, stream);
                            }
                            // The 8-byte cached result holds a double for numbers, dates and
                            // times. Other kinds use a type byte, a value byte in the third
                            // position and 65535 in the last two bytes: 1 for a boolean, 0 for a
                            // non-empty string, 3 for an empty string and 2 for an error with its
                            // code.
                            if (value != null) {
                                if (value is System.Boolean) {
                                    BiffMemoryWriter.Write((byte) 1, stream);
                                    BiffMemoryWriter.Write((byte) 0, stream);
                                    BiffMemoryWriter.Write((byte) ((bool) value ? 1 : 0), stream);
                                    BiffMemoryWriter.Write((byte) 0, stream);
                                    BiffMemoryWriter.Write((byte) 0, stream);
                                    BiffMemoryWriter.Write((byte) 0, stream);
                                    BiffMemoryWriter.Write((ushort) 65535, stream);
                                } else if (value is System.String) {
                                    if (((string) value).Length > 0) {
                                        // A non-empty string leaves its text for a STRING record
                                        // written after the formula.
                                        needsString = true;
                                        BiffMemoryWriter.Write((byte) 0, stream);
                                        BiffMemoryWriter.Write((byte) 0, stream);
                                        BiffMemoryWriter.Write((byte) 0, stream);
                                        BiffMemoryWriter.Write((byte) 0, stream);
                                        BiffMemoryWriter.Write((byte) 0, stream);
                                        BiffMemoryWriter.Write((byte) 0, stream);
                                        BiffMemoryWriter.Write((ushort) 65535, stream);
                                    } else {
                                        BiffMemoryWriter.Write((byte) 3, stream);
                                        BiffMemoryWriter.Write((byte) 0, stream);
                                        BiffMemoryWriter.Write((byte) 0, stream);
                                        BiffMemoryWriter.Write((byte) 0, stream);
                                        BiffMemoryWriter.Write((byte) 0, stream);
                                        BiffMemoryWriter.Write((byte) 0, stream);
                                        BiffMemoryWriter.Write((ushort) 65535, stream);
                                    }
                                } else if (source.ExcelIsCalcError(value, ref errorCode)) {
                                    if (errorCode != 255) {
                                        BiffMemoryWriter.Write((byte) 2, stream);
                                        BiffMemoryWriter.Write((byte) 0, stream);
                                        BiffMemoryWriter.Write((byte) errorCode, stream);
                                        BiffMemoryWriter.Write((byte) 0, stream);
                                        BiffMemoryWriter.Write((byte) 0, stream);
                                        BiffMemoryWriter.Write((byte) 0, stream);
                                        BiffMemoryWriter.Write((ushort) 65535, stream);
                                    } else {
                                        needsString = true;
                                        BiffMemoryWriter.Write((byte) 0, stream);
                                        BiffMemoryWriter.Write((byte) 0, stream);
                                        BiffMemoryWriter.Write((byte) 0, stream);
                                        BiffMemoryWriter.Write((byte) 0, stream);
                                        BiffMemoryWriter.Write((byte) 0, stream);
                                        BiffMemoryWriter.Write((byte) 0, stream);
                                        BiffMemoryWriter.Write((ushort) 65535, stream);
                                    }
                                } else if (value is System.DateTime) {
                                    System.DateTime date = (System.DateTime) value;
                                    double oaDate = 0;
                                    try {
                                        oaDate = date.ToOADate();
                                    } catch {
                                    }
                                    BiffMemoryWriter.Write(oaDate, stream);
                                } else if (value is TimeSpan) {
                                    System.DateTime baseDate = new System.DateTime(1899, 12, 30);
                                    System.TimeSpan span = (System.TimeSpan) value;
                                    double spanValue = 0;
                                    if (span.Ticks >= 0) {
                                        baseDate = baseDate.Add((System.TimeSpan) value);
                                        spanValue = baseDate.ToOADate();
                                    }
                                    BiffMemoryWriter.Write(spanValue, stream);
                                } else {
                                    // Doubles are written as they are. Anything else is converted
                                    // with the invariant culture, and a failed conversion becomes
                                    // an ExcelException.
                                    double number = 0;
                                    if (value is System.Double) {
                                        number = (double) value;
                                    } else {
                                        try {
                                            number = System.Convert.ToDouble(value, (System.IFormatProvider) System.Globalization.CultureInfo.InvariantCulture);
                                        }
                                        catch (System.Exception ex) {
                                            throw new ExcelException("BiffWriter.ProcessCells", ex);
                                        }
                                    }
                                    BiffMemoryWriter.Write(number, stream);
                                }
                            } else {
                                // A null value is also flagged for a STRING record.
                                needsString = true;
                                BiffMemoryWriter.Write((byte) 0, stream);
                                BiffMemoryWriter.Write((byte) 0, stream);
                                BiffMemoryWriter.Write((byte) 0, stream);
                                BiffMemoryWriter.Write((byte) 0, stream);
                                BiffMemoryWriter.Write((byte) 0, stream);
                                BiffMemoryWriter.Write((byte) 0, stream);
                                BiffMemoryWriter.Write((ushort) 65535, stream);
                            }
                            // An option word of 0 and four zero bytes follow the result, then the
                            // token length, the token bytes and any non-empty extra bytes.
                            options = 0;
                            BiffMemoryWriter.Write(options, stream);
                            BiffMemoryWriter.Write(0u, stream);
                            BiffMemoryWriter.Write((ushort) ((byte[]) parsed[0]).Length, stream);
                            BiffMemoryWriter.Write((byte[]) parsed[0], stream);
                            if (parsed.Count > 1 && ((byte[]) parsed[1]).Length > 0) {
                                BiffMemoryWriter.Write((byte[]) parsed[1], stream);
                            }
                            // The STRING record is built in its own stream first, so its length is
                            // known before its header is written. It directly follows the formula
                            // record.
                            if (needsString) {
                                System.IO.MemoryStream stringStream = new System.IO.MemoryStream();
                                bool richText = false;
                                header.Type = BiffRec.STRING;
                                this.WriteString((string) value, false, richText, false, false, stringStream, (short) 2);
                                header.Length = (short) stringStream.Length;
                                BiffMemoryWriter.Write(header, stream);
                                BiffMemoryWriter.Write(stringStream, stream);
                                stringStream.Close();
                            }
                        } else if (value == null) {
                            header.Type = BiffRec.BLANK;
                            header.Length = 6;
                            BiffMemoryWriter.Write(header, stream);
                            BiffMemoryWriter.Write((ushort) ((TriCoord) cells[i]).Row, stream);
                            BiffMemoryWriter.Write((ushort) ((TriCoord) cells[i]).Col, stream);
                            BiffMemoryWriter.Write((ushort) style, stream);
                        } else if (value is System.String) {
                            header.Type = BiffRec.LABELSST;
                            header.Length = 10;
                            BiffMemoryWriter.Write(header, stream);
                            BiffMemoryWriter.Write((ushort) ((TriCoord) cells[i]).Row, stream);
                            BiffMemoryWriter.Write((ushort) ((TriCoord) cells[i]).Col, stream);
                            BiffMemoryWriter.Write((ushort) style, stream);
                            BiffMemoryWriter.Write(this.AddSharedString((string) value), stream);
                        } else if (value is byte || value is double || value is float || value is int || value is long || value is short || value is decimal || value is System.DateTime || value is System.TimeSpan) {
                            if (value is System.DateTime) {
                                DateTime dateValue = (DateTime) value;
                                try {
                                    value = dateValue.ToOADate();
                                } catch {
                                    // A DateTime outside the OLE date range is written as its
                                    // short date text in the current culture through the
                                    // shared-string table, and continue skips the NUMBER record.
                                    value = dateValue.ToShortDateString();
                                    header.Type = BiffRec.LABELSST;
                                    header.Length = 10;
                                    BiffMemoryWriter.Write(header, stream);
                                    BiffMemoryWriter.Write((ushort) ((TriCoord) cells[i]).Row, stream);
                                    BiffMemoryWriter.Write((ushort) ((TriCoord) cells[i]).Col, stream);
                                    BiffMemoryWriter.Write((ushort) style, stream);
                                    BiffMemoryWriter.Write(this.AddSharedString((string) value), stream);
                                    continue;
                                }
                            }
                            // A non-negative TimeSpan becomes an OLE date as it does for formulas,
                            // so 6 hours gives 0.25.
                            if (value is TimeSpan) {
                                DateTime timeBase = new System.DateTime(1899, 12, 30);
                                TimeSpan timeValue = (TimeSpan) value;
                                if (timeValue.Ticks >= 0) {
                                    timeBase = timeBase.Add((System.TimeSpan) value);
                                    value = timeBase.ToOADate();
                                }
                            }
                            double numberValue = (double) Convert.ToDouble(value, CultureInfo.InvariantCulture);
                            header.Type = BiffRec.NUMBER;
                            header.Length = 14;
                            BiffMemoryWriter.Write(header, stream);
                            BiffMemoryWriter.Write((ushort) ((TriCoord) cells[i]).Row, stream);
                            BiffMemoryWriter.Write((ushort) ((TriCoord) cells[i]).Col, stream);
                            BiffMemoryWriter.Write((ushort) style, stream);
                            BiffMemoryWriter.Write((double) numberValue, stream);
                        } else if (value is bool) {
                            byte boolByte = (byte) ((bool) value ? 1 : 0);
                            header.Type = BiffRec.BOOLERR;
                            header.Length = 8;
                            BiffMemoryWriter.Write(header, stream);
                            BiffMemoryWriter.Write((ushort) ((TriCoord) cells[i]).Row, stream);
                            BiffMemoryWriter.Write((ushort) ((TriCoord) cells[i]).Col, stream);
                            BiffMemoryWriter.Write((ushort) style, stream);
                            BiffMemoryWriter.Write((byte) boolByte, stream);
                            BiffMemoryWriter.Write((byte) 0, stream);
                        } else if (source.ExcelIsCalcError(value, ref errorCode)) {
                            header.Type = BiffRec.BOOLERR;
                            header.Length = 8;
                            BiffMemoryWriter.Write(header, stream);
                            BiffMemoryWriter.Write((ushort) ((TriCoord) cells[i]).Row, stream);
                            BiffMemoryWriter.Write((ushort) ((TriCoord) cells[i]).Col, stream);
                            BiffMemoryWriter.Write((ushort) style, stream);
                            BiffMemoryWriter.Write((byte) errorCode, stream);
                            BiffMemoryWriter.Write((byte) 1, stream);
                        } else {
                            header.Type = BiffRec.BLANK;
                            header.Length = 6;
                            BiffMemoryWriter.Write(header, stream);
                            BiffMemoryWriter.Write((ushort) ((TriCoord) cells[i]).Row, stream);
                            BiffMemoryWriter.Write((ushort) ((TriCoord) cells[i]).Col, stream);
                            BiffMemoryWriter.Write((ushort) style, stream);
                        }
                    } catch (System.SystemException error) {
                        // A system exception from any cell is wrapped in an ExcelException, which
                        // ends the whole sheet.
                        throw new ExcelException("BiffWriter.ProcessCells", error);
                    }
                }
            }
            cells.Clear();
            values.Clear();
            styles.Clear();
            rows.Clear();
            columns.Clear();
            return true;
        }
        /// <summary>
        /// Writes one SELECTION record for each pane, from 3 down to 0, for which
        /// ExcelGetSelectionList returns true; panes it rejects are skipped. Returns true.
        /// </summary>
        internal bool WriteSelections(short sheetIndex, System.IO.MemoryStream stream) {
            BiffRecordHeader header = new BiffRecordHeader();
            System.Collections.ArrayList ranges = new System.Collections.ArrayList();
            System.Drawing.Point activeCell = new System.Drawing.Point(0, 0);
            byte pane = 3;
            short activeRange = 0;
            short index = 0;
            short rangeCount = 1;
            bool outOfRange = false;
            // pane is passed by ref, so the value written is whatever the source leaves in it, not
            // necessarily paneIndex.
            for (int paneIndex = 3; paneIndex >= 0; paneIndex--) {
                pane = (byte) paneIndex;
                ranges.Clear();
                if (!source.ExcelGetSelectionList(sheetIndex, ranges, ref activeCell, ref pane)) {
                    continue;
                }
                // An active cell beyond column 255 or row 65535 is written as 0,0 once the range
                // search is done. Negative coordinates are clamped to 0.
                if (activeCell.X > 255 || activeCell.Y > 65535) {
                    outOfRange = true;
                }
                activeCell.X = System.Math.Max(0, activeCell.X);
                activeCell.Y = System.Math.Max(0, activeCell.Y);
                header.Type = BiffRec.SELECTION;
                // The 9 fixed bytes are pane (1), active row (2), active column (2), active range
                // index (2) and range count (2). Each range adds 6 bytes, and an empty list counts
                // as one range, so three ranges give 27.
                header.Length = (short) (9 + 6 * System.Math.Max(1, ranges.Count));
                BiffMemoryWriter.Write(header, stream);
                BiffMemoryWriter.Write(pane, stream);
                rangeCount = (short) ranges.Count;
                // An empty list is replaced by a single 1-by-1 range at the active cell, which
                // becomes the active range.
                if (rangeCount == 0) {
                    System.Drawing.Rectangle single = new System.Drawing.Rectangle(activeCell.X, activeCell.Y, 1, 1);
                    ranges.Add((System.Object) single);
                    rangeCount = 1;
                    activeRange = 0;
                } else {
                    {
                        // Finds the first range that contains the active cell. Rectangle is a
                        // struct, so widening -1 bounds here to columns 0..255 or rows 0..65535
                        // changes only the copy; the writing loop below still sees the original -1
                        // values.
                        for (index = 0; index < rangeCount; index++) {
                            System.Drawing.Rectangle candidate = (System.Drawing.Rectangle) ranges[index];
                            if (candidate.X == -1 || candidate.Width == -1) {
                                candidate.X = 0;
                                candidate.Width = 256;
                            }
                            if (candidate.Y == -1 || candidate.Height == -1) {
                                candidate.Y = 0;
                                candidate.Height = 65536;
                            }
                            if (activeCell.X >= candidate.X && activeCell.X <= (candidate.X + candidate.Width - 1) && activeCell.Y >= candidate.Y && activeCell.Y <= (candidate.Y + candidate.Height - 1)) {
                                activeRange = index;
                                break;
                            }
                        }
                    }
                }
                if (outOfRange) {
                    activeCell.X = activeCell.Y = 0;
                }
                // The active cell is written row first (Y), then column (X).
                BiffMemoryWriter.Write((ushort) activeCell.Y, stream);
                BiffMemoryWriter.Write((ushort) activeCell.X, stream);
                BiffMemoryWriter.Write((ushort) activeRange, stream);
                BiffMemoryWriter.Write((ushort) (rangeCount), stream);
                // Each range takes 6 bytes: first and last row as words, then first and last
                // column as bytes. A range with -1 or past row 65535 covers rows 0..65535, and one
                // with -1 or past column 255 covers columns 0..255. Example: Rectangle(2, 5, 3, 4)
                // gives rows 5..8 and columns 2..4.
                for (index = 0; index < rangeCount; index++) {
                    System.Drawing.Rectangle range = (System.Drawing.Rectangle) ranges[index];
                    // A -1 in either the start or the size marks both as -1, so the checks below
                    // treat that whole axis as selected.
                    if (range.X == -1 || range.Width == -1) {
                        range.X = -1;
                        range.Width = -1;
                    }
                    if (range.Y == -1 || range.Height == -1) {
                        range.Y = -1;
                        range.Height = -1;
                    }
                    if (range.Y == -1 || range.Y > 65535) {
                        BiffMemoryWriter.Write((ushort) 0, stream);
                        BiffMemoryWriter.Write((ushort) 65535, stream);
                    } else {
                        if ((range.Y + range.Height - 1) > 65535) {
                            BiffMemoryWriter.Write((ushort) 0, stream);
                            BiffMemoryWriter.Write((ushort) 65535, stream);
                        } else {
                            BiffMemoryWriter.Write((ushort) range.Y, stream);
                            BiffMemoryWriter.Write((ushort) (range.Y + range.Height - 1), stream);
                        }
                    }
                    if (range.X == -1 || range.X > 255 || range.Width == -1 || (range.X + range.Width - 1) > 255) {
                        BiffMemoryWriter.Write((byte) 0, stream);
                        BiffMemoryWriter.Write((byte) 255, stream);
                    } else {
                        BiffMemoryWriter.Write((byte) range.X, stream);
                        BiffMemoryWriter.Write((byte) (range.X + range.Width - 1), stream);
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// rowBounds and colBounds hold two ints per entry, the start at 2 * i and the end at 2 * i
        /// + 1, and each list array holds one list per entry at i. Entries with identical row and
        /// column bounds are folded into the earliest such entry: their lists are appended to entry
        /// i's lists, and their bounds and list slots are removed. All six arrays are replaced
        /// through ref.
        /// </summary>
        private void MergeDuplicateRanges(ref int[] rowBounds, ref int[] colBounds, ref System.Collections.ArrayList[] firstLists, ref System.Collections.ArrayList[] secondLists, ref System.Collections.ArrayList[] thirdLists, ref System.Collections.ArrayList[] fourthLists) {
            System.Collections.Generic.List<int> rowList = new System.Collections.Generic.List<int>(rowBounds);
            System.Collections.Generic.List<int> colList = new System.Collections.Generic.List<int>(colBounds);
            System.Collections.Generic.List<System.Collections.ArrayList> first = new System.Collections.Generic.List<System.Collections.ArrayList>(firstLists);
            System.Collections.Generic.List<System.Collections.ArrayList> second = new System.Collections.Generic.List<System.Collections.ArrayList>(secondLists);
            System.Collections.Generic.List<System.Collections.ArrayList> third = new System.Collections.Generic.List<System.Collections.ArrayList>(thirdLists);
            System.Collections.Generic.List<System.Collections.ArrayList> fourth = new System.Collections.Generic.List<System.Collections.ArrayList>(fourthLists);
            // count follows the shrinking number of entries. Example: if entries 0 and 2 both span
            // 1..1 by 0..0, two entries remain, and entry 2's items are appended to entry 0's
            // lists.
            int count = firstLists.Length;
            for (int i = 0; i < count; i++) {
                // j runs from the end down to i + 1, so removing entry j never shifts an entry
                // that is still to be compared.
                for (int j = count - 1; j > i; j--) {
                    if (rowList[2 * i] != rowList[2 * j] || rowList[2 * i + 1] != rowList[2 * j + 1] || colList[2 * i] != colList[2 * j] || colList[2 * i + 1] != colList[2 * j + 1]) {
                        continue;
                    }
                    // At the first duplicate found once entry i's first list holds 3 or more
                    // items, merging into entry i stops, and later duplicates of it stay separate
                    // entries.
                    if (first[i].Count >= 3) {
                        break;
                    }
                    // AddRange changes the ArrayList objects taken from the input arrays, so
                    // anyone holding those lists sees the merged contents.
                    first[i].AddRange(first[j]);
                    first.RemoveAt(j);
                    second[i].AddRange(second[j]);
                    second.RemoveAt(j);
                    third[i].AddRange(third[j]);
                    third.RemoveAt(j);
                    fourth[i].AddRange(fourth[j]);
                    fourth.RemoveAt(j);
                    // The pair at 2 * j is removed with two calls, because the first call removes
                    // the start and shifts the end into its place.
                    rowList.RemoveAt(2 * j);
                    rowList.RemoveAt(2 * j);
                    colList.RemoveAt(2 * j);
                    colList.RemoveAt(2 * j);
                    count--;
                }
            }
            rowBounds = rowList.ToArray();
            colBounds = colList.ToArray();
            firstLists = first.ToArray();
            secondLists = second.ToArray();
            thirdLists = third.ToArray();
            fourthLists = fourth.ToArray();
        }
        /// <summary>
        /// Splits every multi-cell entry whose four bounds are all set into one single-cell entry
        /// per cell, each with shallow clones of the entry's four lists; rows 0..1 by columns 3..4
        /// become (0,3), (0,4), (1,3) and (1,4). Bounds use the same two-ints-per-entry layout as
        /// in MergeDuplicateRanges, and all six arrays are replaced through ref.
        /// </summary>
        private void ExpandRanges(ref int[] rowBounds, ref int[] colBounds, ref System.Collections.ArrayList[] firstLists, ref System.Collections.ArrayList[] secondLists, ref System.Collections.ArrayList[] thirdLists, ref System.Collections.ArrayList[] fourthLists) {
            System.Collections.Generic.List<int> rowList = new System.Collections.Generic.List<int>();
            System.Collections.Generic.List<int> colList = new System.Collections.Generic.List<int>();
            System.Collections.Generic.List<System.Collections.ArrayList> first = new System.Collections.Generic.List<System.Collections.ArrayList>();
            System.Collections.Generic.List<System.Collections.ArrayList> second = new System.Collections.Generic.List<System.Collections.ArrayList>();
            System.Collections.Generic.List<System.Collections.ArrayList> third = new System.Collections.Generic.List<System.Collections.ArrayList>();
            System.Collections.Generic.List<System.Collections.ArrayList> fourth = new System.Collections.Generic.List<System.Collections.ArrayList>();
            int count = firstLists.Length;
            for (int i = 0; i < count; i++) {
                int rowStart = rowBounds[2 * i];
                int rowEnd = rowBounds[2 * i + 1];
                int colStart = colBounds[2 * i];
                int colEnd = colBounds[2 * i + 1];
                // An entry whose row start equals its row end and whose column start equals its
                // column end passes through unchanged, including any -1 bounds.
                if (rowStart != rowEnd || colStart != colEnd) {
                    System.Collections.ArrayList firstList = firstLists[i];
                    System.Collections.ArrayList secondList = secondLists[i];
                    System.Collections.ArrayList thirdList = thirdLists[i];
                    System.Collections.ArrayList fourthList = fourthLists[i];
                    // Expansion runs row by row, then column by column, so a 100-by-10 block makes
                    // 1000 entries. Each cell gets its own list clones, so changing one cell's
                    // list does not touch another's, although the items inside are shared.
                    if (rowStart != -1 && rowEnd != -1 && colStart != -1 && colEnd != -1) {
                        for (int r = rowStart; r <= rowEnd; r++) {
                            for (int c = colStart; c <= colEnd; c++) {
                                rowList.Add(r);
                                rowList.Add(r);
                                colList.Add(c);
                                colList.Add(c);
                                first.Add((System.Collections.ArrayList) firstList.Clone());
                                second.Add((System.Collections.ArrayList) secondList.Clone());
                                third.Add((System.Collections.ArrayList) thirdList.Clone());
                                fourth.Add((System.Collections.ArrayList) fourthList.Clone());
                            }
                        }
                        continue;
                    }
                    // A multi-cell entry with any -1 bound is not expanded. Its -1 starts become
                    // 0, its -1 ends become 65535 for rows or 255 for columns, and it stays one
                    // entry that shares the original lists.
                    if (rowStart == -1) {
                        rowStart = 0;
                    }
                    if (rowEnd == -1) {
                        rowEnd = 65535;
                    }
                    if (colStart == -1) {
                        colStart = 0;
                    }
                    if (colEnd == -1) {
                        colEnd = 255;
                    }
                }
                rowList.Add(rowStart);
                rowList.Add(rowEnd);
                colList.Add(colStart);
                colList.Add(colEnd);
                first.Add(firstLists[i]);
                second.Add(secondLists[i]);
                third.Add(thirdLists[i]);
                fourth.Add(fourthLists[i]);
            }
            rowBounds = rowList.ToArray();
            colBounds = colList.ToArray();
            firstLists = first.ToArray();
            secondLists = second.ToArray();
            thirdLists = third.ToArray();
            fourthLists = fourth.ToArray();
        }
    }
