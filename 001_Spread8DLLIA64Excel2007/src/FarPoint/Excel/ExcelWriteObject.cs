/*
 * Writes the drawing layer of a BIFF workbook. ExcelDrawingPrepare counts each sheet's supported
 * charts, shapes, notes, cell images and the OfficeArt kept from the loaded file, registers images
 * and emits the workbook's MSODRAWINGGROUP record. ExcelDrawing then builds one sheet's drawing
 * container and walks it, placing OBJ, TXO and CONTINUE records between MSODRAWING records. The
 * recIndex and _recTxoIndex cursors consume _msoDrawingObj and _msoDrawingObj_TXO in the same
 * order the shape containers are walked. ExcelSetData splits long payloads across records, and
 * CalcCidx registers chart label number formats as custom formats.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.IO;

namespace FarPoint.Excel
{
    /// <summary>
    /// ExcelWriteObject
    /// </summary>
    internal partial class ExcelWriteObject
    {
        /// <summary>
        /// Largest payload ExcelSetData puts into one record; longer data is cut into pieces of at
        /// most this many bytes.
        /// </summary>
        private const int MaxRecordDataSize = 8224;

        /// <summary>
        /// Registers through AddCcidx every chart label format code not yet known and returns how
        /// many were added, numbering from j. Each added format moves j up by one, so the ids stay
        /// consecutive: starting at j = 10, the first new code gets 10 + 1 + 164 = 175, the next
        /// gets 176, and the method returns 2. It returns 0 when there is no worksheet source or no
        /// chart writer.
        /// </summary>
        private int CalcCidx(int j)
        {
            if (_excelws == null)
                return 0;
            if (_excelws.ExcelChartWriter == null)
                return 0;

	        int newCidx = -1;
	        string formatCode = string.Empty;
	        
	        
	        int nInertix = j;
            // Every chart on every sheet is queried for the same fixed set of label formats, so
            // this call order decides which code gets which id.
            for (short i = 0; i < this._worksheetCount; i++)
            {
                short cc = _excelws.ExcelChartWriter.ExcelGetChartCount(i);
                for (int k = 0; k < cc; k++)
                {
                    _excelws.ExcelChartWriter.ExcelGetAxisLabelFormat((short)i, k, PlotAreaType.YPlotArea, AxisType.CategoryAxis, 0, true, out newCidx, out formatCode);
                    j += AddCcidx(j, newCidx, formatCode);

                    // Value axes are queried twice, with 0 and with 1 as the fourth argument, in
                    // both the Y and the radar plot areas.
                    _excelws.ExcelChartWriter.ExcelGetAxisLabelFormat((short)i, k, PlotAreaType.YPlotArea, AxisType.ValueAxis, 0, true, out newCidx, out formatCode);
                    j += AddCcidx(j, newCidx, formatCode);
                    _excelws.ExcelChartWriter.ExcelGetAxisLabelFormat((short)i, k, PlotAreaType.YPlotArea, AxisType.ValueAxis, 1, true, out newCidx, out formatCode);
                    j += AddCcidx(j, newCidx, formatCode);

                    _excelws.ExcelChartWriter.ExcelGetAxisLabelFormat((short)i, k, PlotAreaType.YPlotArea, AxisType.SeriesAxis, 0, true, out newCidx, out formatCode);
                    j += AddCcidx(j, newCidx, formatCode);

                    _excelws.ExcelChartWriter.ExcelGetAxisLabelFormat((short)i, k, PlotAreaType.RadarPlotArea, AxisType.CategoryAxis, 0, true, out newCidx, out formatCode);
                    j += AddCcidx(j, newCidx, formatCode);

                    _excelws.ExcelChartWriter.ExcelGetAxisLabelFormat((short)i, k, PlotAreaType.RadarPlotArea, AxisType.ValueAxis, 0, true, out newCidx, out formatCode);
                    j += AddCcidx(j, newCidx, formatCode);
                    _excelws.ExcelChartWriter.ExcelGetAxisLabelFormat((short)i, k, PlotAreaType.RadarPlotArea, AxisType.ValueAxis, 1, true, out newCidx, out formatCode);
                    j += AddCcidx(j, newCidx, formatCode);

                    // Series label formats come only from writers that implement
                    // IExcelChartWriter2; the two lists are filled in parallel and read index by
                    // index.
                    List<int> lstNewCidx = new List<int>();
                    List<string> formatString = new List<string>();
                    if (_excelws.ExcelChartWriter is IExcelChartWriter2)
                    {
                        ((IExcelChartWriter2)_excelws.ExcelChartWriter).ExcelGetSeriesExcelLableFormat(i, k, lstNewCidx, formatString);
                        for (int index = 0, count = lstNewCidx.Count; index < count; index++)
                        {
                            j += AddCcidx(j, lstNewCidx[index], formatString[index]);
                        }
                    }
                }
            }

	        // Only the count is returned, because j is a value parameter and the caller's copy is
	        // not moved.
	        return j - nInertix;
        }

        /// <summary>
        /// Returns 1 when it registers formatCode as a new custom format with id j + 1 + 164, and 0
        /// otherwise. It skips empty codes, any case where newCidx is not -1, and codes already in
        /// _dictChartFormattingCcidx, so a code repeated across charts keeps one id. Both branches
        /// run the same checks; the second branch also creates the dictionary.
        /// </summary>
        private int AddCcidx(int j, int newCidx, string formatCode)
        {
            int r = 0;
            if (_dictChartFormattingCcidx != null)
            {
	            if (string.IsNullOrEmpty(formatCode) || newCidx != -1)
	                return r;

	            if (_dictChartFormattingCcidx.ContainsKey(formatCode) == false)
	            {
	                // AddCustomFormat and the dictionary entry get the same short id; j = 3, for
	                // example, gives 168.
	                AddCustomFormat((short)(j+1+164), formatCode);
	                _dictChartFormattingCcidx[formatCode] = (short)(j+1+164);
	                r = 1;
	            }

	            return r;
            }
            else
            {
                // Created on the first call even when the checks below return early, so every
                // later call takes the first branch.
                _dictChartFormattingCcidx = new Dictionary<string, short>();
                if (string.IsNullOrEmpty(formatCode) || newCidx != -1)
                    return r;

                if (_dictChartFormattingCcidx.ContainsKey(formatCode) == false)
                {
                    AddCustomFormat((short)(j + 1 + 164), formatCode);
                    _dictChartFormattingCcidx[formatCode] = (short)(j + 1 + 164);
                    r = 1;
                }

                return r;
            }
        }

        /// <summary>
        /// Counts how often each Image object is used across all sheets, by drawn shapes and by
        /// cell images, and returns the counts as object[2] entries { image, count } in Hashtable
        /// order. As a side effect _imageShape receives the first drawn shape seen for each image;
        /// an image first met as a cell image gets no entry there, even when a later shape uses it.
        /// </summary>
        private ArrayList GetFontAndColorList(Dictionary<Image, ExcelShape> _imageShape)
        {
            Hashtable hsObj = new Hashtable();
            for (int i = 0; i < this._worksheetCount; i++)
            {
                ExcelShape[] ss = _excelws.ExcelGetExcelShape(i);
                for (int j = 0; j < ss.Length; j++)
                {
                    Image _image = ss[j].Image;
                    if (_image != null)
                    {
                        if (hsObj.Contains(_image))
                        {
                            hsObj[_image] = ((int)hsObj[_image]) + 1;
                        }
                        else
                        {
                            hsObj.Add(_image, 1);
                            _imageShape.Add(_image, ss[j]);
                        }
                    }
                }

                ExcelShape[] sss = _excelws.ExcelGetImageCellAsShape(i);
                foreach (ExcelShape shape in sss)
                {
                    Image image = shape.Image;
                    if (image != null)
                    {
                        if (hsObj.Contains(image))
                        {
                            hsObj[image] = ((int)hsObj[image]) + 1;
                        }
                        else
                        {
                            hsObj.Add(image, 1);
                        }
                    }
                }
            }

            // Each entry is an object[2] with the Image at index 0 and its int use count at index
            // 1, the layout ExcelDrawingPrepare unpacks.
            ArrayList listObj = new ArrayList();
            foreach (DictionaryEntry d in hsObj)
            {
                object[] t = new object[2];
                t[0] = d.Key;
                t[1] = d.Value;
                listObj.Add(t);
            }
            return listObj;
        }
       
        /// <summary>
        /// Appends the Font and ForeColor of each supported drawn shape and each supported note,
        /// sheet by sheet; both lists get one item per shape, so index k of lstFont and lstColor
        /// belongs to the same shape.
        /// </summary>
        private void AddFontAndColorList(ArrayList lstFont, ArrayList lstColor)
        {
            for (int i = 0; i < this._worksheetCount; i++)
            {
                ExcelShape[] ss = _excelws.ExcelGetExcelShape(i);
                for (int j = 0; j < ss.Length; j++)
                {
                    // Only a Text equal to string.Empty is excluded; a null Text passes this test.
                    if (this.IsSupportShape(ss[j]) && string.Empty != ss[j].Text)
                    {
                        lstFont.Add(ss[j].Font);
                        lstColor.Add(ss[j].ForeColor);
                    }
                }
                ExcelShape[] sss = _excelws.ExcelGetNoteAsShape(i);
                for (int j = 0; j < sss.Length; j++)
                {   
                    // Notes are cast to ExcelNoteShape for the IsSupportShape test and are added
                    // without any text check.
                    if (this.IsSupportShape((ExcelNoteShape)sss[j]))
                    {
                        lstFont.Add(sss[j].Font);
                        lstColor.Add(sss[j].ForeColor);
                    }
                }
            }
        }
        
        /// <summary>
        /// Sets up the drawing group in _mgzSheet and emits the workbook's MSODRAWINGGROUP record.
        /// The per-sheet counts use the same sources and IsSupportShape filters as ExcelDrawing,
        /// plus the kept OfficeArt that ExcelUpdateDgCont later merges in, so they describe the
        /// shapes that method writes. Nothing happens when sheet drawings are disabled.
        /// </summary>
        private void ExcelDrawingPrepare()
        {
            if (_disabledSheetDrawings)
                return;
            int sheetRecCount = 0;
            int drawingRecCount = 0;
            for (short sheet = 0; sheet < this._worksheetCount; sheet++)
            {
                int Count = 0;
                List<ExcelChartShape> chartShapes = _excelws.ExcelGetChartShape(sheet);
                for (int chart = 0; chart < chartShapes.Count; chart++)
                {
                    if (IsSupportShape(chartShapes[chart])) Count++;
                }
                ExcelShape[] noteShape = _excelws.ExcelGetNoteAsShape(sheet);
                int noteShapeCount = 0;
                for (int j = 0; j < noteShape.Length; j++)
                {
                    if (IsSupportShape((ExcelNoteShape)noteShape[j]))
                        noteShapeCount++;
                }
                ExcelShape[] ss = _excelws.ExcelGetExcelShape(sheet);
                int sCount = 0;
                for (int i = 0; i < ss.Length; i++)
                {
                    if (IsSupportShape(ss[i])) sCount++;
                }
                ExcelShape[] imageShapes = _excelws.ExcelGetImageCellAsShape(sheet);
                int imageShapesCount = 0;
                for (int i = 0; i < imageShapes.Length; i++)
                {
                    if (IsSupportShape(imageShapes[i])) imageShapesCount++;
                }
                OfficeArt[] arts = this.ExcelGetOfficeArt(sheet);
                // Example: 1 drawn shape, 1 note, no cell images, 2 kept OfficeArt items and 1
                // chart give dCount = 5.
                int dCount = sCount + noteShapeCount + imageShapesCount + arts.Length;
                dCount += Count;
                // Sheets without drawings get no record and do not advance sheetRecCount, so
                // record numbers run 1, 2 and on over drawing sheets only, each covering dCount +
                // 1 items. Counts 5, 0 and 3 on three sheets give AddRecord(1, 6), AddRecord(2,
                // 4), AddWorksheet(2) and SetTotalRecords(10).
                if (dCount != 0)
                {
                    drawingRecCount += dCount + 1;
                    sheetRecCount++;
                    _mgzSheet.AddRecord(sheetRecCount, dCount + 1);
                }
            }

            _mgzSheet.AddWorksheet(sheetRecCount);
            _mgzSheet.SetTotalRecords(drawingRecCount);

            // Filled by GetFontAndColorList with the first drawn shape for each image and passed
            // to every AddImage call.
            Dictionary<Image, ExcelShape> _imageShape = new Dictionary<Image, ExcelShape>();
            ArrayList listObj = this.GetFontAndColorList(_imageShape); 
            for (int i = 0; i < listObj.Count; i++)
            {
                object[] obj = (object[])listObj[i];
                // Each distinct image is added once, together with the number of times it is used.
                _mgzSheet.AddImage((Image)obj[0], (int)obj[1], _imageShape);
            }
            _imageShape.Clear(); //資源釋放
            OfficeArtDggContainer dggRec = _mgzSheet.GetEscher();
            // The container returned by ExcelExchangeImage is the one written; when it is null, no
            // MSODRAWINGGROUP record is written.
            dggRec = ExcelExchangeImage(dggRec);
            if (dggRec != null)
            {
                MemoryStream ms1 = new MemoryStream();
                BinaryWriter bw = new BinaryWriter(ms1);
                dggRec.Write(bw);
                byte[] bs = ms1.ToArray();
                bw.Close();
                ms1.Close();
                // A null stream sends the record to _charitem instead of a sheet stream;
                // ExcelSetData splits it when it is longer than MaxRecordDataSize.
                this.ExcelSetData((byte[])bs, BiffRec.MSODRAWINGGROUP, null);
            }
        }

        /// <summary>
        /// Writes one sheet's drawing into ms. It gathers supported charts, drawn shapes, notes and
        /// cell images in that order, converts them into a drawing container with matching OBJ and
        /// TXO lists, and merges in the kept OfficeArt. It then serializes the container as
        /// MSODRAWING records with OBJ, TXO and CONTINUE records placed between them. It writes
        /// nothing when drawings are disabled or when no container results.
        /// </summary>
        private void ExcelDrawing(MemoryStream ms, short sheetIndex)
        {
            if (_disabledSheetDrawings)
                return;

            ISupportedProduct product = _excelws as FarPoint.Excel.ISupportedProduct;

            ArrayList shapes = new ArrayList();
            DrawingShapeConverter msgcShape = new DrawingShapeConverter(_mgzSheet);
            #region//ExcelChart
            List<ExcelChartShape> chartShapes = _excelws.ExcelGetChartShape(sheetIndex);
            for (int chart = 0; chart < chartShapes.Count; chart++)
            {
                if (IsSupportShape(chartShapes[chart])) shapes.Add(chartShapes[chart]);
            }
            #endregion
            //-Drawing
            ExcelShape[] ss = _excelws.ExcelGetExcelShape(sheetIndex);
            for (int i = 0; i < ss.Length; i++)
            {
                if (IsSupportShape(ss[i])) shapes.Add(ss[i]);
            }
            ExcelShape[] noteShape = _excelws.ExcelGetNoteAsShape(sheetIndex);
            for (int j = 0; j < noteShape.Length; j++)
            {
                if (IsSupportShape((ExcelNoteShape)noteShape[j])) shapes.Add(noteShape[j]);
            }
            ExcelShape[] imageShapes = _excelws.ExcelGetImageCellAsShape(sheetIndex);
            for (int i = 0; i < imageShapes.Length; i++)
            {
                if (IsSupportShape(imageShapes[i])) shapes.Add(imageShapes[i]);
            }
            // DeleteChildElement receives the full gathered array before conversion.
            msgcShape.DeleteChildElement((ExcelShape[])shapes.ToArray(typeof(ExcelShape)));

            List<IBiff8Structure> objs = new List<IBiff8Structure>();
            List<IBiff8Structure> txos = new List<IBiff8Structure>();

            // TransformToDgCont fills objs and txos along with the container; their order has to
            // match the order in which the walk below meets client data and text boxes, because
            // the cursors read the lists in sequence.
            OfficeArtDgContainer dg = msgcShape.TransformToDgCont((int)sheetIndex, objs, txos, product);

            OfficeArtDgContainer cont = ExcelUpdateDgCont(sheetIndex, dg, objs, txos);

            // Kept in fields because ExcelPrepareRecord and ExcelPrepareTextRecord reach the lists
            // through recIndex and _recTxoIndex, not through parameters; the fields are set even
            // when cont is null.
            this._msoDrawingObj = objs;
            this._msoDrawingObj_TXO = txos;

            if (cont == null) return;

            // Both cursors start at 0 for this sheet and are set back to -1 once the walk is over.
            this.recIndex = 0;
            this._recTxoIndex = 0;
            // Records are built in memory first. lstBytes starts with an empty MSODRAWING record,
            // and the container parts are added in a fixed order: header, drawing data, regroup
            // items, group shape, shape, deleted shapes and solvers.
            List<RecordBytes> lstBytes = new List<RecordBytes>();
            lstBytes.Add(new RecordBytes(BiffRec.MSODRAWING, new List<byte>()));
            Utility.AddToByteList(cont.rh, lstBytes);

            if (cont.drawingData != null)
            {
                Utility.AddToByteList(cont.drawingData, lstBytes);
            }

            if (cont.regroupItems != null)
            {
                Utility.AddToByteList(cont.regroupItems, lstBytes);
            }

            if (cont.groupShape != null)
            {
                this.ExcelWriteSpgrCont(sheetIndex, cont.groupShape, lstBytes);
            }

            if (cont.shape != null)
            {
                this.ExcelWriteSp_Container(sheetIndex, cont.shape, lstBytes);
            }

            if (cont.deletedShapes != null)
            {
                // A deleted shape may be a single shape container or a group container; any other
                // type throws.
                for (int j = 0; j < cont.deletedShapes.Length; j++)
                {
                    if (cont.deletedShapes[j] is OfficeArtSpContainer)
                    {
                        this.ExcelWriteSp_Container(sheetIndex, cont.deletedShapes[j] as OfficeArtSpContainer, lstBytes);
                    }
                    else if (cont.deletedShapes[j] is OfficeArtSpgrContainer)
                    {
                        this.ExcelWriteSpgrCont(sheetIndex, cont.deletedShapes[j] as OfficeArtSpgrContainer, lstBytes);
                    }
                    else
                    {
                        throw new Exception();
                    }
                }
            }

            if (cont.solvers != null)
            {
                Utility.AddToByteList(cont.solvers, lstBytes);
            }

            this.recIndex = -1;
            this._recTxoIndex = -1;
            // Each OBJ or TXO is followed by a new empty MSODRAWING record; when nothing came
            // after the last one, that empty record is dropped.
            if (lstBytes[lstBytes.Count - 1].GetBytes().Count == 0) lstBytes.RemoveAt(lstBytes.Count - 1);
            for (int i = 0; i < lstBytes.Count; i++)
            {
                this.ExcelSetData((Byte[])lstBytes[i].GetBytes().ToArray(), lstBytes[i].GetRecordType(), ms);
                // After an OBJ record, entry i / 2 of the gathered shapes is checked, and when it
                // is a chart its macro is saved into ms right after that record; i = 4, for
                // example, looks at shapes[2].
                if (lstBytes[i].GetRecordType() == BiffRec.OBJ && i / 2 < shapes.Count)
                {
                    ExcelChartShape chartShape = shapes[i / 2] as ExcelChartShape;
                    if (chartShape != null)
                    {
                        this.SaveChartMacro(sheetIndex, ms, chartShape.Name);
                    }
                }
            }
        }

        /// <summary>
        /// Writes a group container's header, then each child in rgfb order, recursing into nested
        /// groups, so OBJ and TXO records are taken from the cursors depth first in that order. A
        /// child that is neither a shape container nor a group container throws.
        /// </summary>
        private void ExcelWriteSpgrCont(short sheetIndex, OfficeArtSpgrContainer SpgrCont, List<RecordBytes> lstBytes)
        {
            Utility.AddToByteList(SpgrCont.rh, lstBytes);

            for (int i = 0; i < SpgrCont.rgfb.Length; i++)
            {
                IOfficeDrawingStructure fb = SpgrCont.rgfb[i];
                if (fb is OfficeArtSpContainer)
                {
                    this.ExcelWriteSp_Container(sheetIndex, fb as OfficeArtSpContainer, lstBytes);
                }
                else if (fb is OfficeArtSpgrContainer)
                {
                    this.ExcelWriteSpgrCont(sheetIndex, fb as OfficeArtSpgrContainer, lstBytes);
                }
                else
                {
                    throw new Exception();
                }
            }
        }

        /// <summary>
        /// Writes a shape container's parts in a fixed order and skips the null ones. Client data
        /// is followed at once by the next OBJ record, and a client text box by the next TXO record
        /// with its CONTINUE records. Each shape with client data therefore uses exactly one OBJ,
        /// and each text box uses one TXO group.
        /// </summary>
        private void ExcelWriteSp_Container(short sheetIndex, OfficeArtSpContainer spCont, List<RecordBytes> lstBytes)
        {
            Utility.AddToByteList(spCont.rh, lstBytes);

            if (spCont.shapeGroup != null)
            {
                Utility.AddToByteList(spCont.shapeGroup, lstBytes);
            }

            if (spCont.shapeProp != null)
            {
                Utility.AddToByteList(spCont.shapeProp, lstBytes);
            }

            if (spCont.deletedShape != null)
            {
                Utility.AddToByteList(spCont.deletedShape, lstBytes);
            }

            if (spCont.shapePrimaryOptions != null)
            {
                Utility.AddToByteList(spCont.shapePrimaryOptions, lstBytes);
            }

            if (spCont.shapeSecondaryOptions1 != null)
            {
                Utility.AddToByteList(spCont.shapeSecondaryOptions1, lstBytes);
            }

            if (spCont.shapeTertiaryOptions1 != null)
            {
                Utility.AddToByteList(spCont.shapeTertiaryOptions1, lstBytes);
            }

            if (spCont.childAnchor != null)
            {
                Utility.AddToByteList(spCont.childAnchor, lstBytes);
            }

            if (spCont.clientAnchor != null)
            {
                Utility.AddToByteList(spCont.clientAnchor, lstBytes);
            }

            if (spCont.clientData != null)
            {
                Utility.AddToByteList(spCont.clientData, lstBytes);
                // ExcelPrepareRecord advances recIndex, so the next shape with client data gets
                // the next OBJ.
                this.ExcelPrepareRecord(sheetIndex, lstBytes);
            }

            if (spCont.clientTextbox != null)
            {
                Utility.AddToByteList(spCont.clientTextbox, lstBytes);
                this.ExcelPrepareTextRecord(lstBytes);
            }

            if (spCont.shapeSecondaryOptions2 != null)
            {
                Utility.AddToByteList(spCont.shapeSecondaryOptions2, lstBytes);
            }

            if (spCont.shapeTertiaryOptions2 != null)
            {
                Utility.AddToByteList(spCont.shapeTertiaryOptions2, lstBytes);
            }
        }

        /// <summary>
        /// Adds the OBJ record at recIndex from _msoDrawingObj, advances recIndex and opens a new
        /// empty MSODRAWING record for the drawing bytes that follow. It relies on ExcelDrawing
        /// having reset recIndex to 0 and stored the list before the walk.
        /// </summary>
        private void ExcelPrepareRecord(short sheetIndex, List<RecordBytes> lstBytes)
        {
            IList<IBiff8Structure> objs = this._msoDrawingObj;

            lstBytes.Add(new RecordBytes(BiffRec.OBJ, new List<byte>()));
            Utility.AddToByteList(objs[this.recIndex], lstBytes);

            this.recIndex++;
            lstBytes.Add(new RecordBytes(BiffRec.MSODRAWING, new List<byte>()));
        }

        /// <summary>
        /// Adds the TXO at _recTxoIndex, then a CONTINUE record from the next list entry when
        /// cchText &gt; 0 and another when cbRuns &gt; 0. It ends by opening a new empty MSODRAWING
        /// record.
        /// </summary>
        private void ExcelPrepareTextRecord(List<RecordBytes> lstBytes)
        {
            IList<IBiff8Structure> txos = this._msoDrawingObj_TXO;

            lstBytes.Add(new RecordBytes(BiffRec.TXO, new List<byte>()));
            TXO txo = (TXO)txos[this._recTxoIndex];
            Utility.AddToByteList(txo, lstBytes);
            this._recTxoIndex++;

            // The txos list must hold each TXO followed by its optional continue entries in this
            // order, as ExcelUpdateDgCont builds it; a TXO with cchText 5 and cbRuns 16 uses three
            // entries and moves the cursor by 3.
            if (txo.cchText > 0)
            {
                lstBytes.Add(new RecordBytes(BiffRec.CONTINUE, new List<byte>()));
                IBiff8Structure cont1 = txos[this._recTxoIndex];
                Utility.AddToByteList(cont1, lstBytes);
                this._recTxoIndex++;
            }

            if (txo.cbRuns > 0)
            {
                lstBytes.Add(new RecordBytes(BiffRec.CONTINUE, new List<byte>()));
                IBiff8Structure cont2 = txos[this._recTxoIndex];
                Utility.AddToByteList(cont2, lstBytes);
                this._recTxoIndex++;
            }

            lstBytes.Add(new RecordBytes(BiffRec.MSODRAWING, new List<byte>()));
        }

        /// <summary>
        /// Writes bs as records of type biffRec: to _charitem when ms is null, otherwise to ms
        /// through TempStreamDepot. Each record is a PageRecord header followed by its data bytes,
        /// and empty data gives a header with recLen 0 and nothing after it. Data of exactly
        /// MaxRecordDataSize bytes still fits in one record.
        /// </summary>
        private void ExcelSetData(byte[] bs, BiffRec biffRec, MemoryStream ms)
        {
            PageRecord pagerec = new PageRecord();
            if (bs.Length == 0)
            {
                pagerec.recLen = 0;
                pagerec.Type = biffRec;
                if (ms == null)
                {
                    _charitem.AddItem(pagerec);
                }
                else
                {
                    TempStreamDepot.AddItem(pagerec, ms);
                }
                return;
            }

            // Longer data is split: the first MaxRecordDataSize bytes go out first, then rep more
            // pieces. For 20000 bytes, cr = 11776 and rep = 2, giving pieces of 8224, 8224 and
            // 3552 bytes.
            if (bs.Length > MaxRecordDataSize)
            {
                int cr = bs.Length - MaxRecordDataSize;
                int rep = cr % MaxRecordDataSize != 0 ? cr / MaxRecordDataSize + 1 : cr / MaxRecordDataSize;

                byte[] bs1 = new byte[MaxRecordDataSize];
                Array.Copy(bs, 0, bs1, 0, MaxRecordDataSize);
                pagerec.recLen = MaxRecordDataSize;
                pagerec.Type = biffRec;
                if (ms == null)
                {
                    _charitem.AddItem(pagerec);
                    _charitem.AddItem(bs1);
                }
                else
                {
                    TempStreamDepot.AddItem(pagerec, ms);
                    TempStreamDepot.AddItem(bs1, ms);
                }

                int idx = MaxRecordDataSize;
                for (int i = 0; i < rep; i++)
                {
                    int nl = Math.Min(bs.Length - idx, MaxRecordDataSize);
                    if (nl < MaxRecordDataSize)
                        bs1 = new byte[nl];
                    Array.Copy(bs, idx, bs1, 0, nl);
                    pagerec.recLen = (short)nl;
                    pagerec.Type = i == 0 ? biffRec : BiffRec.CONTINUE;
                    if (ms == null)
                    {
                        _charitem.AddItem(pagerec);
                        _charitem.AddItem(bs1);
                    }
                    else
                    {
                        TempStreamDepot.AddItem(pagerec, ms);
                        TempStreamDepot.AddItem(bs1, ms);
                    }
                    idx += nl;
                }
            }
            else
            {
                pagerec.recLen = (short)bs.Length;
                pagerec.Type = biffRec;
                if (ms == null)
                {
                    _charitem.AddItem(pagerec);
                    _charitem.AddItem(bs);
                }
                else
                {
                    TempStreamDepot.AddItem(pagerec, ms);
                    TempStreamDepot.AddItem(bs, ms);
                }
            }
        }

        /// <summary>
        /// Returns the first OfficeArtDggContainer among the MSODRAWINGGROUP records of the loaded
        /// workbook, or null when there is no workbook message list or no such record.
        /// </summary>
        private OfficeArtDggContainer ExcelGetDgContainer()
        {
            if (this.GetWorkbookMessageList() != null)
            {
                List<IBiff8Structure> lstDrawingGP = BiffRecordHelper.GetRecords(this.GetWorkbookMessageList().GetBaseFile(), BiffRec.MSODRAWINGGROUP);
                for (int i = 0; i < lstDrawingGP.Count; i++)
                {
                    if (lstDrawingGP[i] is OfficeArtDggContainer)
                    {
                        return lstDrawingGP[i] as OfficeArtDggContainer;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the first OfficeArtDgContainer among the sheet's MSODRAWING records in the
        /// loaded file. It returns null when the workbook or sheet message list is missing or the
        /// sheet has no such record, and ExcelGetOfficeArt treats null as a sheet with no kept
        /// drawings.
        /// </summary>
        private OfficeArtDgContainer ExcelGetDg(short sheetIndex)
        {
            if (this.GetWorkbookMessageList() != null)
            {
                MessageListManager mlm = GetWorksheetMessageList(sheetIndex);
                if (mlm != null)
                {
                    List<IBiff8Structure> lstDrawing = BiffRecordHelper.GetRecords(mlm.GetBaseFile(), BiffRec.MSODRAWING);
                    for (int i = 0; i < lstDrawing.Count; i++)
                    {
                        if (lstDrawing[i] is OfficeArtDgContainer)
                        {
                            return lstDrawing[i] as OfficeArtDgContainer;
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the sheet's OBJ records from the loaded file, or null when the workbook or sheet
        /// message list is missing.
        /// </summary>
        private List<IBiff8Structure> ExcelGetObj(short sheetIndex)
        {
            if (this.GetWorkbookMessageList() != null)
            {
                MessageListManager mlm = GetWorksheetMessageList(sheetIndex);
                if (mlm != null)
                {
                    return BiffRecordHelper.GetRecords(mlm.GetBaseFile(), true, BiffRec.OBJ);
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the sheet's TXO records from the loaded file, or null under the same conditions
        /// as ExcelGetObj.
        /// </summary>
        private List<IBiff8Structure> ExcelGetTxo(short sheetIndex)
        {
            if (this.GetWorkbookMessageList() != null)
            {
                MessageListManager mlm = GetWorksheetMessageList(sheetIndex);
                if (mlm != null)
                {
                    return BiffRecordHelper.GetRecords(mlm.GetBaseFile(), true, BiffRec.TXO);
                }
            }
            return null;
        }

        /// <summary>
        /// Merges the OfficeArt kept from the loaded file into this sheet's new drawing container
        /// and assigns shape ids. With no kept art it returns dgCont unchanged, which may be null.
        /// Otherwise clones of the kept shapes are appended to the existing group, or a new
        /// container is made from them alone. Each art's OBJ, then its TXO, text continue and runs
        /// continue when present, are appended to objs and txos in the order the writing cursors
        /// consume them.
        /// </summary>
        private OfficeArtDgContainer ExcelUpdateDgCont(short sheetIndex, OfficeArtDgContainer dgCont, IList<IBiff8Structure> objs, ICollection<IBiff8Structure> txos)
        {
            OfficeArt[] arts = this.ExcelGetOfficeArt(sheetIndex);
            if (arts == null || arts.Length == 0) return dgCont;

            OfficeArtDgContainer dg;

            if (dgCont != null)
            {
                dg = dgCont;
                for (int i = 0; i < arts.Length; i++)
                {
                    dg.groupShape.AddFileBlock(arts[i].OfficeArtObjectClone());
                }

                // Each header's recLen is set to the container's Size minus 8 after the children
                // are added, so both lengths count the new shapes.
                dg.groupShape.rh.recLen = (UInt32)(dg.groupShape.Size - 8);
                dg.rh.recLen = (UInt32)(dg.Size - 8);
            }
            else
            {
                List<OfficeArtSpContainer> newShapes = new List<OfficeArtSpContainer>();
                for (int i = 0; i < arts.Length; i++)
                {
                    newShapes.Add(arts[i].OfficeArtObjectClone());
                }

                dg = DrawingShapeConverter.CreateOfficeArtDg(sheetIndex, newShapes);
            }

            for (int i = 0; i < arts.Length; i++)
            {
                objs.Add(arts[i].GetObj());
                if (arts[i].GetTxo() != null)
                    txos.Add(arts[i].GetTxo());
                if (arts[i].GetTextContinue() != null)
                    txos.Add(arts[i].GetTextContinue());
                if (arts[i].GetRunsContinue() != null)
                    txos.Add(arts[i].GetRunsContinue());
            }

            ISupportedProduct product = _excelws as FarPoint.Excel.ISupportedProduct;
            List<OfficeArtSpContainer> ds = new List<OfficeArtSpContainer>();

            // UpdateDrawingGroup collects the shape containers into ds, with its flag true only
            // for the SpreadWin product; csp is then set to ds.Count + 1.
            UpdateDrawingGroup(dg.groupShape, ds, product != null && product.Product == SupportedProduct.SpreadWin);
            dg.drawingData.csp = (uint)(ds.Count + 1);
            // ds[i] is paired with objs[i] by position. An OBJ not yet in _addedObj gets a fresh
            // id from GetNewId and spid 1024 + id, so id 5 gives spid 1029. For such an OBJ that
            // does not come from kept art, the pair of old cmo.id and new id goes into _mappingObj
            // before cmo.id is overwritten. An OBJ already in _addedObj keeps its cmo.id, and spid
            // is derived from that id.
            for (int i = 0; i < ds.Count; i++)
            {
                if (i < objs.Count && objs[i] is OBJ && this._addedObj.IndexOf((OBJ)objs[i]) == -1)
                {
                    int newID = this.GetNewId();
                    ds[i].shapeProp.spid = (uint)(1024 + newID);

                    if (i < objs.Count && objs[i] is OBJ)
                    {
                        bool hasShape = false;
                        for (int j = 0; j < arts.Length; j++)
                        {
                            if (ReferenceEquals(arts[j].GetObj(), objs[i]))
                            {
                                hasShape = true;
                                break;
                            }
                        }
                        if (!hasShape)
                            this._mappingObj.Add(((OBJ)objs[i]).cmo.id, newID);
                        ((OBJ)objs[i]).cmo.id = (UInt16)newID;
                    }
                }
                else if (i < objs.Count && objs[i] is OBJ)
                {
                    ushort shapeId = ((OBJ)objs[i]).cmo.id;
                    ds[i].shapeProp.spid = (uint)(1024 + shapeId);
                }

                // spidCur ends as the largest spid assigned on this sheet, or keeps its earlier
                // value when that one is larger.
                if (ds[i].shapeProp.spid > dg.drawingData.spidCur)
                    dg.drawingData.spidCur = ds[i].shapeProp.spid;
            }
            return dg;
        }

        /// <summary>
        /// Returns the first value from _newId upward that no OBJ in _addedObj uses as cmo.id, and
        /// leaves _newId one past it. Example: _newId 3 with used ids 3 and 4 returns 5 and leaves
        /// _newId at 6. The list of used ids is rebuilt on each call, so OBJs added to _addedObj
        /// since the last call are taken into account.
        /// </summary>
        private int GetNewId()
        {
            List<int> ids = new List<int>();
            int i = 0;
            while (this._addedObj != null && i < this._addedObj.Count)
            {
                ids.Add(this._addedObj[i].cmo.id);
                i++;
            }

            while (ids.IndexOf(this._newId) != -1)
                this._newId++;
            return this._newId++;
        }

        /// <summary>
        /// Returns the kept OfficeArt for a sheet. It reads it from the loaded file only on the
        /// first call and caches the array in _dictOffice, an empty one included, so
        /// ExcelDrawingPrepare and ExcelUpdateDgCont see the same objects.
        /// </summary>
        private OfficeArt[] ExcelGetOfficeArt(short sheetIndex)
        {
            if (this._dictOffice.ContainsKey(sheetIndex))
            {
                return this._dictOffice[sheetIndex];
            }
            else
            {
                OfficeArt[] ss = null;
                OfficeArtDgContainer dg = this.ExcelGetDg(sheetIndex);
                List<IBiff8Structure> objs = this.ExcelGetObj(sheetIndex);
                List<IBiff8Structure> txos = this.ExcelGetTxo(sheetIndex);
                ISupportedProduct excelns = _excelws as FarPoint.Excel.ISupportedProduct;

                if (dg == null)
                {
                    ss = new OfficeArt[0];
                }
                else
                {
                    // The flag passed on is true only when the product is SpreadWin.
                    ss = ExcelGetOfficeArt(dg, objs, txos, excelns != null && excelns.Product == SupportedProduct.SpreadWin);
                }

                _dictOffice.Add(sheetIndex, ss);
                return ss;
            }
        }

        /// <summary>
        /// Walks the group shape with GetDrawingData, starting from eight -1 values, to collect
        /// shape containers and ids, and removes every id equal to -1. What remains is paired with
        /// the OBJ and TXO records by GetObjectAndOfficeArt; with no shapes the method returns an
        /// empty array.
        /// </summary>
        private static OfficeArt[] ExcelGetOfficeArt(OfficeArtDgContainer dg, IList<IBiff8Structure> objs, IList<IBiff8Structure> txos, bool isSetting)
        {
            List<OfficeArtSpContainer> shapes = new List<OfficeArtSpContainer>();
            List<int> ids = new List<int>();
            GetDrawingData(dg.groupShape, -1d, -1d, -1d, -1d, -1d, -1d, -1d, -1d, shapes, ids, isSetting);
            int i = 0;
            while (i < ids.Count)
            {
                if (ids[i] == -1)
                    ids.RemoveAt(i);
                else
                    i++;
            }

            if (shapes.Count == 0)
                return new OfficeArt[0];

            return GetObjectAndOfficeArt(shapes, objs, ids, txos);
        }
    }
}
