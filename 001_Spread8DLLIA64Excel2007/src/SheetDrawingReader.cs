/*
 * Turns a sheet's OfficeArt drawing tree into a flat array of ExcelShape objects, then matches
 * them with the sheet's OBJ records. Assigning DrawingContainer walks the group tree depth first,
 * building each shape with CreateShape and recording which shapes carry a text box. ApplyText
 * fills those text boxes in recording order. ApplyObjects reads the shapes array, so
 * DrawingContainer must be set before it is called. It copies print and lock flags from the OBJ
 * records, gathers chart shapes, pulls camera shapes out of the array and renumbers the text box
 * indexes to match. Images and colours come from the shared DrawingGroupInfo, and the product the
 * BIFF reader reports decides which anchor fields are filled.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using FarPoint.Excel;

/// <summary>
/// Builds the shapes of a sheet drawing and links them to the sheet's object records.
/// </summary>
internal class SheetDrawingReader
{
    /// <summary>
    /// The last non-null container assigned; assigning null clears shapes but keeps this value.
    /// </summary>
    private OfficeArtDgContainer drawingContainer;

    // Drawing objects.
    private ExcelShape[] shapes;

    // Number of shapes that carry a text box.
    private int textBoxCount;

    // Indexes of the shapes that carry a text box.
    private ArrayList textBoxShapeIndexes = new ArrayList();
    /// <summary>
    /// Stays null until ApplyObjects meets an OBJ whose cmo.ot is 5. From then on it holds every
    /// shape matched to such an object, and it may still be empty.
    /// </summary>
    private List<ExcelShape> charts;

    /// <summary>
    /// Stays null until ApplyObjects finds a camera match. Matches are inserted at the front while
    /// list is scanned backwards, so they stay in shape order.
    /// </summary>
    private List<FarPoint.Excel.ExcelShape> cameraShapes;

    /// <summary>
    /// Used only to read its product through ISupportedProduct, which picks the anchor fields and
    /// decides whether camera shapes are collected.
    /// </summary>
    private IExcelBiffRead biffReader;
    /// <summary>
    /// Source of image data, the palette, and the font and colour lists that ApplyText indexes.
    /// </summary>
    private DrawingGroupInfo drawingGroup;
    /// <summary>
    /// Set only while Array.Sort runs in ApplyObjects, so that CompareObjectIds can reach the
    /// records; null at all other times.
    /// </summary>
    private IList<IBiff8Structure> sortedObjects;

    /// <summary>
    /// No shapes exist until DrawingContainer is assigned.
    /// </summary>
    public SheetDrawingReader(DrawingGroupInfo drawingGroup, IExcelBiffRead biffReader)
    {
        this.drawingGroup = drawingGroup;
        this.biffReader = biffReader;
    }

    /// <summary>
    /// index counts text boxes, not shapes: the index-th recorded text box position picks the
    /// shape. Example: with text box indexes [1, 3], index 1 returns shapes[3]. An index out of
    /// range, or no shapes, gives null.
    /// </summary>
    public ExcelShape GetTextBoxShape(int index)
    {
        ExcelShape excelShape = null;
        if (index >= 0 && textBoxShapeIndexes.Count > index && shapes != null && shapes.Length > 0)
        {
            int shapeIndex = (int) textBoxShapeIndexes[index];
            excelShape = shapes[shapeIndex];
        }

        return excelShape;
    }

    public OfficeArtDgContainer DrawingContainer
    {
        get
        {
            return drawingContainer;
        }
        set
        {
            if (value != null)
            {
                drawingContainer = value;
                OfficeArtSpgrContainer groupShape = drawingContainer.groupShape;
                // The placeholder root is passed as parent with no group properties, so
                // CreateShape treats the top group's members as sheet-anchored. The placeholder
                // itself is never added to the result.
                ExcelShape rootShape = new ExcelShape(0, 0, 0, 0);
                ArrayList arrayList = new ArrayList();
                ReadGroup(groupShape, rootShape, null, arrayList);
                // Keeps ReadGroup's pre-order, in which each group shape comes before its members.
                shapes = (ExcelShape[]) arrayList.ToArray(typeof (ExcelShape));
                return;
            }
            // Null clears the shapes but leaves drawingContainer unchanged.
            shapes = null;
        }
    }

    public int TextBoxCount
    {
        get
        {
            return textBoxCount;
        }
    }

    public int GetShapeCount()
    {
        if (shapes == null)
        {
            return 0;
        }
        return shapes.Length;
    }

    /// <summary>
    /// A negative index is not checked here and throws from the array access.
    /// </summary>
    public ExcelShape GetShape(int index)
    {
        if (shapes != null && index < shapes.Length)
        {
            return shapes[index];
        }
        return null;
    }

    /// <summary>
    /// Returns the live array, not a copy. After ApplyObjects it is the filtered array.
    /// </summary>
    public ExcelShape[] Shapes
    {
        get
        {
            return shapes;
        }
    }

    public List<ExcelShape> Charts
    {
        get
        {
            return charts;
        }
    }

    public List<ExcelShape> CameraShapes
    {
        get
        {
            return cameraShapes;
        }
    }

    /// <summary>
    /// Pairs texts[i] and fontIndexes[i] with the i-th recorded text box and stops when the text
    /// boxes run out, so fontIndexes needs an entry for each pair. Text, alignment and rotation are
    /// copied only from a DrawingText with non-empty Text, while font and colour are applied
    /// whenever fontIndex lands in range.
    /// </summary>
    public void ApplyText(ArrayList texts, ArrayList fontIndexes)
    {
        for (int index = 0; index < texts.Count; index++)
        {
            if (index >= textBoxShapeIndexes.Count)
            {
                return;
            }
            int shapeIndex = (int) textBoxShapeIndexes[index];
            if (texts[index] is DrawingText && !string.IsNullOrEmpty(((DrawingText) texts[index]).Text))
            {
                shapes[shapeIndex].Text = ((DrawingText) texts[index]).Text;
                shapes[shapeIndex].TextHorizontalAlignment = ((DrawingText) texts[index]).TextHorizontalAlignment;
                shapes[shapeIndex].TextVerticalAlignment = ((DrawingText) texts[index]).TextVerticalAlignment;
                shapes[shapeIndex].TextRotation = ((DrawingText) texts[index]).TextRotation;
            }
            int fontIndex = (int) fontIndexes[index];
            // Indexes above 4 move down by one and the rest stay as they are: 6 becomes 5, 5
            // becomes 4, and 3 stays 3.
            fontIndex = 4 < fontIndex ? fontIndex - 1 : fontIndex;
            // An index outside the drawing group's GetShapes list leaves the shape's font and
            // colour unchanged and moves on to the next text box.
            if (0 > fontIndex || fontIndex >= drawingGroup.GetShapes().Count)
            {
                continue;
            }
            // The same index picks the font from GetShapes and the colour index from
            // GetOpenDrawings, so the two lists must line up entry for entry. The colour value is
            // cast through short before it widens to int.
            shapes[shapeIndex].Font = (System.Drawing.Font) drawingGroup.GetShapes()[fontIndex];
            int colorIndex = (short) drawingGroup.GetOpenDrawings()[fontIndex];
            shapes[shapeIndex].ForeColorStruct.SetColor(Biff8Palette.GetColor(colorIndex, 255, drawingGroup.GetPalette()));
        }
    }

    /// <summary>
    /// Orders two positions of sortedObjects by ascending cmo.id, computed as the difference of the
    /// ids.
    /// </summary>
    private int CompareObjectIds(int first, int second)
    {
        return ((OBJ) sortedObjects[first]).cmo.id - ((OBJ) sortedObjects[second]).cmo.id;
    }

    /// <summary>
    /// Every entry of objects must be an OBJ, or the casts throw. The records themselves are never
    /// reordered; lookups by id go through a sorted permutation of their positions.
    /// </summary>
    public void ApplyObjects(IList<IBiff8Structure> objects)
    {
        List<ExcelShape> list = new List<ExcelShape>();
        List<int> shapeIndexes = new List<int>();
        bool hasNonChartObject = false;
        int count = objects.Count;
        int[] order = new int[count];
        for (int i = 0; i < count; i++)
        {
            order[i] = i;
        }
        sortedObjects = objects;
        // Sorts positions, not records: order[i] names the record with the i-th smallest id.
        // Example: ids [7, 2, 5] give order [1, 2, 0].
        Array.Sort(order, new Comparison<int>(CompareObjectIds));
        sortedObjects = null;
        // The per-shape print lookup runs only if some object's cmo.ot is not 5, and list and
        // shapeIndexes are filled only in that loop. When every object has ot 5, list stays empty,
        // shapes ends up empty, and the chart shapes remain only in charts.
        for (int j = 0; j < count; j++)
        {
            OBJ obj = (OBJ) objects[j];
            if (obj.cmo.ot != 5)
            {
                hasNonChartObject = true;
                break;
            }
        }
        if (hasNonChartObject)
        {
            // shapeIndexes[n] keeps the original shapes index of list[n], so the text box indexes
            // can be remapped after camera shapes are taken out.
            for (int shapeIndex = 0, shapeCount = shapes.Length; shapeIndex < shapeCount; shapeIndex++)
            {
                ExcelShape excelShape = shapes[shapeIndex];
                list.Add(excelShape);
                shapeIndexes.Add(shapeIndex);
                // Binary search through order for the shape's object id; with duplicate ids, any
                // one match is taken. count is at least 1 here, because the check above found an
                // object.
                int low = 0;
                int high = count - 1;
                int objectId = excelShape.GetObjectId();
                int found = -1;
                do
                {
                    // Parsed as low + ((high - low) >> 1), since subtraction binds tighter than
                    // shift.
                    int middle = low + (high - low >> 1);
                    int id = ((OBJ) objects[order[middle]]).cmo.id;
                    if (id == objectId)
                    {
                        found = middle;
                        break;
                    }
                    if (id > objectId)
                    {
                        high = middle - 1;
                    }
                    else
                    {
                        low = middle + 1;
                    }
                } while (low <= high);
                // A shape with no matching id keeps its current PrintObject.
                if (found >= 0)
                {
                    excelShape.PrintObject = ((OBJ) objects[order[found]]).cmo.fPrint;
                }
            }
        }
        // Each object whose cmo.ot is 5 is compared with every shape through EqualsChartObjectId.
        // One object can match several shapes, and each match is added to charts.
        int shapeTotal = shapes.Length;
        for (int k = 0; k < count; k++)
        {
            OBJ chartObj = (OBJ) objects[k];
            if (chartObj.cmo.ot == 5)
            {
                if (charts == null)
                {
                    charts = new List<ExcelShape>();
                }
                for (int l = 0; l < shapeTotal; l++)
                {
                    ExcelShape chartShape = shapes[l];
                    FtCmo cmo = chartObj.cmo;
                    int chartId = cmo.id;
                    if (!chartShape.EqualsChartObjectId(chartId))
                    {
                        continue;
                    }
                    chartShape.PrintObject = cmo.fPrint;
                    chartShape.Locked = cmo.fLocked;
                    // A missing name becomes "Chart " plus the object id, for example "Chart 3"
                    // for id 3.
                    if (string.IsNullOrEmpty(chartShape.Name))
                    {
                        chartShape.Name = string.Format("Chart {0}", chartId);
                    }
                    charts.Add(chartShape);
                }
            }
        }
        // Camera shapes are gathered only when the product is not SpreadWeb. For SpreadWeb they
        // stay in shapes.
        bool isSpreadWeb = biffReader is ISupportedProduct && ((ISupportedProduct) biffReader).Product == SupportedProduct.SpreadWeb;
        if (!isSpreadWeb)
        {
            // Walks list backwards, so RemoveAt(index) never shifts an entry still to be visited,
            // and Insert(0, …) keeps cameraShapes in the original order. A shape is taken by the
            // first object that has a matching camera id, cmo.ot 8 and a pictFmla.
            for (int index = list.Count - 1; index >= 0; index--)
            {
                ExcelShape cameraShape = list[index];
                foreach (OBJ item in objects)
                {
                    if (!cameraShape.EqualsCameraObjectId(item.cmo.id) || item.cmo.ot != 8 || item.pictFmla == null)
                    {
                        continue;
                    }
                    if (cameraShapes == null)
                    {
                        cameraShapes = new List<ExcelShape>();
                    }
                    cameraShape.FormulaData = item.pictFmla.fmla.fmla.RgceVar;
                    cameraShape.AutoPict = item.pictFlags.fAutoPict;
                    cameraShapes.Insert(0, cameraShape);
                    // list and shapeIndexes lose the same position, which keeps them parallel.
                    list.Remove(cameraShape);
                    shapeIndexes.RemoveAt(index);
                    break;
                }
            }
        }

        // From here shapes holds only list's shapes in list order, so indexes taken into the old
        // array are stale.
        shapes = list.ToArray();
        if (textBoxShapeIndexes.Count <= 0)
        {
            return;
        }

        // Renumbers the text box indexes to positions in the new shapes array and drops text boxes
        // that were removed. Example: text boxes at old 1 and 3, with shapeIndexes [0, 1, 3] after
        // shape 2 left, give new indexes [1, 2].
        List<int> remainingIndexes = new List<int>();
        for (int m = 0; m < shapeIndexes.Count; m++)
        {
            if (textBoxShapeIndexes.Contains(shapeIndexes[m]))
            {
                remainingIndexes.Add(m);
            }
        }
        textBoxShapeIndexes = new ArrayList(remainingIndexes.ToArray());
    }

    /// <summary>
    /// True only when the shape has an FSP record with fOleShape set. ReadGroup passes over such
    /// shapes.
    /// </summary>
    public static bool IsOleShape(OfficeArtSpContainer shapeContainer)
    {
        if (shapeContainer.shapeProp != null && shapeContainer.shapeProp.fOleShape)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Builds one ExcelShape from a shape container: type, flips and id from the FSP record, then
    /// each option present in the primary option table, then the anchor. index is the position the
    /// shape will take in ReadGroup's result and is used only to record text boxes. Options missing
    /// from the table leave ExcelShape's own defaults.
    /// </summary>
    private ExcelShape CreateShape(int index, OfficeArtSpContainer shapeContainer, ExcelShape parent, OfficeArtFSPGR groupProps)
    {
        // SpreadWin gets the *_New anchor fields with fractional offsets; every other product gets
        // Left, Right, Top and Bottom.
        bool isSpreadWin = biffReader is ISupportedProduct && ((ISupportedProduct) biffReader).Product == SupportedProduct.SpreadWin;
        ExcelShape excelShape = new ExcelShape();
        OfficeArtFSP shapeProp = shapeContainer.shapeProp;
        excelShape.Type = shapeProp.ShapeType;
        excelShape.FlippedVertical = shapeProp.fFlipV;
        excelShape.FlippedHorizontal = shapeProp.fFlipH;
        excelShape.Id = (int) shapeProp.spid;
        // Without a primary option table, no fill, line, text, geometry or name settings are read,
        // and the text box check below is skipped as well.
        OfficeArtRGFOPTE options = null;
        if (shapeContainer.shapePrimaryOptions != null)
        {
            options = shapeContainer.shapePrimaryOptions.fopt;
        }
        if (options != null)
        {
            // Property 390 is preferred for the image, and 260 is read only when 390 is absent.
            // ImageData is looked up only when a drawing group is present.
            OfficeArtRGFOPTE.Property blip =
                options.GetProperty((OfficeArtFOPTEOPID) 390);
            if (blip != null)
            {
                excelShape.BlipId = blip.Value;
                if (drawingGroup != null)
                {
                    excelShape.ImageData = drawingGroup.GetImageData(excelShape.BlipId);
                }
            }
            else
            {
                OfficeArtRGFOPTE.Property pictureBlip =
                options.GetProperty((OfficeArtFOPTEOPID) 260);
                if (pictureBlip != null)
                {
                    excelShape.BlipId = pictureBlip.Value;
                    if (drawingGroup != null)
                    {
                        excelShape.ImageData = drawingGroup.GetImageData(excelShape.BlipId);
                    }
                }
            }

            // This picture fill is overwritten further down whenever property 384 is present.
            if (excelShape.ImageData != null)
            {
                excelShape.FillType = MsoFillType.MSO_FILL_PICTURE;
            }
            OfficeArtRGFOPTE.Property rotation =
                options.GetProperty((OfficeArtFOPTEOPID) 4);
            if (rotation != null)
            {
                excelShape.RotateAngle = rotation.Value;
            }

            OfficeArtRGFOPTE.Property lineFlags =
                options.GetProperty((OfficeArtFOPTEOPID) 511);
            // When this property equals 524288, the line colour becomes Util.DEFAULT_EXCEL_BG and
            // property 448 is not read.
            if (lineFlags != null && lineFlags.Value == 524288)
            {
                excelShape.LineColorStruct.SetColor(Util.DEFAULT_EXCEL_BG);
                excelShape.IsLinePropertiesSet = true;
            }
            else
            {
                OfficeArtRGFOPTE.Property lineColor =
                    options.GetProperty((OfficeArtFOPTEOPID) 448);
                if (lineColor != null)
                {
                    // The raw value is stored first and then resolved against the drawing group's
                    // palette.
                    excelShape.LineColorStruct.SetValue(lineColor.Value);
                    excelShape.LineColorStruct.Resolve(drawingGroup.GetPalette());
                    excelShape.IsLinePropertiesSet = true;
                }
            }
            // Every line property that is found sets IsLinePropertiesSet, so the flag is true if
            // any one of them is present.
            OfficeArtRGFOPTE.Property lineWidth =
                options.GetProperty((OfficeArtFOPTEOPID) 459);
            if (lineWidth != null)
            {
                excelShape.LineWidthEMU = lineWidth.Value;
                excelShape.IsLinePropertiesSet = true;
            }
            OfficeArtRGFOPTE.Property lineDashing =
                options.GetProperty((OfficeArtFOPTEOPID) 462);
            if (lineDashing != null)
            {
                excelShape.ExcelLineDashing = (ShapeLineStyle) lineDashing.Value;
                excelShape.IsLinePropertiesSet = true;
            }
            OfficeArtRGFOPTE.Property lineStartCap =
                options.GetProperty((OfficeArtFOPTEOPID) 464);
            if (lineStartCap != null)
            {
                excelShape.ExcelStartCap = (CMLAnchorType) lineStartCap.Value;
                excelShape.IsLinePropertiesSet = true;
            }
            OfficeArtRGFOPTE.Property lineEndCap =
                options.GetProperty((OfficeArtFOPTEOPID) 465);
            if (lineEndCap != null)
            {
                excelShape.ExcelEndCap = (CMLAnchorType) lineEndCap.Value;
                excelShape.IsLinePropertiesSet = true;
            }
            OfficeArtRGFOPTE.Property fillFlags =
                options.GetProperty((OfficeArtFOPTEOPID) 447);
            // If this property is present with bit 0x10 clear, the fill becomes
            // Util.DEFAULT_EXCEL_BG and property 385 is ignored. If it is absent or the bit is
            // set, 385 gives the fill colour. Example: value 0x11 reads 385, while value 0x01 does
            // not.
            if (fillFlags != null && (fillFlags.Value & 0x10) == 0)
            {
                excelShape.FillColorStruct.SetColor(Util.DEFAULT_EXCEL_BG);
            }
            else
            {
                OfficeArtRGFOPTE.Property fillColor =
                options.GetProperty((OfficeArtFOPTEOPID) 385);
                if (fillColor != null)
                {
                    excelShape.FillColorStruct.SetValue(fillColor.Value);
                    excelShape.FillColorStruct.Resolve(drawingGroup.GetPalette());
                }
            }
            OfficeArtRGFOPTE.Property fillOpacity =
                options.GetProperty((OfficeArtFOPTEOPID) 386);
            if (fillOpacity != null)
            {
                excelShape.FillOpacity = fillOpacity.Value;
            }
            // The back colour is resolved with the fill colour as a second input, so the fill
            // colour has to be settled before this step.
            OfficeArtRGFOPTE.Property fillBackColor =
                options.GetProperty((OfficeArtFOPTEOPID) 387);
            if (fillBackColor != null)
            {
                excelShape.FillBackColorStruct.SetValue(fillBackColor.Value);
                excelShape.FillBackColorStruct.Resolve(drawingGroup.GetPalette(), excelShape.FillColorStruct.GetColor());
            }
            OfficeArtRGFOPTE.Property fillBackOpacity =
                options.GetProperty((OfficeArtFOPTEOPID) 388);
            if (fillBackOpacity != null)
            {
                excelShape.FillBackOpacity = fillBackOpacity.Value;
            }
            OfficeArtRGFOPTE.Property fillAngle =
                options.GetProperty((OfficeArtFOPTEOPID) 395);
            if (fillAngle != null)
            {
                excelShape.FillAngle = fillAngle.Value;
            }
            OfficeArtRGFOPTE.Property fillFocus =
                options.GetProperty((OfficeArtFOPTEOPID) 396);
            if (fillFocus != null)
            {
                excelShape.FillFocus = fillFocus.Value;
            }
            OfficeArtRGFOPTE.Property fillType =
                options.GetProperty((OfficeArtFOPTEOPID) 384);
            // Overrides any picture fill set above.
            if (fillType != null)
            {
                excelShape.FillType = (MsoFillType) fillType.Value;
            }
            OfficeArtRGFOPTE.Property fillToLeft =
                options.GetProperty((OfficeArtFOPTEOPID) 397);
            if (fillToLeft != null)
            {
                excelShape.FillToLeft = fillToLeft.Value;
            }
            OfficeArtRGFOPTE.Property fillToTop =
                options.GetProperty((OfficeArtFOPTEOPID) 398);
            if (fillToTop != null)
            {
                excelShape.FillToTop = fillToTop.Value;
            }
            OfficeArtRGFOPTE.Property fillToRight =
                options.GetProperty((OfficeArtFOPTEOPID) 399);
            if (fillToRight != null)
            {
                excelShape.FillToRight = fillToRight.Value;
            }
            OfficeArtRGFOPTE.Property fillToBottom =
                options.GetProperty((OfficeArtFOPTEOPID) 400);
            if (fillToBottom != null)
            {
                excelShape.FillToBottom = fillToBottom.Value;
            }
            OfficeArtRGFOPTE.Property geoText =
                options.GetProperty((OfficeArtFOPTEOPID) 192);
            if (geoText != null)
            {
                // new char[1] holds a single '\0', so Trim strips NUL characters from both ends,
                // and trailing '\r' is removed after that. Example: "Hi\r\0" becomes "Hi".
                excelShape.GeoText = geoText.StringValue.Trim(new char[1]).TrimEnd('\r');
            }
            OfficeArtRGFOPTE.Property geoTextFont =
                options.GetProperty((OfficeArtFOPTEOPID) 197);
            if (geoTextFont != null)
            {
                excelShape.GeoTextFont = geoTextFont.StringValue.Trim(new char[1]);
            }
            OfficeArtRGFOPTE.Property geoTextSize =
                options.GetProperty((OfficeArtFOPTEOPID) 195);
            if (geoTextSize != null)
            {
                excelShape.GeoTextSize = geoTextSize.Value;
            }
            OfficeArtRGFOPTE.Property geoTextFlags =
                options.GetProperty((OfficeArtFOPTEOPID) 255);
            if (geoTextFlags != null)
            {
                // The flags value is compared for equality, not masked, so any value other than
                // the three constants sets neither bold nor italic.
                if (ExcelShape.G_FONT_BOLD_ITALIC == geoTextFlags.Value)
                {
                    excelShape.GeoTextFBold = true;
                    excelShape.GeoTextFItalic = true;
                }
                else if (ExcelShape.G_FONT_BOLD == geoTextFlags.Value)
                {
                    excelShape.GeoTextFBold = true;
                }
                else if (ExcelShape.G_FONT_ITALIC == geoTextFlags.Value)
                {
                    excelShape.GeoTextFItalic = true;
                }
            }
            OfficeArtRGFOPTE.Property shadowType =
                options.GetProperty((OfficeArtFOPTEOPID) 512);
            // Shadow settings are read only when property 512 is absent or equals 0 or 2.
            if (shadowType == null || shadowType.Value == 0 || 2 == shadowType.Value)
            {
                OfficeArtRGFOPTE.Property shadowFlags =
                    options.GetProperty((OfficeArtFOPTEOPID) 575);
                if (shadowFlags != null)
                {
                    // ShadowOn needs the bit of value 2 set in both the low and the high 16 bits:
                    // 0x00020002 turns it on and 0x00000002 turns it off. >> binds tighter than &,
                    // and an absent flags property leaves ShadowOn unchanged.
                    bool shadowSet = (shadowFlags.Value & 2) == 2;
                    bool useShadowSet = (shadowFlags.Value >> 16 & 2) == 2;
                    if (useShadowSet && shadowSet)
                    {
                        excelShape.ShadowOn = true;
                    }
                    else
                    {
                        excelShape.ShadowOn = false;
                    }
                }
                OfficeArtRGFOPTE.Property shadowOpacity =
                    options.GetProperty((OfficeArtFOPTEOPID) 516);
                if (shadowOpacity != null)
                {
                    excelShape.ShadowOpacity = shadowOpacity.Value;
                }
                OfficeArtRGFOPTE.Property shadowOffsetX =
                    options.GetProperty((OfficeArtFOPTEOPID) 517);
                if (shadowOffsetX != null)
                {
                    excelShape.ShadowOffSetX = shadowOffsetX.Value;
                }
                OfficeArtRGFOPTE.Property shadowOffsetY =
                    options.GetProperty((OfficeArtFOPTEOPID) 518);
                if (shadowOffsetY != null)
                {
                    excelShape.ShadowOffSetY = shadowOffsetY.Value;
                }
                OfficeArtRGFOPTE.Property shadowColor =
                    options.GetProperty((OfficeArtFOPTEOPID) 513);
                if (shadowColor != null)
                {
                    excelShape.ShadowColorStruct.SetValue(shadowColor.Value);
                    excelShape.ShadowColorStruct.Resolve(drawingGroup.GetPalette());
                }
            }

            OfficeArtClientTextbox clientTextbox = shapeContainer.clientTextbox;
            // A client text box makes the shape a recorded text box unless its type is one of the
            // TEXT_* types listed; those record nothing.
            if (clientTextbox != null)
            {
                bool isWordArt = shapeProp.ShapeType == ShapeType.TEXT_ARCH_DOWN_CURVE ||
                       shapeProp.ShapeType == ShapeType.TEXT_ARCH_DOWN_POUR ||
                       shapeProp.ShapeType == ShapeType.TEXT_ARCH_UP_CURVE ||
                       shapeProp.ShapeType == ShapeType.TEXT_ARCH_UP_POUR ||
                       shapeProp.ShapeType == ShapeType.TEXT_BUTTON_CURVE ||
                       shapeProp.ShapeType == ShapeType.TEXT_BUTTON_POUR ||
                       shapeProp.ShapeType == ShapeType.TEXT_CAN_DOWN ||
                       shapeProp.ShapeType == ShapeType.TEXT_CAN_UP ||
                       shapeProp.ShapeType == ShapeType.TEXT_CASCADE_DOWN ||
                       shapeProp.ShapeType == ShapeType.TEXT_CASCADE_UP ||
                       shapeProp.ShapeType == ShapeType.TEXT_CHEVRON ||
                       shapeProp.ShapeType == ShapeType.TEXT_CHEVRON_INVERTED ||
                       shapeProp.ShapeType == ShapeType.TEXT_CIRCLE_CURVE ||
                       shapeProp.ShapeType == ShapeType.TEXT_CIRCLE_POUR ||
                       shapeProp.ShapeType == ShapeType.TEXT_CURVE ||
                       shapeProp.ShapeType == ShapeType.TEXT_CURVE_DOWN ||
                       shapeProp.ShapeType == ShapeType.TEXT_CURVE_UP ||
                       shapeProp.ShapeType == ShapeType.TEXT_DEFLATE ||
                       shapeProp.ShapeType ==
                       ShapeType.TEXT_DEFLATE_BOTTOM || shapeProp.ShapeType == ShapeType.TEXT_DEFLATE_INFLATE ||
                       shapeProp.ShapeType ==
                       ShapeType.TEXT_DEFLATE_INFLATED_EFLATE ||
                       shapeProp.ShapeType == ShapeType.TEXT_DEFLATE_TOP || shapeProp.ShapeType == ShapeType.TEXT_FADE_DOWN
                       || shapeProp.ShapeType ==
                       ShapeType.TEXT_FADE_LEFT || shapeProp.ShapeType == ShapeType.TEXT_FADE_RIGHT ||
                       shapeProp.ShapeType == ShapeType.TEXT_FADE_UP || shapeProp.ShapeType == ShapeType.TEXT_HEXAGON ||
                       shapeProp.ShapeType ==
                       ShapeType.TEXT_INFLATE || shapeProp.ShapeType == ShapeType.TEXT_INFLATE_BOTTOM ||
                       shapeProp.ShapeType ==
                       ShapeType.TEXT_INFLATE_TOP || shapeProp.ShapeType == ShapeType.TEXT_OCTAGON ||
                       shapeProp.ShapeType == ShapeType.TEXT_ONCURVE ||
                       shapeProp.ShapeType == ShapeType.TEXT_ONRING || shapeProp.ShapeType == ShapeType.TEXT_PLAIN_TEXT ||
                       shapeProp.ShapeType ==
                       ShapeType.TEXT_RING || shapeProp.ShapeType == ShapeType.TEXT_RING_INSIDE ||
                       shapeProp.ShapeType ==
                       ShapeType.TEXT_RING_OUTSIDE || shapeProp.ShapeType == ShapeType.TEXT_SIMPLE ||
                       shapeProp.ShapeType == ShapeType.TEXT_SLANT_DOWN ||
                       shapeProp.ShapeType == ShapeType.TEXT_SLANT_UP || shapeProp.ShapeType == ShapeType.TEXT_STOP ||
                       shapeProp.ShapeType ==
                       ShapeType.TEXT_TRIANGLE || shapeProp.ShapeType == ShapeType.TEXT_TRIANGLE_INVERTED ||
                       shapeProp.ShapeType ==
                       ShapeType.TEXT_WAVE || shapeProp.ShapeType == ShapeType.TEXT_WAVE1 ||
                       shapeProp.ShapeType == ShapeType.TEXT_WAVE2 ||
                       shapeProp.ShapeType == ShapeType.TEXT_WAVE3 || shapeProp.ShapeType == ShapeType.TEXT_WAVE4;
                if (!isWordArt)
                {
                    // The index is stored, not the shape; group shapes arrive here with -1.
                    textBoxShapeIndexes.Add(index);
                    textBoxCount++;
                }
            }

            OfficeArtRGFOPTE.Property shapePath =
                options.GetProperty((OfficeArtFOPTEOPID) 324);
            if (shapePath != null)
            {
                excelShape.Path = (MsoShapePath) shapePath.Value;
            }
            OfficeArtRGFOPTE.Property geoLeft =
                options.GetProperty((OfficeArtFOPTEOPID) 320);
            if (geoLeft != null)
            {
                excelShape.GeoLeft = geoLeft.Value;
            }
            OfficeArtRGFOPTE.Property geoTop =
                options.GetProperty((OfficeArtFOPTEOPID) 321);
            if (geoTop != null)
            {
                excelShape.GeoTop = geoTop.Value;
            }
            OfficeArtRGFOPTE.Property geoRight =
                options.GetProperty((OfficeArtFOPTEOPID) 322);
            if (geoRight != null)
            {
                excelShape.GeoRight = geoRight.Value;
            }
            OfficeArtRGFOPTE.Property geoBottom =
                options.GetProperty((OfficeArtFOPTEOPID) 323);
            if (geoBottom != null)
            {
                excelShape.GeoBottom = geoBottom.Value;
            }
            OfficeArtRGFOPTE.Property vertices =
                options.GetProperty((OfficeArtFOPTEOPID) 325);
            if (vertices != null)
            {
                byte[] complexData = vertices.ComplexData;
                if (complexData != null)
                {
                    // The point count comes from bytes 0–1 and the element size from bytes 4–5;
                    // bytes 2–3 are not read. With size 8, each point is two 4-byte values and the
                    // data must be exactly 6 + 8·count bytes, so 3 points need 30 bytes. Any other
                    // size or length leaves GPoints unset.
                    int pointCount = LittleEndianConverter.ToInt(complexData[0], complexData[1]);
                    int elementSize = LittleEndianConverter.ToInt(complexData[4], complexData[5]);
                    if (8 == elementSize && 6 + pointCount * elementSize == complexData.Length)
                    {
                        System.Drawing.Point[] array = new System.Drawing.Point[pointCount];
                        int offset = 6;
                        for (int i = 0; i < pointCount; i++)
                        {
                            int x = LittleEndianConverter.ToInt(complexData[offset], complexData[offset + 1],
                                complexData[offset + 2], complexData[offset + 3]);
                            offset += 4;
                            int y = LittleEndianConverter.ToInt(complexData[offset], complexData[offset + 1],
                                complexData[offset + 2], complexData[offset + 3]);
                            offset += 4;
                            array[i] = new System.Drawing.Point(x, y);
                        }
                        excelShape.GPoints = array;
                    }
                    else if (65520 == elementSize && 6 + pointCount * 4 == complexData.Length)
                    {
                        // Element size 65520 packs each point as two 2-byte values, so 3 points
                        // need 6 + 12 = 18 bytes.
                        System.Drawing.Point[] array2 = new System.Drawing.Point[pointCount];
                        int offset2 = 6;
                        for (int j = 0; j < pointCount; j++)
                        {
                            int x2 = LittleEndianConverter.ToInt(complexData[offset2], complexData[offset2 + 1]);
                            offset2 += 2;
                            int y2 = LittleEndianConverter.ToInt(complexData[offset2], complexData[offset2 + 1]);
                            offset2 += 2;
                            array2[j] = new System.Drawing.Point(x2, y2);
                        }

                        excelShape.GPoints = array2;
                    }
                }
            }

            OfficeArtRGFOPTE.Property segmentInfo =
                options.GetProperty((OfficeArtFOPTEOPID) 326);
            if (segmentInfo != null && segmentInfo.ComplexData != null)
            {
                // Reads the same header layout as little-endian UInt16s: count, an unused word,
                // then element size. Only size 2 with exactly 6 + 2·count bytes is decoded, so 4
                // segments need 14 bytes. Each MsoPathEscapeInfo.Read consumes its entry from the
                // same reader.
                BinaryReader binaryReader = new BinaryReader(new MemoryStream(segmentInfo.ComplexData));
                int segmentCount = binaryReader.ReadUInt16();
                binaryReader.ReadUInt16();
                int segmentSize = binaryReader.ReadUInt16();
                if (2 == segmentSize && 6 + segmentCount * segmentSize == segmentInfo.ComplexData.Length)
                {
                    MsoPathEscapeInfo[] array3 = new MsoPathEscapeInfo[segmentCount];
                    for (int k = 0; k < array3.Length; k++)
                    {
                        array3[k] = new MsoPathEscapeInfo();
                        array3[k].Read(binaryReader);
                    }

                    excelShape.GraphicsSegmentInfo = array3;
                }

                binaryReader.Close();
            }
            OfficeArtRGFOPTE.Property shapeName =
                options.GetProperty((OfficeArtFOPTEOPID) 896);
            if (shapeName != null)
            {
                // ApplyObjects gives a chart shape a default name only when this left Name empty.
                excelShape.Name = shapeName.StringValue;
            }
        }

        // The root call passes a parent with no group properties, so shapes directly under the top
        // group count as top-level and take the client anchor. Members of nested groups take their
        // child anchor.
        bool isTopLevel = parent == null || null == groupProps;
        if (isTopLevel)
        {
            OfficeArtClientAnchorSheet officeArtClientAnchorSheet =
                shapeContainer.clientAnchor as OfficeArtClientAnchorSheet;
            // A clientAnchor of another type, or none at all, leaves the position unset.
            if (officeArtClientAnchorSheet != null)
            {
                // SpreadWin copies each edge as a whole part plus an offset; other products copy
                // the single edge value.
                if (isSpreadWin)
                {
                    excelShape.Left_New = officeArtClientAnchorSheet.Left_New;
                    excelShape.LeftOffset = officeArtClientAnchorSheet.LeftOffset;
                }
                else
                {
                    excelShape.Left = officeArtClientAnchorSheet.Left;
                }

                if (isSpreadWin)
                {
                    excelShape.RightOffset = officeArtClientAnchorSheet.RightOffSet;
                    excelShape.Right_New = officeArtClientAnchorSheet.Right_New;
                }
                else
                {
                    excelShape.Right = officeArtClientAnchorSheet.Right;
                }
                if (isSpreadWin)
                {
                    excelShape.TopOffset = officeArtClientAnchorSheet.TopOffset;
                    excelShape.Top_New = officeArtClientAnchorSheet.Top_New;
                }
                else
                {
                    excelShape.Top = officeArtClientAnchorSheet.Top;
                }
                if (isSpreadWin)
                {
                    excelShape.BottomOffset = officeArtClientAnchorSheet.BottomOffset;
                    excelShape.Bottom_New = officeArtClientAnchorSheet.Bottom_New;
                }
                else
                {
                    excelShape.Bottom = officeArtClientAnchorSheet.Bottom;
                }

                excelShape.Anchor = officeArtClientAnchorSheet.Anchor;
            }
            // A chart anchor's lx1, lx2, ly1 and ly2 go to left, right, top and bottom, with no
            // offsets and no Anchor value.
            OfficeArtClientAnchorChart officeArtClientAnchorChart =
                shapeContainer.clientAnchor as OfficeArtClientAnchorChart;
            if (officeArtClientAnchorChart != null)
            {
                if (isSpreadWin)
                {
                    excelShape.Left_New = officeArtClientAnchorChart.lx1;
                    excelShape.Right_New = officeArtClientAnchorChart.lx2;
                    excelShape.Top_New = officeArtClientAnchorChart.ly1;
                    excelShape.Bottom_New = officeArtClientAnchorChart.ly2;
                }
                else
                {
                    excelShape.Left = officeArtClientAnchorChart.lx1;
                    excelShape.Right = officeArtClientAnchorChart.lx2;
                    excelShape.Top = officeArtClientAnchorChart.ly1;
                    excelShape.Bottom = officeArtClientAnchorChart.ly2;
                }
            }
        }
        else
        {
            // Child coordinates become fractions of the group rectangle. Example: a group with
            // xLeft 0 and xRight 1000 and a child with xLeft 250 and xRight 750 give Left 0.25 and
            // Right 0.75; for SpreadWin that is Left_New 0 and LeftOffset 0.25. A zero-size group
            // divides by zero in double arithmetic, which gives Infinity or NaN, not an exception.
            OfficeArtChildAnchor childAnchor = shapeContainer.childAnchor;
            if (isSpreadWin)
            {
                double left = (childAnchor.xLeft - groupProps.xLeft) / (double) (groupProps.xRight - groupProps.xLeft);
                double right = (childAnchor.xRight - groupProps.xLeft) / (double) (groupProps.xRight - groupProps.xLeft);
                double top = (childAnchor.yTop - groupProps.yTop) / (double) (groupProps.yBottom - groupProps.yTop);
                double bottom = (childAnchor.yBottom - groupProps.yTop) / (double) (groupProps.yBottom - groupProps.yTop);
                excelShape.Left_New = (int) left;
                excelShape.LeftOffset = left - (int) left;
                excelShape.Right_New = (int) right;
                excelShape.RightOffset = right - (int) right;
                excelShape.Top_New = (int) top;
                excelShape.TopOffset = top - (int) top;
                excelShape.Bottom_New = (int) bottom;
                excelShape.BottomOffset = bottom - (int) bottom;
            }
            else
            {
                excelShape.Left = (childAnchor.xLeft - groupProps.xLeft) / (double) (groupProps.xRight - groupProps.xLeft);
                excelShape.Right = (childAnchor.xRight - groupProps.xLeft) / (double) (groupProps.xRight - groupProps.xLeft);
                excelShape.Top = (childAnchor.yTop - groupProps.yTop) / (double) (groupProps.yBottom - groupProps.yTop);
                excelShape.Bottom = (childAnchor.yBottom - groupProps.yTop) / (double) (groupProps.yBottom - groupProps.yTop);
            }

            excelShape.Parent = parent;
            // Nested shapes take their parent's anchor, so the top-level group decides how the
            // whole group is anchored.
            excelShape.Anchor = parent.Anchor;
        }

        return excelShape;
    }

    /// <summary>
    /// Appends shapes to result in pre-order. A plain shape is added where it stands, while a
    /// nested group adds its own shape and then recurses, so its members follow it. Element 0 of
    /// each rgfb is never made a shape here: a nested group's shape is built from
    /// GetFirstSpContainer instead, and that container's shapeGroup gives the coordinate frame for
    /// the members.
    /// </summary>
    private void ReadGroup(OfficeArtSpgrContainer group, ExcelShape parent, OfficeArtFSPGR groupProps, ArrayList result)
    {
        if (group == null)
        {
            return;
        }
        IOfficeDrawingStructure[] rgfb = group.rgfb;
        if (rgfb == null)
        {
            return;
        }

        for (int index = 1, count = rgfb.Length; index < count; index++)
        {
            // OLE shapes are passed over without a shape, and so is any entry that is neither a
            // shape nor a group.
            OfficeArtSpContainer officeArtSpContainer = rgfb[index] as OfficeArtSpContainer;
            if (officeArtSpContainer != null && !IsOleShape(officeArtSpContainer))
            {
                // result.Count is the index this shape gets once added, which CreateShape records
                // for text boxes.
                ExcelShape excelShape = CreateShape(result.Count, officeArtSpContainer, parent, groupProps);
                excelShape.IsGroup = false;
                result.Add(excelShape);
                continue;
            }

            OfficeArtSpgrContainer officeArtSpgrContainer = rgfb[index] as OfficeArtSpgrContainer;
            if (officeArtSpgrContainer == null)
            {
                continue;
            }

            OfficeArtSpContainer firstSpContainer = officeArtSpgrContainer.GetFirstSpContainer();
            OfficeArtFSPGR shapeGroup = firstSpContainer.shapeGroup;
            // Group shapes are created with index -1 and are not checked for OLE.
            ExcelShape item = CreateShape(-1, firstSpContainer, parent, groupProps);
            item.IsGroup = true;
            result.Add(item);
            ReadGroup(officeArtSpgrContainer, item, shapeGroup, result);
        }
    }
}
