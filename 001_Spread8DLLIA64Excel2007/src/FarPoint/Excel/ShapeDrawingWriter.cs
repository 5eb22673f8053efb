/*
 * Builds the OfficeArt drawing for one sheet's shapes, together with the BIFF8 OBJ and TXO records
 * that go with them. A caller hands over the shapes with SetShapes and then calls
 * CreateDrawingRecords. That method first gives each shape that has an image a blip id from the
 * owning container. It then builds one shape container per shape and wraps them, after a patriarch
 * group, in a drawing container. Finally it appends to the two caller lists an OBJ per shape, plus
 * a TXO, text and runs record for each shape that carries a text box. Each record header's length
 * is set only after its children are attached, because it is taken from the record's own Size less
 * the 8-byte header.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml.Serialization;
using System.IO;
using System.Drawing;

namespace FarPoint.Excel
{
     
    /// <summary>
    /// Bound to one owner for its whole life; it keeps the last shape array passed to SetShapes and
    /// uses it on every later CreateDrawingRecords call.
    /// </summary>
    internal class ShapeDrawingWriter
    {
        /// <summary>
        /// Shapes for the next CreateDrawingRecords call; null or empty makes that call return
        /// null. CreateDrawingRecords writes blip ids into these shapes.
        /// </summary>
        private ExcelShape[] excelShapes = null;
        /// <summary>
        /// Supplies picture indexes for blip ids, and the Fonts and FontColors lists that
        /// CreateTxoRuns searches.
        /// </summary>
        private CommonDGContainers owner;

        public ShapeDrawingWriter(CommonDGContainers owner)
        {
            this.owner = owner;
        }

        /// <summary>
        /// Stores the array itself, not a copy, so blip ids assigned later land on the caller's own
        /// shape objects.
        /// </summary>
        public void SetShapes(ExcelShape[] shapes)
        {
            this.excelShapes = shapes;
        }

        /// <summary>
        /// Returns null, leaving both lists untouched, when there are no shapes; the list checks
        /// come first, so a null list throws even then. OBJ records go into records in shape order,
        /// and each text-box shape adds three records to txoRecords in the order TXO, text, runs.
        /// </summary>
        public OfficeArtDgContainer CreateDrawingRecords(int dgCount, List<IBiff8Structure> records, List<IBiff8Structure> txoRecords, ISupportedProduct sheet)
        {
            if (records == null) throw new ArgumentNullException(ExceptionStrings.ResourceManager.GetString("PriraLio.NullObjRecordListOrTxoRecordList"));
            if (txoRecords == null) throw new ArgumentNullException(ExceptionStrings.ResourceManager.GetString("PriraLio.NullObjRecordListOrTxoRecordList"));
            if (excelShapes == null || excelShapes.Length == 0) return null;

            // Blip ids are assigned before the containers are built because the fill options
            // branch on BlipId being -1. The owner's picture index starts at 0 and the id is one
            // more, so index 0 gives blip id 1. Shapes without an image keep the BlipId they
            // already had.
            for (int i = 0; i < excelShapes.Length; i++)
            {
                if (excelShapes[i].Image != null)
                {
                    excelShapes[i].BlipId = this.owner.GetPictureIndex(excelShapes[i].Image) + 1;
                }
            }

            List<OfficeArtSpContainer> shapeContainers = this.CreateShapeContainers(excelShapes, sheet);
            if (shapeContainers == null) return null;

            OfficeArtDgContainer dgContainer = ShapeDrawingWriter.CreateDgContainer(dgCount, shapeContainers);

            // HasClientTextbox is the same test CreateShapeContainers uses to attach a client
            // textbox, so every container given a textbox gets its TXO records here.
            for (int i = 0; i < excelShapes.Length; i++)
            {
                records.Add(this.CreateObj(excelShapes[i]));
                if (this.HasClientTextbox(excelShapes[i]))
                {
                    txoRecords.Add(this.CreateTxo(excelShapes[i]));
                    txoRecords.Add(this.CreateTxoText(excelShapes[i]));
                    txoRecords.Add(this.CreateTxoRuns(excelShapes[i]));
                }
            }

            return dgContainer;
        }

        /// <summary>
        /// Wraps the shape containers in a drawing container: an FDG record, then a group container
        /// holding the patriarch first and the shapes after it. Throws when the list is null.
        /// </summary>
        public static OfficeArtDgContainer CreateDgContainer(int dgCount, List<OfficeArtSpContainer> shapeContainers)
        {
            if (shapeContainers == null) throw new ArgumentNullException(ExceptionStrings.ResourceManager.GetString("PriraLio.NullShapeContainerRecord"));
            

            OfficeArtDgContainer dgContainer = new OfficeArtDgContainer();

            OfficeArtFDG drawingData = new OfficeArtFDG();
            drawingData.rh = new OfficeArtRecordHeader();
            // The drawing's instance is one more than dgCount, so dgCount 0 gives 1.
            drawingData.rh.recInstance = (UInt16)(dgCount + 1);
            drawingData.rh.recLen = 8;
            drawingData.rh.recType = drawingData.OfficeDrawingType;
            drawingData.rh.recVer = 0;
            // Counts include the patriarch. With 3 shapes, csp is 4 and spidCur is 1024 + 3 =
            // 1027; 1024 is also the spid the patriarch gets.
            drawingData.csp = (uint)(shapeContainers.Count + 1);
            drawingData.spidCur = (uint)(1024 + shapeContainers.Count);
            dgContainer.drawingData = drawingData;

            OfficeArtSpgrContainer groupShape = new OfficeArtSpgrContainer();
            // The patriarch goes in first, so the shapes follow it in list order.
            groupShape.AddFileBlock(ShapeDrawingWriter.CreatePatriarchContainer());         
            
            for (int i = 0; i < shapeContainers.Count; i++)
                groupShape.AddFileBlock(shapeContainers[i]);
            groupShape.rh = new OfficeArtRecordHeader();
            groupShape.rh.recInstance = 0;
            // Taken only after all children are added, since Size covers them; recLen leaves out
            // the 8-byte header.
            groupShape.rh.recLen = (uint)(groupShape.Size - 8);
            groupShape.rh.recType = groupShape.OfficeDrawingType;
            groupShape.rh.recVer = 15;
            dgContainer.groupShape = groupShape;
            

            dgContainer.rh = new OfficeArtRecordHeader();
            dgContainer.rh.recInstance = 0;
            // Computed last, after drawingData and groupShape are set, so the container's length
            // covers both.
            dgContainer.rh.recLen = (uint)(dgContainer.Size - 8);
            dgContainer.rh.recType = dgContainer.OfficeDrawingType;
            dgContainer.rh.recVer = 15;

            return dgContainer;
        }
        
        /// <summary>
        /// Builds one shape container per shape, in array order. The caller passes the field
        /// itself, so shapes[i] and this.excelShapes[i] are the same shape. Each container gets an
        /// FSP, an option table, a sheet anchor, empty client data and, for text-box shapes, an
        /// empty client textbox.
        /// </summary>
        private List<OfficeArtSpContainer> CreateShapeContainers(ExcelShape[] shapes, ISupportedProduct sheet)
        {
            if (shapes == null) return null;
            List<OfficeArtSpContainer> shapeContainers = new List<OfficeArtSpContainer>();
            
            for (int i = 0; i < shapes.Length; i++)
            {
                OfficeArtSpContainer shapeContainer = new OfficeArtSpContainer();
                OfficeArtFSP shapeProp = new OfficeArtFSP();
                shapeProp.rh = new OfficeArtRecordHeader();
                // The shape type goes into both the header instance and ShapeType; spid is the
                // shape's own Id.
                shapeProp.rh.recInstance = (ushort)shapes[i].Type;
                shapeProp.rh.recLen = 8;
                shapeProp.rh.recType = shapeProp.OfficeDrawingType;
                shapeProp.rh.recVer = 2;
                shapeProp.ShapeType = shapes[i].Type;
                shapeProp.spid = (uint)shapes[i].Id;
                shapeProp.fBackground = false;
                shapeProp.fChild = false;
                shapeProp.fConnector = false;
                shapeProp.fDeleted = false;
                shapeProp.fFlipH = shapes[i].FlippedHorizontal;
                shapeProp.fFlipV = shapes[i].FlippedVertical;
                shapeProp.fGroup = false;
                // Every regular shape has an anchor and a shape type, unlike the patriarch, which
                // turns both off.
                shapeProp.fHaveAnchor = true;
                shapeProp.fHaveMaster = false;
                shapeProp.fHaveSpt = true;
                shapeProp.fOleShape = false;
                shapeProp.fPatriarch = false;

                shapeContainer.shapeProp = shapeProp;

                // Most options are added only when the shape's value differs from the one it is
                // compared against, so a shape left at those values gets a short table.
                // BoolProperties, FillType and LineStyleBooleanProperties are written for every
                // shape.
                OfficeArtRGFOPTE fopt = new OfficeArtRGFOPTE();
                if (shapes[i].RotateAngle != 0)
                    fopt.SetProperty(OfficeArtFOPTEOPID.Rotation, shapes[i].RotateAngle);
                fopt.SetProperty(OfficeArtFOPTEOPID.BoolProperties , 0x80008);
           
                // The GeoText options apply only to TEXT_PLAIN_TEXT shapes; the font style is
                // written only when a font name is set, the same test as for the font itself.
                if (ShapeType.TEXT_PLAIN_TEXT == shapes[i].Type && string.Empty != shapes[i].GeoText)
                {
                    fopt.SetProperty(OfficeArtFOPTEOPID.GeoTextUnicode, shapes[i].GeoText);
                }
                if (ShapeType.TEXT_PLAIN_TEXT == shapes[i].Type && 0x240000 != shapes[i].GeoTextSize)
                {
                    fopt.SetProperty(OfficeArtFOPTEOPID.GeoTextSize, shapes[i].GeoTextSize);
                }
                if (ShapeType.TEXT_PLAIN_TEXT == shapes[i].Type && string.Empty != shapes[i].GeoTextFont)
                {
                    fopt.SetProperty(OfficeArtFOPTEOPID.GeoTextFont, shapes[i].GeoTextFont);
                }
                if (ShapeType.TEXT_PLAIN_TEXT == shapes[i].Type && string.Empty != shapes[i].GeoTextFont)
                {
                    int fStyle = (int)ExcelShape.G_FONT_REGULAR;
                    // Bold with italic is tested first, so a shape that is both gets
                    // G_FONT_BOLD_ITALIC rather than G_FONT_BOLD.
                    if (shapes[i].GeoTextFBold && shapes[i].GeoTextFItalic)
                        fStyle = ExcelShape.G_FONT_BOLD_ITALIC;
                    else if (shapes[i].GeoTextFBold)
                        fStyle = ExcelShape.G_FONT_BOLD;
                    else if (shapes[i].GeoTextFItalic)
                        fStyle = ExcelShape.G_FONT_ITALIC;
                    fopt.SetProperty(OfficeArtFOPTEOPID.GeoTextFStyle, fStyle);
                }
                // Path, point array and segment array go together: all three are written only when
                // both GPoints and GraphicsSegmentInfo are set, so having one without the other
                // writes none of them.
                if (this.excelShapes[i].GPoints != null && this.excelShapes[i].GraphicsSegmentInfo != null)
                {
                    fopt.SetProperty(OfficeArtFOPTEOPID.ShapePath, (int)this.excelShapes[i].Path);
                }
                
                if (this.excelShapes[i].GPoints != null && this.excelShapes[i].GraphicsSegmentInfo != null)
                {
                    // Array layout: the element count, the same count again, and an element size
                    // of 8, each as 16 bits, then X followed by Y for each point. Three points
                    // give a 6-byte header followed by the three pairs.
                    MemoryStream ms = new MemoryStream();
                    BinaryWriter wr = new BinaryWriter(ms);
                    wr.Write((UInt16)this.excelShapes[i].GPoints.Length);
                    wr.Write((UInt16)this.excelShapes[i].GPoints.Length);
                    wr.Write((UInt16)sizeof(long));
                    for (int j = 0; j < this.excelShapes[i].GPoints.Length; j++)
                    {
                        wr.Write(this.excelShapes[i].GPoints[j].X);
                        wr.Write(this.excelShapes[i].GPoints[j].Y);
                    }
                    fopt.SetProperty(OfficeArtFOPTEOPID.GeometryTextUnicode, ms.ToArray());
                    wr.Close();
                    ms.Close();
                }
                if (this.excelShapes[i].GPoints != null && this.excelShapes[i].GraphicsSegmentInfo != null)
                {
                    MemoryStream ms = new MemoryStream();
                    BinaryWriter wr = new BinaryWriter(ms);
                    // Same header layout with an element size of 2; each segment entry is written
                    // by its own Write.
                    wr.Write((UInt16)this.excelShapes[i].GraphicsSegmentInfo.Length);
                    wr.Write((UInt16)this.excelShapes[i].GraphicsSegmentInfo.Length);
                    wr.Write((UInt16)sizeof(UInt16));
                    for (int j = 0; j < this.excelShapes[i].GraphicsSegmentInfo.Length; j++)
                    {
                        this.excelShapes[i].GraphicsSegmentInfo[j].Write(wr);
                    }
                    fopt.SetProperty(OfficeArtFOPTEOPID.GeometryTextUnicodeLength, ms.ToArray());
                    wr.Close();
                    ms.Close();
                }
                if (shapes[i].Type == ShapeType.NOTCHED_CIRCULAR_ARROW)
                {
                    // Notched circular arrows get an AdjustValue entry holding an empty byte
                    // array.
                    List<byte> connectorAngles = new List<byte>();
                    fopt.SetProperty(OfficeArtFOPTEOPID.AdjustValue, connectorAngles.ToArray());
                }
                
                fopt.SetProperty(OfficeArtFOPTEOPID.FillType, (int)shapes[i].FillType);
                // Fill colors, angle and focus are written only for shapes without a blip (BlipId
                // -1) or for picture shapes, so a non-picture shape filled with a blip skips them.
                // A color counts as changed when its color key differs from the default's key.
                if (-1 == shapes[i].BlipId || shapes[i] is ExcelPictShape)
                { 
                    if (Util.GetColorKey(ExcelShape.DEFAULT_FILL_COLOR) != Util.GetColorKey(shapes[i].FillColorStruct.GetColor()))
                        fopt.SetProperty(OfficeArtFOPTEOPID.FillColor, shapes[i].FillColorStruct.ToRgb());
                }
                if (65535 != shapes[i].FillOpacity)
                    fopt.SetProperty(OfficeArtFOPTEOPID.FillOpacity, shapes[i].FillOpacity);
                if (-1 == shapes[i].BlipId || shapes[i] is ExcelPictShape)
                { 
                    if (Util.GetColorKey(ExcelShape.DEFAULT_FILL_BACK_COLOR) != Util.GetColorKey(shapes[i].FillBackColorStruct.GetColor()))
                        fopt.SetProperty(OfficeArtFOPTEOPID.FillBackColor, shapes[i].FillBackColorStruct.ToRgb());
                }
                if (65535 != shapes[i].FillBackOpacity)
                    fopt.SetProperty(OfficeArtFOPTEOPID.FillBackOpacity, shapes[i].FillBackOpacity);
                // Picture shapes store their blip id under FillPattern; other shapes store it
                // under FillBlip.
                if (-1 != shapes[i].BlipId)
                {
                    if (shapes[i] is ExcelPictShape)
                        fopt.SetProperty(OfficeArtFOPTEOPID.FillPattern, shapes[i].BlipId, true);
                    else
                        fopt.SetProperty(OfficeArtFOPTEOPID.FillBlip, shapes[i].BlipId, true);
                }

                if (-1 == shapes[i].BlipId || shapes[i] is ExcelPictShape)
                {
                    if (shapes[i].FillAngle != 0)
                        fopt.SetProperty(OfficeArtFOPTEOPID.FillAngle, shapes[i].FillAngle);
                }
                if (-1 == shapes[i].BlipId || shapes[i] is ExcelPictShape)
                {
                    if (shapes[i].FillFocus != 0)
                        fopt.SetProperty(OfficeArtFOPTEOPID.FillFocus, shapes[i].FillFocus);
                    // A shade-shape fill sets all four FillTo sides to 32768.
                    if (MsoFillType.MSO_FILL_SHADE_SHAPE == shapes[i].FillType)
                    {
                        fopt.SetProperty(OfficeArtFOPTEOPID.FillToLeft, 32768);
                        fopt.SetProperty(OfficeArtFOPTEOPID.FillToTop, 32768);
                        fopt.SetProperty(OfficeArtFOPTEOPID.FillToRight, 32768);
                        fopt.SetProperty(OfficeArtFOPTEOPID.FillToBottom, 32768);
                    }
                }
                // These run after the shade-shape block, so for such a fill any nonzero side is
                // set a second time, with the shape's own value, after the 32768.
                if (shapes[i].FillToLeft != 0)
                    fopt.SetProperty(OfficeArtFOPTEOPID.FillToLeft, shapes[i].FillToLeft);
                if (shapes[i].FillToTop != 0)
                    fopt.SetProperty(OfficeArtFOPTEOPID.FillToTop, shapes[i].FillToTop);
                if (shapes[i].FillToRight != 0)
                    fopt.SetProperty(OfficeArtFOPTEOPID.FillToRight, shapes[i].FillToRight);
                if (shapes[i].FillToBottom != 0)
                    fopt.SetProperty(OfficeArtFOPTEOPID.FillToBottom, shapes[i].FillToBottom);
             
                // A shape with no image, or a picture, whose fill color matches
                // Util.DEFAULT_EXCEL_BG gets 0x100000. Otherwise a picture gets 0x100010, and any
                // other shape writes no fill-style flags.
                if ((this.excelShapes[i].Image == null || shapes[i] is ExcelPictShape)
                    && Util.GetColorKey(this.excelShapes[i].FillColorStruct.GetColor()) == Util.GetColorKey(Util.DEFAULT_EXCEL_BG))
                {
                    fopt.SetProperty(OfficeArtFOPTEOPID.FillStyleBooleanProperties, 0x100000);
                }
                else if (shapes[i] is ExcelPictShape)
                {
                    fopt.SetProperty(OfficeArtFOPTEOPID.FillStyleBooleanProperties, 0x100010);
                }
                       
                // Line color, width, dashing and caps are each written only when they differ from
                // the default color, 9525, solid or None respectively.
                if (Util.GetColorKey(ExcelShape.DEFAULT_LINE_COLOR) != Util.GetColorKey(shapes[i].LineColorStruct.GetColor()))
                {
                    fopt.SetProperty(OfficeArtFOPTEOPID.LineColor, shapes[i].LineColorStruct.ToRgb());
                }
                if (9525 != shapes[i].LineWidthEMU)
                {
                    fopt.SetProperty(OfficeArtFOPTEOPID.LineWidth, shapes[i].LineWidthEMU);
                }
                if (shapes[i].ExcelLineDashing != ShapeLineStyle.msolineSolid)
                {
                    fopt.SetProperty(OfficeArtFOPTEOPID.LineDashing, (int)shapes[i].ExcelLineDashing);
                }
                if (shapes[i].ExcelStartCap != CMLAnchorType.None)
                {
                    fopt.SetProperty(OfficeArtFOPTEOPID.LineStartCap, (int)shapes[i].ExcelStartCap);
                }
                if (shapes[i].ExcelEndCap != CMLAnchorType.None)
                {
                    fopt.SetProperty(OfficeArtFOPTEOPID.LineEndCap, (int)shapes[i].ExcelEndCap);
                }
                // A line colored like the sheet background, or of zero width, gets 0x80000; every
                // other line gets 0x80008.
                if (Util.GetColorKey(this.excelShapes[i].LineColorStruct.GetColor()) == Util.GetColorKey(Util.DEFAULT_EXCEL_BG) || shapes[i].LineWidthEMU == 0)
                {
                    fopt.SetProperty(OfficeArtFOPTEOPID.LineStyleBooleanProperties, 0x80000);
                }
                else
                {
                    fopt.SetProperty(OfficeArtFOPTEOPID.LineStyleBooleanProperties, 0x80008);
                }

                if (!String.IsNullOrEmpty(this.excelShapes[i].Name))
                {
                    fopt.SetProperty(OfficeArtFOPTEOPID.ShapeName, this.excelShapes[i].Name);
                }
                // A note is written hidden when either Visibility or Show is false; a visible note
                // writes no group-shape flags.
                if (this.excelShapes[i] is ExcelNoteShape)
                {
                    ExcelNoteShape noteShape = (ExcelNoteShape)this.excelShapes[i];
                    if (!noteShape.Visibility || !noteShape.Show)
                    {
                        fopt.SetProperty(OfficeArtFOPTEOPID.GroupShapeBooleanProperties, 0x20002);
                    }
                }
                
                // Every shadow option depends on ShadowOn: with it off nothing shadow-related is
                // written. With it on, the style flags are written even when every other shadow
                // value is at its default.
                if (shapes[i].ShadowOn)//If Shadow is On
                {
                    if (shapes[i].ShadowType != MsoShadowType.OUTER)
                    {
                        fopt.SetProperty(OfficeArtFOPTEOPID.ShadowType, (int)shapes[i].ShadowType);
                    }
                    if (Util.GetColorKey(ExcelShape.DEFAULT_SHADOW_COLOR) != Util.GetColorKey(shapes[i].ShadowColorStruct.GetColor()))
                    {
                        fopt.SetProperty(OfficeArtFOPTEOPID.ShadowColor, shapes[i].ShadowColorStruct.ToRgb());
                    }
                    if (65535 != shapes[i].ShadowOpacity)
                    {
                        fopt.SetProperty(OfficeArtFOPTEOPID.ShadowOpacity, shapes[i].ShadowOpacity);
                    }
                    if (25400 !=  shapes[i].ShadowOffSetX)
                    {
                      fopt.SetProperty(OfficeArtFOPTEOPID.ShadowOffsetX, shapes[i].ShadowOffSetX);
                    }
                    if (25400 != shapes[i].ShadowOffSetY)
                    {
                        fopt.SetProperty(OfficeArtFOPTEOPID.ShadowOffsetY, shapes[i].ShadowOffSetY);
                    }
                    fopt.SetProperty(OfficeArtFOPTEOPID.ShadowStyleBooleanProperties, ExcelShape.SHADOW_ON);
                }
                shapeContainer.shapePrimaryOptions = new OfficeArtFOPT();
                shapeContainer.shapePrimaryOptions.fopt = fopt;
                shapeContainer.shapePrimaryOptions.rh = new OfficeArtRecordHeader();
                // The header instance is the number of option entries, 0 for an empty table;
                // recLen is taken here because the table is now complete.
                shapeContainer.shapePrimaryOptions.rh.recInstance = (ushort)(null == fopt.rgfopte ? 0 : fopt.rgfopte.Length);
                shapeContainer.shapePrimaryOptions.rh.recLen = (uint)(shapeContainer.shapePrimaryOptions.Size - 8);
                shapeContainer.shapePrimaryOptions.rh.recType = shapeContainer.shapePrimaryOptions.OfficeDrawingType;
                shapeContainer.shapePrimaryOptions.rh.recVer = 3;
                
                OfficeArtClientAnchorSheet clientAnchorSheet = new OfficeArtClientAnchorSheet();
                clientAnchorSheet.rh = new OfficeArtRecordHeader();
                clientAnchorSheet.rh.recInstance = 0;
                clientAnchorSheet.rh.recLen = (uint)(clientAnchorSheet.Size - 8);
                clientAnchorSheet.rh.recType = clientAnchorSheet.OfficeDrawingType;
                clientAnchorSheet.rh.recVer = 0;
                // A null sheet counts as not SpreadWin. SpreadWin sheets anchor with the _New
                // coordinates plus an offset on each side; other products set only Left, Right,
                // Top and Bottom.
                bool fSpreadWin = (sheet != null) && (sheet.Product == SupportedProduct.SpreadWin);
                if (fSpreadWin)
                {
                    clientAnchorSheet.Left_New = shapes[i].Left_New;
                    clientAnchorSheet.LeftOffset = shapes[i].LeftOffset;
                }
                else
                {
                    clientAnchorSheet.Left = shapes[i].Left;
                }
                if (fSpreadWin)
                {
                    clientAnchorSheet.RightOffSet = shapes[i].RightOffset;
                    clientAnchorSheet.Right_New = shapes[i].Right_New;
                }
                else
                {
                    clientAnchorSheet.Right = shapes[i].Right;
                }
                if (fSpreadWin)
                {
                    clientAnchorSheet.TopOffset = shapes[i].TopOffset;
                    clientAnchorSheet.Top_New = shapes[i].Top_New;
                }
                else
                {
                    clientAnchorSheet.Top = shapes[i].Top;
                }
                if (fSpreadWin)
                {
                    clientAnchorSheet.BottomOffset = shapes[i].BottomOffset;

                    clientAnchorSheet.Bottom_New = shapes[i].Bottom_New;
                }
                else
                {
                    clientAnchorSheet.Bottom = shapes[i].Bottom;
                }
                // Anchor is copied for every product, and the container is marked as holding a
                // sheet anchor.
                clientAnchorSheet.Anchor = shapes[i].Anchor;
                shapeContainer.ClientAnchorType = ClientAnchorType.Sheet;
                shapeContainer.clientAnchor = clientAnchorSheet;

                // Client data is an empty record: a header with length 0.
                OfficeArtClientData clientData = new OfficeArtClientData();
                clientData.rh = new OfficeArtRecordHeader();
                clientData.rh.recInstance = 0;
                clientData.rh.recLen = 0;
                clientData.rh.recType = clientData.OfficeDrawingType;
                clientData.rh.recVer = 0;
                shapeContainer.clientData = clientData;

                // Same test as in CreateDrawingRecords, which adds the TXO records for exactly
                // these shapes.
                if (this.HasClientTextbox(shapes[i]))
                {
                    OfficeArtClientTextbox clientTextbox = new OfficeArtClientTextbox();
                    clientTextbox.rh = new OfficeArtRecordHeader();
                    clientTextbox.rh.recInstance = 0;
                    clientTextbox.rh.recLen = 0;
                    clientTextbox.rh.recType = clientTextbox.OfficeDrawingType;
                    clientTextbox.rh.recVer = 0;
                    shapeContainer.clientTextbox = clientTextbox;
                }

                shapeContainer.rh = new OfficeArtRecordHeader();
                shapeContainer.rh.recInstance = 0;
                // Taken after every child record is attached, so the length covers them all.
                shapeContainer.rh.recLen = (uint)(shapeContainer.Size - 8);
                shapeContainer.rh.recType = shapeContainer.OfficeDrawingType;
                shapeContainer.rh.recVer = 15;
                
                shapeContainers.Add(shapeContainer);
            }
            return shapeContainers;
        }

        /// <summary>
        /// TEXT_BOX always has a textbox, even with null or empty text; TEXT_PLAIN_TEXT and LINE
        /// never do; any other type has one only when Text is non-null and non-empty.
        /// </summary>
        private bool HasClientTextbox(ExcelShape shape)
        {
            bool isPlainText = ShapeType.TEXT_PLAIN_TEXT == shape.Type;
            bool isLine = ShapeType.LINE == shape.Type;
            bool isTextBox = ShapeType.TEXT_BOX == shape.Type;

            bool hasText = shape.Text == null ? false : string.Empty != shape.Text;
            
            if (isTextBox) return true;
            if (isPlainText || isLine) return false;
            return hasText;
        }

        /// <summary>
        /// Builds the OBJ record: a common part with the shape's id, object type, locked and print
        /// flags, plus picture or note extras chosen by the object type.
        /// </summary>
        private OBJ CreateObj(ExcelShape shape)
        {
            ushort objectId = (ushort)shape.GetObjectId();
            ushort objType = GetObjectType(shape);

            OBJ obj = new OBJ(26);

            obj.cmo = new FtCmo();
            obj.cmo.cb = 18;
            obj.cmo.fDefaultSize = false;
            obj.cmo.fDisabled = false;
            obj.cmo.fLocked = shape.Locked;
            obj.cmo.fPrint = shape.PrintObject;
            obj.cmo.fPublished = false;
            obj.cmo.fRecalcObj = false;
            obj.cmo.fRecalcObjAlways = false;
            obj.cmo.ft = 0x15;
            obj.cmo.fUIObj = false;
            obj.cmo.id = objectId;
            obj.cmo.ot = objType;

            // Pictures get a clipboard format of 0xFFFF and the auto-picture flag. A picture
            // formula is attached only when FormulaData holds at least one byte, so null or empty
            // data leaves pictFmla unset.
            if (objType == 0x08) // Picture Shape in Excel
            {
                obj.pictFormat = new FtCf();
                obj.pictFormat.cf = 0xFFFF;
                obj.pictFlags = new FtPioGrbit();
                obj.pictFlags.fAutoPict = shape.AutoPict;
                byte[] formulaData = shape.FormulaData;
                if (formulaData != null && formulaData.Length > 0)
                {
                    obj.pictFmla = new FtPictFmla(false, false);
                    obj.pictFmla.fmla = new ObjFmla(true);
                    obj.pictFmla.fmla.fmla = new ObjectParsedFormula();
                    obj.pictFmla.fmla.fmla.RgceVar = formulaData;
                }          
            }

            // The note guid is the object id's two bytes from BitConverter, in machine byte order,
            // padded with zeros to 16 bytes. On a little-endian machine, id 3 gives 03 00 followed
            // by fourteen zeros.
            if (objType == 0x19) // Note Shape
            {
                obj.nts = new FtNts();
                byte[] guidTemp = BitConverter.GetBytes(objectId);

                List<byte> guid = new List<byte>();
                guid.AddRange(guidTemp);
                for (int i = guidTemp.Length; i < 16; i++)
                {
                    guid.Add((byte)0);
                }
                obj.nts.guid = guid.ToArray();
            }

            return obj;
        }

        /// <summary>
        /// Builds the TXO header. Its cchText is Text.Length, as in the text and last-run records,
        /// and cbRuns is 16, the same number CreateTxoRuns passes to TxORuns.
        /// </summary>
        private TXO CreateTxo(ExcelShape shape)
        {
            TXO txo = new TXO(this.GetObjectType(shape));
            txo.cbRuns = 16;
            txo.cchText = (ushort)shape.Text.Length;
            txo.controlInfo = null;
            txo.fJustLast = false;
            txo.fLockText = true;
            txo.fmla = new ObjFmla(false);
            txo.fmla.cbFmla = 0;
            txo.fSecretEdit = false;
            txo.hAlignment = (byte)shape.TextHorizontalAlignment;
            txo.ifntEmpty = 0;
            txo.rot = (byte)shape.TextRotation;
            txo.vAlignment = (byte)shape.TextVerticalAlignment;


            return txo;
        }

        private TXO_Continue1 CreateTxoText(ExcelShape shape)
        {
            TXO_Continue1 txoContinue1 = new TXO_Continue1(shape.Text.Length);
            txoContinue1.text = new XLUnicodeStringNoCch();
                // Encoding.Unicode gives two bytes per UTF-16 char, so this test matches and
                // fHighByte is 1, with rgb holding the UTF-16 little-endian bytes. For example,
                // "Hi" gives 4 bytes, and an empty string also gets 1, since 0 equals 2 times 0.
                byte[] newValTmp = Encoding.Unicode.GetBytes(shape.Text);
                if (newValTmp.Length == 2 * shape.Text.Length)
                {
                    txoContinue1.text.fHighByte = 0x01;
                }
                else if (newValTmp.Length == shape.Text.Length)
                {
                    txoContinue1.text.fHighByte = 0x00;
                }
                txoContinue1.text.rgb = newValTmp;

            return txoContinue1;
        }

        /// <summary>
        /// Picks the font for the single text run. It takes the first position in the owner's Fonts
        /// whose font equals the shape's (or where both are null) and whose FontColors entry has
        /// the shape's fore color key. FontColors is read at the same index, so the two lists run
        /// in parallel. With no match, the run uses font 0.
        /// </summary>
        private TxORuns CreateTxoRuns(ExcelShape shape)
        {
            TxORuns txoRuns = new TxORuns(16);
            short ifnt = 0;
            bool bFont = false;

            Font[] fonts = (Font[])this.owner.Fonts.ToArray(typeof(Font));
            Color[] colors = (Color[])this.owner.FontColors.ToArray(typeof(Color));

            for (int i = 0; i < fonts.Length; i++)
            {
                // Stops at the first match, so duplicates resolve to the lowest position.
                if (bFont)
                    break;
                if (((null == shape.Font && null == fonts[i]) || (null != shape.Font && shape.Font.Equals(fonts[i]))) && (Util.GetColorKey(shape.ForeColorStruct.GetColor()) == Util.GetColorKey(colors[i])))
                {
                    ifnt = (short)i;
                    bFont = true;
                }
            }

        

            txoRuns.rgTxoRuns = new Run[1];
            txoRuns.rgTxoRuns[0] = new Run();
            txoRuns.rgTxoRuns[0].ich = 0;
            // Positions 4 and up shift by one, so index 4 is never written: position 3 stays 3,
            // and position 4 becomes 5.
            txoRuns.rgTxoRuns[0].ifnt = 4 <= ifnt ? (UInt16)(ifnt + 1) : (UInt16)ifnt;
            txoRuns.lastRun = new TxOLastRun();
            // One run starting at character 0 covers the whole text; the last run carries the same
            // length as the TXO's cchText.
            txoRuns.lastRun.cchText = (ushort)shape.Text.Length;

            return txoRuns;
        }

        /// <summary>
        /// The checks run in this order, so the first matching type wins; any shape that is not a
        /// note, chart or picture gets 0x1E. CreateObj adds its picture and note extras based on
        /// the 0x08 and 0x19 results.
        /// </summary>
        private ushort GetObjectType(ExcelShape shape)
        {
            if (shape is ExcelNoteShape) return 0x19;
            else if (shape is ExcelChartShape) return 0x05;
            else if (shape is ExcelPictShape) return 0x08;
            else return 0x1E;
        }

        /// <summary>
        /// Builds the patriarch: a group record plus an FSP flagged as group and patriarch, with no
        /// anchor and no shape type, and spid 1024, the base CreateDgContainer adds to for spidCur.
        /// </summary>
        private static OfficeArtSpContainer CreatePatriarchContainer()
        {
            OfficeArtSpContainer shapeContainer = new OfficeArtSpContainer();
            OfficeArtFSPGR shapeGroup = new OfficeArtFSPGR();
            shapeGroup.rh = new OfficeArtRecordHeader();
            shapeGroup.rh.recInstance = 0x00000000;
            shapeGroup.rh.recLen = 0x00000010;
            shapeGroup.rh.recType = shapeGroup.OfficeDrawingType;
            shapeGroup.rh.recVer = 1;
            shapeContainer.shapeGroup = shapeGroup;
                
            OfficeArtFSP shapeProp = new OfficeArtFSP();
            shapeProp.rh = new OfficeArtRecordHeader();
            shapeProp.rh.recInstance = 0;
            shapeProp.rh.recLen = 8;
            shapeProp.rh.recType = shapeProp.OfficeDrawingType;
            shapeProp.rh.recVer = 2;
            shapeProp.ShapeType = ShapeType.MIN;
            shapeProp.spid = 1024;
            shapeProp.fBackground = false;
            shapeProp.fChild = false;
            shapeProp.fConnector = false;
            shapeProp.fDeleted = false;
            shapeProp.fFlipH = false;
            shapeProp.fFlipV = false;
            shapeProp.fGroup = true;
            shapeProp.fHaveAnchor = false;
            shapeProp.fHaveMaster = false;
            shapeProp.fHaveSpt = false;
            shapeProp.fOleShape = false;
            shapeProp.fPatriarch = true;

            shapeContainer.shapeProp = shapeProp;

            shapeContainer.rh = new OfficeArtRecordHeader();
            shapeContainer.rh.recInstance = 0;
            // Taken after shapeGroup and shapeProp are attached, so the length covers both.
            shapeContainer.rh.recLen = (uint)(shapeContainer.Size - 8);
            shapeContainer.rh.recType = shapeContainer.OfficeDrawingType;
            shapeContainer.rh.recVer = 15;

            return shapeContainer;
        }
    }
}
