/*
 * Reads a worksheet's VML drawing part into note and picture objects, and builds a VML drawing
 * from shape objects for writing. On read, ExcelOpen deserializes the part and walks its shapes,
 * then sends each one by its client data object type: notes go to Open_Note, which records a
 * visibility flag per cell key in NoteTable and, for visible notes, an ExcelNoteShape in
 * ShapObjTable, and camera or formula pictures go to Open_Pict, which builds an ExcelPictShape. On
 * write, CreateVMLDrawing puts together a shape layout, shape types and one shape per picture or
 * note, each with client data from GetShapeClientData. The product the book reports through
 * ISupportedProduct (SpreadWin or ExcelApi) changes how anchors, visibility and move/size flags
 * are read and written.
 */
using System;
using System.IO;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Collections;
using System.Collections.Generic;
using FarPoint.Excel.EntityClassLibrary.DrawingML;
using FarPoint.Excel.EntityClassLibrary.DrawingVML;

namespace FarPoint.Excel
{
    /// <summary>
    /// Holds only constants and static methods, so every call works solely on the objects passed
    /// in.
    /// </summary>
    internal class ExcelXMLDrawingVML
    {
        private const int MAX_COLUMN_COUNT = 16384;
        private const int MAX_ROW_COUNT = 1048576;
        private const string COMMENT_SHAPETYPE_ID = "_x0000_t202";
        private const string COMMENT_SHAPETYPE_SPT = "202";
        private const string COMMENT_SHAPETYPE_PATH = "m,l,21600r21600,l21600,xe";
        private const string SHAPETYPE_COORDSIZE = "21600, 21600";
        /// <summary>
        /// Prefix for generated shape ids. GetNoteShape appends 1025 plus the shape's array index,
        /// and GetPictShape appends 1030 plus the picture's Id.
        /// </summary>
        private const string SHAPE_CTRL_PREFIX = "_x0000_s";
        /// <summary>
        /// Base for note shape ids: a note at array index 3 gets the id _x0000_s1028.
        /// </summary>
        private const int COMMENT_BASE_ID = 1025;
        /// <summary>
        /// Written as the type of every note shape, pointing with the leading # at the shapetype
        /// whose id is built in GetCommentShapeType.
        /// </summary>
        private const string SHAPETYPE_COMENT = "#_x0000_t202";
        /// <summary>
        /// GetNoteShape picks this style only when the note's Visibility and Show are both true;
        /// otherwise it uses STYLE_HIDDEN.
        /// </summary>
        private const string STYLE_SHOW = "position:absolute;visibility:visible";
        private const string STYLE_HIDDEN = "position:absolute;visibility:hidden";
        /// <summary>
        /// Used as the fill colour of note shapes and as color2 of their fill element.
        /// </summary>
        private const string YELLOW_BACK_COLOR = "#ffffe1";
        /// <summary>
        /// Despite its name, this is written as the whole style string of the note textbox, not as
        /// a colour.
        /// </summary>
        private const string TXTBOX_BACK_COLOR = "mso-direction-alt:auto;text-align:left";

        /// <summary>
        /// Calls the full overload with no open flags and a fresh shape table of its own, so the
        /// ExcelNoteShape objects found for visible notes are not passed back to the caller.
        /// </summary>
        public static bool ExcelOpen(IExcelRead book, CT_OfficeStyleSheet book_styles, short sheetIndex, PackageItem rs, PackagePartReader dataStorage, Hashtable NoteTable)
        {
            Hashtable shapObjTable = new Hashtable();
            return ExcelOpen(book, book_styles, sheetIndex, rs, dataStorage, NoteTable, shapObjTable, FarPoint.Excel.ExcelOpenFlags.NoFlagsSet);
        }

        /// <summary>
        /// Returns true on every path that does not throw. Nothing is parsed when the part
        /// deserializes to null or when NoteTable is null. ShapObjTable must be non-null once a
        /// visible note is met, because Open_Note adds to it.
        /// </summary>
        public static bool ExcelOpen(IExcelRead book, CT_OfficeStyleSheet book_styles, short sheetIndex, PackageItem rs, PackagePartReader dataStorage, Hashtable NoteTable, Hashtable ShapObjTable, ExcelOpenFlags openFlags)
        {
            // Deserializes the part named by rs into the VML drawing object graph; a null result
            // skips all shape handling.
            CT_VMLDrawing VMLData = dataStorage.Read<CT_VMLDrawing>(rs.PartName);
            bool excelHasNotes = false;
            // True only when the DocumentCachingOnly bit is set in openFlags; other bits may be
            // set as well.
            bool docCachingInitStep2 = (openFlags & ExcelOpenFlags.DocumentCachingOnly) == ExcelOpenFlags.DocumentCachingOnly;
            if (VMLData != null)
            {
                
                if (NoteTable != null)
                {
                    // Cleared first so the table holds only the cells whose notes appear in this
                    // part.
                    NoteTable.Clear();

                    // Counts only the pictures handed to Open_Pict; skipped shapes and notes do
                    // not advance it.
                    int shapeCntr = 0;
                    CT_ShapeWithTyle[] shapeWithType = VMLData.shapeWithType;
                    if(shapeWithType != null)
                    foreach (CT_ShapeWithTyle s in shapeWithType)
                    {
                        CT_Shape3 shape = s.shape;
                        CT_ClientData clientData = null;
                        // Scans every item of the shape; if more than one ClientData is present,
                        // the last one found is kept.
                        foreach (object obj in shape.Items)
                        {
                            if (obj is CT_ClientData)
                            {
                                clientData = (CT_ClientData)obj;
                            }
                        }

                        // Shapes without client data are neither notes nor pictures to this code
                        // and are skipped.
                        if (clientData == null)
                            continue;

                        ST_ObjectType type = clientData.ObjectType;
                        switch (type)
                        {
                            case ST_ObjectType.Note:
                                // Notes are handled for every open mode; the caching flag only
                                // marks that the part needs the copy step below.
                                Open_Note(book, sheetIndex, shape, NoteTable, ShapObjTable);
                                if (docCachingInitStep2)
                                {
                                    excelHasNotes = true;
                                }
                                break;
                            case ST_ObjectType.Pict:
                                // Items and ItemsElementName are parallel arrays, so the
                                // ClientData item is found by the index of its element name.
                                ArrayList shapeContentEleArray = new ArrayList(shape.ItemsElementName);
                                int clientDataIndex = shapeContentEleArray.IndexOf(ItemsChoiceType9.ClientData);
                                CT_ClientData clientData1 = (CT_ClientData)shape.Items[clientDataIndex];
                                ArrayList clientDataContentEleArray = new ArrayList(clientData1.ItemsElementName);
                                // Only pictures whose client data has a Camera or FmlaPict element
                                // are opened and counted; other picture objects are skipped.
                                if (clientDataContentEleArray.Contains(ItemsChoiceType8.Camera) || clientDataContentEleArray.Contains(ItemsChoiceType8.FmlaPict))
                                {
                                    Open_Pict(book, sheetIndex, shape, NoteTable, ShapObjTable, dataStorage, rs, shapeCntr);
                                    shapeCntr++;
                                    if (docCachingInitStep2)
                                    {
                                        excelHasNotes = true;
                                    }
                                }
                                break;
                            default:
                                break;
                        }
                    }
                }                
            }
            // In caching mode, when at least one note or camera picture was found, the stored part
            // is replaced with a copy of its current stream.
            if (docCachingInitStep2 && excelHasNotes)
            {
                var partTable = dataStorage.GetPackage();
                partTable.SetPart(rs.PartName, ExcelXMLHelpers.CopyStream(partTable.GetPart(rs.PartName)));
            }
            return true;
        }

        /// <summary>
        /// Builds the shapetype that picture shapes point to through the type "#_x0000_t75" set in
        /// GetPictShape: a mitered stroke, a lock on editing aspect ratio, and path settings.
        /// </summary>
        private static CT_Shapetype GetPictShapeType()
        {
            CT_Shapetype shapeType = new CT_Shapetype();

            shapeType.id = "_x0000_t75";
            shapeType.spt = "75";
            shapeType.path1 = "m@4@5l@4@11@9@11@9@5xe";
            shapeType.coordsize = "21600, 21600";

            List<CT_Stroke> strokes = new List<CT_Stroke>();
            CT_Stroke stroke = new CT_Stroke();            
            // Each optional attribute is written only when its Specified companion is true,
            // following the XmlSerializer convention, so every value set here is paired with its
            // flag.
            stroke.joinstyleSpecified = true;
            stroke.joinstyle = ST_StrokeJoinStyle.miter;
            strokes.Add(stroke);
            shapeType.stroke = strokes.ToArray();

            CT_Lock[] locks = new CT_Lock[1];
            CT_Lock lock1 = new CT_Lock();
            lock1.ext = ST_Ext.edit;
            lock1.aspectratio = ST_TrueFalse.t;
            lock1.aspectratioSpecified = true;
            locks[0] = lock1;
            shapeType.@lock = locks;

            List<CT_Path> paths = new List<CT_Path>();
            CT_Path path = new CT_Path();            
            path.gradientshapeokSpecified = true;
            path.gradientshapeok = ST_TrueFalse.t;
            path.connecttypeSpecified=true;
            path.connecttype =ST_ConnectType.rect;
            path.extrusionokSpecified = true;
            path.extrusionok = ST_TrueFalse.f;

            paths.Add(path);

            shapeType.path = paths.ToArray();

            return shapeType;
        }

        /// <summary>
        /// Produces one shape entry per picture or note, in array order, and leaves out any other
        /// shape kind. The loop index i is the shape's position in the whole array, so note ids
        /// stay tied to that position even when other shapes sit between notes.
        /// </summary>
        public static CT_VMLDrawing CreateVMLDrawing(IExcelWrite book, short sheetIndex, int id_base, ExcelShape[] shapes)
        {
            CT_VMLDrawing vml = new CT_VMLDrawing();
            // The idmap data of the layout is id_base written as an invariant number, so an
            // id_base of 1 becomes "1".
            vml.shapeLayout = GetShapeLayout(id_base);
            // The top-level shapetype is always the picture type, while each entry also carries
            // its own shapetype matching its kind.
            vml.shapeType = GetPictShapeType();

            List< CT_ShapeWithTyle> drawings = new List<CT_ShapeWithTyle> () ;

            for(int i = 0; i < shapes.Length; i++)
            {
                if (shapes[i] is ExcelPictShape)
                {
                    CT_ShapeWithTyle shapetype = new CT_ShapeWithTyle();
                    shapetype.shape = GetPictShape(book, sheetIndex, i, shapes[i] as ExcelPictShape);
                    // A fresh picture shapetype is built for every picture rather than shared
                    // between entries.
                    shapetype.shapetype = GetPictShapeType();

                    drawings.Add(shapetype);
                }
                else if (shapes[i] is ExcelNoteShape)
                {
                    ExcelNoteShape comment = shapes[i] as ExcelNoteShape;
                    if (comment != null)
                    {
                        CT_ShapeWithTyle shapetype = new CT_ShapeWithTyle();
                        shapetype.shape = GetNoteShape(book, sheetIndex, i, comment);
                        shapetype.shapetype = GetCommentShapeType();

                        drawings.Add(shapetype);
                    }
                }
            }
            vml.shapeWithType = drawings.ToArray();
            return vml;
        }

        /// <summary>
        /// Builds the shape layout block with editing extension, whose idmap data is the given base
        /// written in the invariant culture.
        /// </summary>
        private static CT_ShapeLayout GetShapeLayout(int ID_Base)
        {
            CT_ShapeLayout shapeLayout = new CT_ShapeLayout();
            shapeLayout.ext = ST_Ext.edit;
            shapeLayout.extSpecified = true;
            
            shapeLayout.idmap = new CT_IdMap();
            shapeLayout.idmap.data = ID_Base.ToString(System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
            shapeLayout.idmap.extSpecified = true;
            shapeLayout.idmap.ext = ST_Ext.edit;
            return shapeLayout;
        }

        /// <summary>
        /// Builds the note shapetype with id _x0000_t202, a mitered stroke and a path with gradient
        /// and rectangular connection settings; note shapes reference it through SHAPETYPE_COMENT.
        /// </summary>
        private static CT_Shapetype GetCommentShapeType()
        {
            CT_Shapetype shapeType = new CT_Shapetype();
            shapeType.id = "_x0000_t202";
            shapeType.spt = "202";
            shapeType.path1 = "m,l,21600r21600,l21600,xe";
            shapeType.coordsize = "21600, 21600";
            List<CT_Stroke> strokes = new List<CT_Stroke>();
            CT_Stroke stroke = new CT_Stroke();
            stroke.joinstyleSpecified = true;
            stroke.joinstyle = ST_StrokeJoinStyle.miter;
            strokes.Add(stroke);
            shapeType.stroke = strokes.ToArray();

            List<CT_Path> paths = new List<CT_Path>();
            CT_Path path = new CT_Path();
            path.gradientshapeokSpecified = true;
            path.gradientshapeok = ST_TrueFalse.t;
            path.connecttypeSpecified = true;
            path.connecttype = ST_ConnectType.rect;
            paths.Add(path);
            shapeType.path = paths.ToArray();
            return shapeType;
        }

        /// <summary>
        /// Turns one picture shape into an ExcelPictShape. It reads the style string for rotation
        /// and flip, child elements for fill, stroke, image, and shadow, and client data for anchor
        /// and behaviour flags. Nothing is built unless the client data has an Anchor element.
        /// </summary>
        private static void Open_Pict(IExcelRead book, short sheetIndex, CT_Shape3 shape, Hashtable NoteTable, Hashtable ShapObjTable, PackagePartReader dataStorage, PackageItem rs, int shapeIndex)
        {
            ArrayList shapeContentEleArray = new ArrayList(shape.ItemsElementName);
            int clientDataIndex = shapeContentEleArray.IndexOf(ItemsChoiceType9.ClientData);
            if (clientDataIndex != -1)
            {
                CT_ClientData clientData = (CT_ClientData)shape.Items[clientDataIndex];
                ArrayList clientDataContentEleArray = new ArrayList(clientData.ItemsElementName);
                

                #region Rotation

                string styleString = shape.style;
                // All spaces are removed first, so "rotation: 45" and "rotation:45" are parsed the
                // same way.
                styleString = styleString.Replace(" ", String.Empty);
                int rotAngle = 0;
                if (styleString.IndexOf("rotation:", StringComparison.OrdinalIgnoreCase) != -1)
                {
                    int rotationNameIndex = styleString.IndexOf("rotation:");
                    string rotation = styleString.Substring(rotationNameIndex);
                    int endIndex = rotation.IndexOf(';');
                    if (endIndex >= 0)
                        rotation = rotation.Substring(0, endIndex);
                    // Substring(9) drops the nine characters of "rotation:", leaving only the
                    // value up to the next semicolon.
                    rotation = rotation.Substring(9);
                    //If there is 'fd' at the end then it has the fraction as a string
                    if (rotation.Contains("fd"))
                    {
                        rotationNameIndex = rotation.IndexOf("fd");
                        // A value with an "fd" suffix is stored as the number before it:
                        // "rotation:5898240fd" gives rotAngle 5898240.
                        rotation = rotation.Substring(0, rotationNameIndex);
                        rotAngle = Convert.ToInt32(rotation);
                    }
                    else
                    {
                        // A plain value is scaled: "rotation:90" gives 90 * 65596 = 5903640. The
                        // text must be an integer, otherwise Convert.ToInt32 throws
                        // FormatException.
                        rotAngle = Convert.ToInt32(rotation) * 65596;
                    }
                }
                #endregion

                #region Flip
                bool flippedHorizontal = false;
                bool flippedVertical = false;
                // The prefix "flip:" contains neither x nor y, so only the value decides the
                // flags; "flip:x y" becomes "flip:xy" after spaces are removed and sets both.
                if (styleString.IndexOf("flip:", StringComparison.OrdinalIgnoreCase) != -1)
                {
                    int flipNameIndex = styleString.IndexOf("flip:", StringComparison.OrdinalIgnoreCase);
                    string flip = styleString.Substring(flipNameIndex);
                    int endIndex = flip.IndexOf(';');
                    if (endIndex >= 0)
                        flip = flip.Substring(0, endIndex);
                    if (flip.ToLower().Contains("x"))
                    {
                        flippedHorizontal = true;
                    }
                    if (flip.ToLower().Contains("y"))
                    {
                        flippedVertical = true;
                    }
                }
                #endregion

                #region FillColor
                Color fillColor = Color.White;
                string fillOpacity=String.Empty;
                // The opacity of a fill child element, if there is one, is combined with the
                // fillcolor attribute by the helper to give the colour and its alpha.
                int indexOfFill1 = shapeContentEleArray.IndexOf(ItemsChoiceType9.fill);
                if (indexOfFill1 != -1)
                {
                    CT_Fill fill1 = (CT_Fill)shape.Items[indexOfFill1];
                    fillOpacity = fill1.opacity;
                }
                fillColor = ExcelXMLHelpers.GetColor(shape.fillcolor, fillOpacity);

                if (String.IsNullOrEmpty(shape.fillcolor))
                {
                    // With no fillcolor attribute, the RGB is forced to white while the alpha from
                    // the fill opacity is kept.
                    fillColor = Color.FromArgb(fillColor.A, Color.White.R, Color.White.G, Color.White.B);
                }

                #endregion

                #region SpreadLineDashing
                #region Get LineColor
                int indexOfStroke2 = shapeContentEleArray.IndexOf(ItemsChoiceType9.stroke);
                DashStyle styleSpreadLineDashing = DashStyle.Solid;
                Color strokeColor = Color.Black;
                if (indexOfStroke2 != -1)
                {
                    CT_Stroke stroke2 = (CT_Stroke)shape.Items[indexOfStroke2];
                    string dashStyle = stroke2.dashstyle;
                    // The same variable now carries the stroke opacity. If the shape has no stroke
                    // element, the fill opacity read above is still applied to the stroke colour.
                    fillOpacity = stroke2.opacity;
                    if (!string.IsNullOrEmpty(dashStyle))
                    {
                        // An empty dashstyle keeps the solid default.
                        styleSpreadLineDashing = ExcelXMLHelpers.GetDashStyleByLineDashStyle(dashStyle);
                    }
                }
                #endregion

                strokeColor = ExcelXMLHelpers.GetColor(shape.strokecolor, fillOpacity);
                if (String.IsNullOrEmpty(shape.strokecolor))
                {
                    // With no strokecolor attribute, the RGB is forced to black while the computed
                    // alpha is kept.
                    strokeColor = Color.FromArgb(strokeColor.A, Color.Black.R, Color.Black.G, Color.Black.B); ;
                }

                #endregion

                #region Pict
                int indexOfImagedate3 = shapeContentEleArray.IndexOf(ItemsChoiceType9.imagedata);
                Stream imgStream = null;
                if (indexOfImagedate3 != -1)
                {
                    CT_ImageData imagedata3 = (CT_ImageData)shape.Items[indexOfImagedate3];
                    if (imagedata3 != null)
                    {
                        if (!string.IsNullOrEmpty(imagedata3.relid))
                        {
                            PackageItem rs1;
                            // The image relationship id is resolved against this drawing part's
                            // relationships, and the target part's stream becomes the picture
                            // data.
                            rs1 = rs.GetById(imagedata3.relid);
                            imgStream = dataStorage.GetPackage().GetPart(rs1.PartName,true,true);
                        }
                    }
                }
                #endregion

                // Looked up once here; the formula text is passed to the picture constructor and
                // may be null.
                int indexOfFmla = clientDataContentEleArray.IndexOf(ItemsChoiceType8.FmlaPict);

                #region Anchor
                int indexOfAnchor = clientDataContentEleArray.IndexOf(ItemsChoiceType8.Anchor);
                // Without an Anchor element the shape is dropped, since no ExcelPictShape is
                // created.
                if (indexOfAnchor != -1)
                {
                    string strFormula = null;

                    if(indexOfFmla != -1)
                        strFormula = clientData.Items[indexOfFmla].ToString();

                    ExcelPictShape pict = new ExcelPictShape(strFormula, book, sheetIndex, clientData);
                    
                    #region Shadows
                    int indexOfShadows = shapeContentEleArray.IndexOf(ItemsChoiceType9.shadow);
                    if (indexOfShadows != -1)
                    {
                        CT_Shadow vmlshadow = shape.Items[indexOfShadows] as CT_Shadow;
                        if (vmlshadow != null && vmlshadow.onSpecified)
                        {
                            // A shadow is turned on only when the on attribute is specified and
                            // set to t or true; color, opacity and offset are applied only then.
                            if (vmlshadow.on == ST_TrueFalse.t || (vmlshadow.on == ST_TrueFalse.@true))
                            {
                                pict.ShadowOn = true;

                                if (!string.IsNullOrEmpty(vmlshadow.color))
                                {
                                    pict.ShadowColor = ExcelXMLHelpers.GetColor(vmlshadow.color, String.Empty);
                                }

                                if (!string.IsNullOrEmpty(vmlshadow.opacity))
                                {
                                    pict.ShadowOpacity = ExcelXMLHelpers.GetShadowOpacity(vmlshadow.opacity);
                                }

                                if (!string.IsNullOrEmpty(vmlshadow.offset))
                                {
                                    string offsetStr = vmlshadow.offset.Trim();
                                    //Example values are ("6pt"),(" 6pt"),("-6pt"),("6,6"),("2pt,2pt"),("-14pt,-20pt")
                                    string[] temps = offsetStr.Split(new char[] { ',' });

                                    // A single value such as "6pt" sets only X, and Y keeps the
                                    // default 25400 (2pt at 12700 units per point). "2pt,-3pt"
                                    // converts each part through GetEMU.
                                    pict.ShadowOffSetX = (temps.Length > 0) ? ExcelXMLHelpers.GetEMU(temps[0]) : 25400;
                                    pict.ShadowOffSetY = (temps.Length > 1) ? ExcelXMLHelpers.GetEMU(temps[1]) : 25400;
                                }
                            }
                        }
                    }
                    #endregion
                    pict.SpreadLineDashing = styleSpreadLineDashing;
                    pict.LineColor = strokeColor;

                    #region StrokeWeight
                    float charWidth = 0;
                    if (shape.strokeweight != null)
                    {
                        // The "pt" suffix is removed before parsing, so "1.5pt" gives a line
                        // weight of 1.5. An unparseable value leaves SpreadLineWeight unchanged.
                        if(float.TryParse(shape.strokeweight.ToLower().Replace("pt", String.Empty).Trim(),out charWidth))
                            pict.SpreadLineWeight = charWidth;
                    }                    
                    #endregion

                    string strAnchor = clientData.Items[indexOfAnchor].ToString();
                    strAnchor = strAnchor.Trim();
                    // The anchor must split into exactly eight comma-separated integers: left
                    // column, left offset, top row, top offset, right column, right offset, bottom
                    // row, bottom offset. Any other count leaves the anchor unset. Convert.ToInt32
                    // accepts the spaces that follow each comma in "1, 15, 2, 10, 4, 30, 8, 5".
                    string[] tempsAnchor = strAnchor.Split(new char[] { ',' });
                    if (tempsAnchor.Length == 8)
                    {
                        pict.LeftColumn = Convert.ToInt32(tempsAnchor[0]);
                        pict.LeftOffSet = Convert.ToInt32(tempsAnchor[1]);
                        pict.TopRow = Convert.ToInt32(tempsAnchor[2]);
                        pict.TopOffSet = Convert.ToInt32(tempsAnchor[3]);
                        pict.RightColumn = Convert.ToInt32(tempsAnchor[4]);
                        pict.RightOffSet = Convert.ToInt32(tempsAnchor[5]);
                        pict.BottomRow = Convert.ToInt32(tempsAnchor[6]);
                        pict.BotomOffSet = Convert.ToInt32(tempsAnchor[7]);
                    }

                    int indexOfSizeWithCell = clientDataContentEleArray.IndexOf(ItemsChoiceType8.SizeWithCells);
                    int indexOfMoveWithCell = clientDataContentEleArray.IndexOf(ItemsChoiceType8.MoveWithCells);

                    if (indexOfSizeWithCell != -1)
                    {
                        string strSizeWithCell = clientData.Items[indexOfSizeWithCell].ToString();
                        if (!String.IsNullOrEmpty(strSizeWithCell))
                        {
                            // A SizeWithCells element holding "item" or "true" turns SizeWithCells
                            // off. GetShapeClientData writes the element with Item only when the
                            // flag is false, so the value survives a write followed by a read.
                            if ((strSizeWithCell.ToLower() == "item")|| (strSizeWithCell.ToLower() == "true"))
                            {
                                pict.SizeWithCells = false;
                            }
                        }
                    }


                    if (indexOfMoveWithCell != -1)
                    {
                        string strMoveWithCell = clientData.Items[indexOfMoveWithCell].ToString();
                        if (!String.IsNullOrEmpty(strMoveWithCell))
                        {
                            // Read the same way as SizeWithCells: the element present with "item"
                            // or "true" means the picture does not move with cells.
                            if ((strMoveWithCell.ToLower() == "item") || (strMoveWithCell.ToLower() == "true"))
                            {
                                pict.MoveWithCells = false;
                            }
                        }
                    }

                    int indexOfPrintObj = clientDataContentEleArray.IndexOf(ItemsChoiceType8.PrintObject);
                    if (indexOfPrintObj != -1)
                    {
                        string strPrintObj = clientData.Items[indexOfPrintObj].ToString();
                        if (!String.IsNullOrEmpty(strPrintObj))
                        {
                            // Only the exact text "false" (any case) clears PrintObject; any other
                            // value keeps the picture's default.
                            if (strPrintObj.ToLower() == "false")
                            {
                                pict.PrintObject = false;
                            }
                        }
                    }


                    int indexOfAutoPict = clientDataContentEleArray.IndexOf(ItemsChoiceType8.AutoPict);

                    if (indexOfAutoPict != -1)
                    {
                        String strAutoPict = clientData.Items[indexOfAutoPict].ToString();

                        if (!String.IsNullOrEmpty(strAutoPict))
                        {
                            // AutoPict is set only for "true" or "item"; other values leave it as
                            // constructed.
                            if (strAutoPict.ToLower() == "true" || strAutoPict.ToLower() == "item")
                            {
                                pict.AutoPict = true;
                            }
                        }
                    }

                    pict.FlippedHorizontal = flippedHorizontal;
                    pict.FlippedVertical = flippedVertical;
                    // The spid attribute is preferred. An ExcelApi book falls back to the shape's
                    // id attribute when spid is empty, and other products keep whatever the
                    // constructor set.
                    if (!string.IsNullOrEmpty(shape.spid))
                    {
                        pict.SpId = shape.spid;
                    }
                    else if (book is ISupportedProduct && ((ISupportedProduct)book).Product == SupportedProduct.ExcelApi && !string.IsNullOrEmpty(shape.id))
                    {
                        pict.SpId = shape.id;
                    }

                    // A Blip is attached only when an image relationship was found and its stream
                    // was read.
                    if (imgStream != null)
                    {
                        pict.Blip = new FarPoint.Excel.Blip();
                        pict.Blip.Stream = imgStream;
                    }
                    pict.RotateAngle = rotAngle;

                    pict.FillBackColor = fillColor;


                #endregion
                    // The display name comes from the shape id through the helper; GetPictShape
                    // turns the name back into an id on write.
                    pict.Name = ExcelXMLHelpers.GetNameFromShapeID( shape.id);
                    // The picture is registered only for ExcelApi books that implement IExcelXml3.
                    // For other books, the object built above is not stored anywhere by this
                    // method.
                    if ((book is IExcelXml3) && (book is ISupportedProduct && ((ISupportedProduct)book).Product == SupportedProduct.ExcelApi))
                    {
                        ((IExcelXml3)book).ExcelAddPictShape(sheetIndex, pict);
                    }
                }

            }
        }

        /// <summary>
        /// Handles one note shape. It decides visibility, records it under the cell key in
        /// NoteTable, and for visible notes builds an ExcelNoteShape with its anchor and, for
        /// SpreadWin, its move/size behaviour, then adds it to ShapObjTable.
        /// </summary>
        private static void Open_Note(IExcelRead book, short sheetIndex, CT_Shape3 shape, Hashtable NoteTable, Hashtable ShapObjTable)
        {
            bool spreadSupported = false;
            if (book is ISupportedProduct)
            {
                spreadSupported = ((ISupportedProduct)book).Product == SupportedProduct.SpreadWin;
            }

            #region Visibility
            bool visible = false;
            string styleString = shape.style;
            styleString = styleString.Replace(" ", String.Empty);
            // The style must contain both "position:absolute" and "visibility:visible", matched
            // without case after spaces are removed, for the note to count as visible.
            if (styleString.IndexOf("position:absolute", StringComparison.OrdinalIgnoreCase) != -1 &&
                styleString.IndexOf("visibility:visible", StringComparison.OrdinalIgnoreCase) != -1)
            {
                visible = true;
            }
            #endregion

            ArrayList shapeContentEleArray = new ArrayList(shape.ItemsElementName);
            int clientDataIndex = shapeContentEleArray.IndexOf(ItemsChoiceType9.ClientData);

            if (clientDataIndex != -1)
            {
                CT_ClientData clientData = (CT_ClientData)shape.Items[clientDataIndex];
                ArrayList clientDataCOntEleArray = new ArrayList(clientData.ItemsElementName);

                int rowIndex = clientDataCOntEleArray.IndexOf(ItemsChoiceType8.Row);
                int colIndex = clientDataCOntEleArray.IndexOf(ItemsChoiceType8.Column);

                if (spreadSupported)
                {
                    // check visible
                    int indexOfVisible = clientDataCOntEleArray.IndexOf(ItemsChoiceType8.Visible);
                    // For SpreadWin, a Visible client data element with any true-like value also
                    // makes the note visible, even when the style says hidden.
                    if (indexOfVisible != -1)
                    {
                        // The Visible item must already be an ST_TrueFalseBlank value; other item
                        // types make the cast throw.
                        ST_TrueFalseBlank booVisible = (ST_TrueFalseBlank)clientData.Items[indexOfVisible];
                        if (booVisible == ST_TrueFalseBlank.@true || booVisible == ST_TrueFalseBlank.t ||
                            booVisible == ST_TrueFalseBlank.Item || booVisible == ST_TrueFalseBlank.True)
                        {
                            visible = true;
                        }
                    }
                }

                // Both Row and Column elements are needed; a note missing either is not recorded
                // at all.
                if (rowIndex != -1 && colIndex != -1)
                {
                    // Row and Column are stored as strings and parsed with int.Parse, matching the
                    // invariant strings GetShapeClientData writes.
                    int row = int.Parse((String)clientData.Items[rowIndex]);
                    int col = int.Parse((String)clientData.Items[colIndex]);

                    string key = ExcelXMLHelpers.GetCellCoords(row, col);

                    // The first note seen for a cell decides its visibility flag in NoteTable;
                    // later notes for the same key do not change it.
                    if (!NoteTable.ContainsKey(key))
                    {
                        NoteTable.Add(key, visible);
                    }

                    if (visible)
                    {
                        ExcelNoteShape nt = new ExcelNoteShape();

                        // The client data overload turns the Anchor element into positions on the
                        // note before the anchor type is decided.
                        ExcelXMLDrawingVML.Open_Note(book, sheetIndex, nt, clientData);

                        if (spreadSupported)
                        {
                            // check whether or not the note moves/sizes with the cell
                            int indexOfMoveCell = clientDataCOntEleArray.IndexOf(ItemsChoiceType8.MoveWithCells);
                            bool bMoveCell = false;
                            if (indexOfMoveCell != -1)
                            {
                                ST_TrueFalseBlank moveCell = (ST_TrueFalseBlank)clientData.Items[indexOfMoveCell];
                                if (moveCell == ST_TrueFalseBlank.@false || moveCell == ST_TrueFalseBlank.False || moveCell == ST_TrueFalseBlank.f)
                                {
                                    bMoveCell = true;
                                }
                            }
                            else
                            {
                                bMoveCell = true;
                            }

                            int indexOfSizeCell = clientDataCOntEleArray.IndexOf(ItemsChoiceType8.SizeWithCells);
                            bool bSizeCell = false;
                            if (indexOfSizeCell != -1)
                            {
                                ST_TrueFalseBlank sizeCell = (ST_TrueFalseBlank)clientData.Items[indexOfSizeCell];
                                if (sizeCell == ST_TrueFalseBlank.@false || sizeCell == ST_TrueFalseBlank.False || sizeCell == ST_TrueFalseBlank.f)
                                {
                                    bSizeCell = true;
                                }
                            }
                            else
                            {
                                bSizeCell = true;
                            }

                            // Combines the two flags. Both true gives MOVE_AND_SIZE, move only
                            // gives MOVE_BUT_NO_SIZE, and every other case gives NO_MOVE_OR_SIZE.
                            // For example, MoveWithCells missing and SizeWithCells Item gives
                            // MOVE_BUT_NO_SIZE. GetShapeClientData writes the opposite mapping, so
                            // the anchor survives a write followed by a read.
                            if (bSizeCell && bMoveCell != false)
                            {
                                nt.Anchor = AnchorProperties.MOVE_AND_SIZE_WITH_CELLS;
                            }
                            else if (bMoveCell && !bSizeCell)
                            {
                                nt.Anchor = AnchorProperties.MOVE_BUT_NO_SIZE_WITH_CELLS;
                            }
                            else
                            {
                                nt.Anchor = AnchorProperties.NO_MOVE_OR_SIZE_WITH_CELLS;
                            }
                        }

                        // Hashtable.Add throws ArgumentException on a duplicate key, so two
                        // visible notes for the same cell cannot both be added.
                        ShapObjTable.Add(key, nt);
                    }
                }
            }
        }

        /// <summary>
        /// Writes RGB as "#RRGGBB" in uppercase hex and drops alpha: red 255, green 0, blue 128
        /// gives "#FF0080".
        /// </summary>
        private static string GetColor(Color c)
        {
            return "#" + c.R.ToString("X2") + c.G.ToString("X2") + c.B.ToString("X2");
        }

        private static string GetOpacity(int opacity)
        {
            // The division is done on integers before rounding, so alpha 200 gives 20000 / 255 =
            // 78 and "78%", and alpha 128 gives "50%".
            return ((int)(Math.Round((double)(100 * opacity / 255)))).ToString() + "%";
        }

        /// <summary>
        /// Builds the VML shape for one picture: the style string for position, size, flip and
        /// rotation, the fill and stroke attributes, then child elements in the order fill, stroke,
        /// image data, client data and shadow, with each optional one added only when needed.
        /// </summary>
        private static CT_Shape3 GetPictShape(IExcelWrite book, short sheetIndex, int shapeIndex, ExcelPictShape shape)
        {
            CT_Shape3 pictShape = new CT_Shape3();
            bool spreadSupported=false;

            if (book is ISupportedProduct)
            {
                spreadSupported = ((ISupportedProduct)book).Product == SupportedProduct.SpreadWin;
            }

            pictShape.id = ExcelXMLHelpers.GetShapeIDFromName( shape.Name);
            pictShape.type = "#_x0000_t75";
            // This default fill is replaced below by the picture's own FillBackColor.
            pictShape.fillcolor = "#ffffe1";
            pictShape.style = "position:absolute;";

            // SpreadWin books write the InPixel properties, other books write Left, Top, Width and
            // Height; both are followed by "pt".
            if (spreadSupported)
            {
                pictShape.style += "margin-left:" + shape.LeftInPixel+ "pt;";
                pictShape.style += "margin-top:" + shape.TopInPixel+ "pt;";
                pictShape.style += "width:" + shape.WidthInPixel + "pt;";
                pictShape.style += "height:" + shape.HeightInPixel + "pt;";
            }
            else
            {
                pictShape.style += "margin-left:" + shape.Left + "pt;";
                pictShape.style += "margin-top:" + shape.Top + "pt;";
                pictShape.style += "width:" + shape.Width + "pt;";
                pictShape.style += "height:" + shape.Height + "pt;";
            }

            // A picture with Id 2 gets the spid "_x0000_s1032".
            pictShape.spid = SHAPE_CTRL_PREFIX + (1030 + shape.Id);

            if (shape.FlippedHorizontal || shape.FlippedVertical)
            {
                // With both flags set, this writes "flip:x  y;". The reader removes spaces and
                // finds both letters, so both flags come back.
                pictShape.style += "flip:";
                pictShape.style += (shape.FlippedHorizontal) ? "x " : String.Empty;
                pictShape.style += (shape.FlippedVertical && shape.FlippedHorizontal) ? " " : String.Empty;
                pictShape.style += (shape.FlippedVertical) ? "y" : String.Empty;
                pictShape.style += ";";
            }

            if (shape.RotateAngle != 0)
            {
                // Integer division decides the form: 5903640 / 65596 = 90, which is a multiple of
                // 90, so the value is written plain; 2951820 / 65596 = 45 is not, so it is written
                // with "fd".
                if ((shape.RotateAngle / 65596) % 90 != 0)
                {
                    pictShape.style += "rotation:" + shape.RotateAngle + "fd;";
                }
                else
                {
                    pictShape.style += "rotation:" + shape.RotateAngle + ";";
                }
                // When there is a rotation, the visibility and wrap-style entries that the
                // unrotated branch adds are not written.
                pictShape.style += "z-index:1;";
            }
            else
            {
                pictShape.style += "z-index:1;visibility:visible;mso-wrap-style:square";
            }

            // The fill colour attribute carries only RGB; alpha goes into a separate fill element
            // below.
            pictShape.fillcolor = GetColor(shape.FillBackColor);
            pictShape.insetmodeSpecified = true;
            pictShape.insetmode = ST_InsetMode.auto;

            // Items and ItemsElementName must stay parallel: each Add to one list is matched by an
            // Add of the same kind at the same position in the other.
            List<object> shapeContentEleArray = new List<object>();
            List<ItemsChoiceType9> shapeContentEleTypeArray = new List<ItemsChoiceType9>();

            #region FillColor adding
            // A fully opaque fill needs no fill element; a lower alpha adds one that carries the
            // opacity.
            if (shape.FillBackColor.A < 255)
            {
                shapeContentEleTypeArray.Add(ItemsChoiceType9.fill);

                CT_Fill fill = new CT_Fill();
                fill.opacity = GetOpacity((int)shape.FillBackColor.A);
                shapeContentEleArray.Add(fill);
            }
            #endregion

            #region StrokePattern
            pictShape.strokecolor = GetColor(shape.LineColor);
            bool flagToUseOpacity = (shape.LineColor.A < 255);
            bool flagToUseStrokeStyle = (shape.SpreadLineDashing!=DashStyle.Solid);
            // Written with a "pt" suffix, which Open_Pict removes again when parsing.
            pictShape.strokeweight = shape.SpreadLineWeight.ToString() + "pt";

            // A stroke element is added only for a translucent line or a non-solid dash, and it
            // holds only whichever of the two applies.
            if (flagToUseOpacity || flagToUseStrokeStyle)
            {
                shapeContentEleTypeArray.Add(ItemsChoiceType9.stroke);

                CT_Stroke stroke = new CT_Stroke();

                if (flagToUseOpacity)
                {
                    stroke.opacity = GetOpacity((int)shape.LineColor.A);
                }

                if (flagToUseStrokeStyle)
                {
                    stroke.dashstyle = ExcelXMLHelpers.GetLineDashStyleByDashStyle(shape.SpreadLineDashing);
                }
                shapeContentEleArray.Add(stroke);
            }
            #endregion

            // Image data is added for every picture, ahead of the client data.
            shapeContentEleArray.Add(shape.ImageData);
            shapeContentEleTypeArray.Add(ItemsChoiceType9.imagedata);

            CT_ClientData clientData = GetShapeClientData(book, sheetIndex, shape);
            shapeContentEleArray.Add(clientData);
            shapeContentEleTypeArray.Add(ItemsChoiceType9.ClientData);

            #region Add Shadows
            // Shadow attributes are written only when they differ from the defaults checked here:
            // colour from DEFAULT_SHADOW_COLOR, opacity from 65535, and offsets from 25400.
            if (shape.ShadowOn)
            {
                shapeContentEleTypeArray.Add(ItemsChoiceType9.shadow);

                CT_Shadow shadow = new CT_Shadow();
                shapeContentEleArray.Add(shadow);
                shadow.onSpecified = true;
                shadow.on = shape.ShadowOn ? ST_TrueFalse.t : ST_TrueFalse.f;

                if (shape.ShadowType != ExcelShapeShadowType.ssSingle)
                {
                    shadow.typeSpecified = true;
                    shadow.type = ST_ShadowType.single;
                }

                if (ExcelShape.DEFAULT_SHADOW_COLOR != shape.ShadowColorStruct.GetColor())
                {
                    shadow.color = GetColor(shape.ShadowColorStruct.GetColor());
                }
                if (65535 != shape.ShadowOpacity)
                {
                    shadow.opacity = (shape.ShadowOpacity) + "f";
                }

                string xOffset = string.Empty;
                if (25400 != shape.ShadowOffSetX)
                {
                    // Offsets are divided by 12700 to give points: 38100 becomes "3pt".
                    xOffset = (shape.ShadowOffSetX / 12700f) + "pt";
                }
                string yOffset = string.Empty;
                if (25400 != shape.ShadowOffSetY)
                {
                    yOffset = (shape.ShadowOffSetY / 12700f) + "pt";
                }
                // With both offsets non-default, for example 38100 and 12700, the result is
                // "3pt,1pt", which Open_Pict splits back into X and Y.
                shadow.offset = xOffset + ((string.IsNullOrEmpty(xOffset)) ? string.Empty : ",") + yOffset;
            }
            #endregion

            pictShape.Items = shapeContentEleArray.ToArray();
            pictShape.ItemsElementName = shapeContentEleTypeArray.ToArray();
            return pictShape;
        }

        /// <summary>
        /// Builds one note shape. The id comes from the shape's array index, the style shows or
        /// hides the note, and the child elements are added in the order fill, shadow, path,
        /// textbox and client data.
        /// </summary>
        private static CT_Shape3 GetNoteShape(IExcelWrite book, short sheetIndex, int shapeIndex, ExcelNoteShape shape)
        {
            CT_Shape3 noteShape = new CT_Shape3();

            int shapeID = (COMMENT_BASE_ID + shapeIndex);
            noteShape.id = SHAPE_CTRL_PREFIX + shapeID.ToString(System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
            noteShape.type = SHAPETYPE_COMENT;
            // A note is written visible only when both Visibility and Show are true.
            if (shape.Visibility && shape.Show)
            {
                noteShape.style = STYLE_SHOW;
            }
            else
            {
                noteShape.style = STYLE_HIDDEN;
            }

            noteShape.fillcolor = YELLOW_BACK_COLOR;
            noteShape.insetmodeSpecified = true;
            noteShape.insetmode = ST_InsetMode.auto;

            List<object> shapeContentArray = new List<object>();
            List<ItemsChoiceType9> shapeContentEleArray = new List<ItemsChoiceType9>();

            CT_Fill fill1 = GetShapePathFill();
            shapeContentArray.Add(fill1);
            shapeContentEleArray.Add(ItemsChoiceType9.fill);

            CT_Shadow shadow = GetShapeShadow(shape);
            shapeContentArray.Add(shadow);
            shapeContentEleArray.Add(ItemsChoiceType9.shadow);

            CT_Path path = GetShapePath(shape);
            shapeContentArray.Add(path);
            shapeContentEleArray.Add(ItemsChoiceType9.path);

            CT_Textbox textBox = GetShapeTextbox();
            shapeContentArray.Add(textBox);
            shapeContentEleArray.Add(ItemsChoiceType9.textbox);

            CT_ClientData clientData = GetShapeClientData(book, sheetIndex, shape);
            shapeContentArray.Add(clientData);
            shapeContentEleArray.Add(ItemsChoiceType9.ClientData);

            noteShape.Items = shapeContentArray.ToArray();
            noteShape.ItemsElementName = shapeContentEleArray.ToArray();

            return noteShape;
        }

        /// <summary>
        /// The note fill sets only color2, to the same yellow as the shape's fill colour.
        /// </summary>
        private static CT_Fill GetShapePathFill()
        {
            CT_Fill fill = new CT_Fill();
            fill.color2 = YELLOW_BACK_COLOR;
            return fill;
        }

        /// <summary>
        /// The shadow is written for every note, with on reflecting ShadowOn, the colour name of
        /// Color.Black ("Black"), and obscured set to true.
        /// </summary>
        private static CT_Shadow GetShapeShadow(ExcelShape shape)
        {
            CT_Shadow shadow = new CT_Shadow();
            shadow.onSpecified = true;
            shadow.on = (!shape.ShadowOn) ? ST_TrueFalse.f : ST_TrueFalse.t;
            shadow.color = System.Drawing.Color.Black.Name;
            shadow.obscuredSpecified = true;
            shadow.obscured = ST_TrueFalse.t;
            return shadow;
        }

        /// <summary>
        /// Note paths are written with no connection points.
        /// </summary>
        private static CT_Path GetShapePath(ExcelShape shape)
        {
            CT_Path path = new CT_Path();
            path.connecttypeSpecified = true;
            path.connecttype = ST_ConnectType.none;
            return path;
        }

        private static CT_Textbox GetShapeTextbox()
        {
            CT_Textbox textBox = new CT_Textbox();
            textBox.style = TXTBOX_BACK_COLOR;
            return textBox;
        }

        /// <summary>
        /// Turns the note's Anchor text into positions. For SpreadWin, it splits each position into
        /// a whole cell index and a fractional offset; for other products, it stores absolute
        /// positions from IExcelXml2.
        /// </summary>
        private static void Open_Note(IExcelRead book, short sheetIndex, ExcelNoteShape note, CT_ClientData clientData)
        {
            bool spreadProduct = false;
            if (book is ISupportedProduct)
            {
                spreadProduct = ((ISupportedProduct)book).Product == SupportedProduct.SpreadWin;
            }

            if (clientData.ItemsElementName != null)
            {
                ArrayList al = new ArrayList(clientData.ItemsElementName);
                int indexOfAnchor = al.IndexOf(ItemsChoiceType8.Anchor);
                if (indexOfAnchor != -1)
                {
                    string tmpStr = (string)clientData.Items[indexOfAnchor];

                    // At least eight parts are needed and any extra ones are ignored. Each part
                    // goes through int.TryParse, so an unparseable part becomes 0 instead of
                    // throwing.
                    string[] temps = tmpStr.Split(new char[] { ',' });
                    if (temps != null && temps.Length >= 8)
                    {
                        int leftColumn, leftOffSet, topRow, topOffSet, rightColumn, rightOffSet, bottomRow, bottomOffSet;
                        int.TryParse(temps[0], out leftColumn);
                        int.TryParse(temps[1], out leftOffSet);
                        int.TryParse(temps[2], out topRow);
                        int.TryParse(temps[3], out topOffSet);
                        int.TryParse(temps[4], out rightColumn);
                        int.TryParse(temps[5], out rightOffSet);
                        int.TryParse(temps[6], out bottomRow);
                        int.TryParse(temps[7], out bottomOffSet);
                        #region new_dims

                        double left_new = 0.0;
                        double top_new = 0.0;
                        double right_new = 0.0;
                        double bottom_new = 0.0;
                        double left = 0.0;
                        double top = 0.0;
                        double right = 0.0;
                        double bottom = 0.0;
                        IExcelXml2 positionReader = book as IExcelXml2;

                        // If the book does not implement IExcelXml2, every position stays 0.0.
                        if (positionReader != null)
                        {
                            if (spreadProduct == true)
                            {
                                // Each call combines a cell index with its offset; the last
                                // argument is true for rows and false for columns.
                                left_new = positionReader.ExcelGetBasedIndexPosition(sheetIndex, leftColumn, leftOffSet, false);
                                top_new = positionReader.ExcelGetBasedIndexPosition(sheetIndex, topRow, topOffSet, true);
                                right_new = positionReader.ExcelGetBasedIndexPosition(sheetIndex, rightColumn, rightOffSet, false);
                                bottom_new = positionReader.ExcelGetBasedIndexPosition(sheetIndex, bottomRow, bottomOffSet, true);
                            }
                            else
                            {
                                left = positionReader.ExcelGetBasedIndexPosition(sheetIndex, leftColumn, leftOffSet, false);
                                top = positionReader.ExcelGetBasedIndexPosition(sheetIndex, topRow, topOffSet, true);
                                right = positionReader.ExcelGetBasedIndexPosition(sheetIndex, rightColumn, rightOffSet, false);
                                bottom = positionReader.ExcelGetBasedIndexPosition(sheetIndex, bottomRow, bottomOffSet, true);
                            }
                        }

                        #endregion
                        if (spreadProduct == true)
                        {
                            // The offset is the position minus the index. For example, a returned
                            // 3.25 with leftColumn 3 gives Left_New 3 and LeftOffset 0.25.
                            note.Top_New = topRow;
                            note.TopOffset = top_new - topRow;
                            note.Left_New = leftColumn;
                            note.LeftOffset = left_new - leftColumn;
                            note.Bottom_New = bottomRow;
                            note.BottomOffset = bottom_new - bottomRow;
                            note.Right_New = rightColumn;
                            note.RightOffset = right_new - rightColumn;
                        }
                        else
                        {
                            // Other products keep the absolute positions, which GetShapeClientData
                            // later floors back into cell indices.
                            note.Top = top;
                            note.Left = left;
                            note.Bottom = bottom;
                            note.Right = right;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds the client data for one note or picture. Notes get move/size flags, hidden
        /// markers, an anchor, AutoFill, row and column; pictures get an anchor, optional behaviour
        /// flags and the camera elements. Items and element names are kept in two parallel lists
        /// that are copied to the arrays at the end.
        /// </summary>
        private static CT_ClientData GetShapeClientData(IExcelWrite book, short sheetIndex, ExcelShape shape)
        {
            //Client data for each shape.
            CT_ClientData clientData = new CT_ClientData();
            // Starts as Note and is changed to Pict in the picture branch further down.
            clientData.ObjectType = ST_ObjectType.Note;

            List<object> clientDataContentArray = new List<object>();
            List<ItemsChoiceType8> clientDataContentEleArray = new List<ItemsChoiceType8>();

            if (shape is ExcelNoteShape)
            {
                // check note moves/size with cell
                ST_TrueFalseBlank moveWithCell = ST_TrueFalseBlank.False;
                // MoveWithCells is True only for NO_MOVE_OR_SIZE, and SizeWithCells is True for
                // both NO_MOVE_OR_SIZE and MOVE_BUT_NO_SIZE. Open_Note reads these back into the
                // same anchor type.
                if (shape.Anchor == AnchorProperties.NO_MOVE_OR_SIZE_WITH_CELLS)
                {
                    moveWithCell = ST_TrueFalseBlank.True;
                }
                clientDataContentArray.Add(moveWithCell);
                clientDataContentEleArray.Add(ItemsChoiceType8.MoveWithCells);


                ST_TrueFalseBlank sizeWithCell = ST_TrueFalseBlank.False;
                if (shape.Anchor == AnchorProperties.NO_MOVE_OR_SIZE_WITH_CELLS || shape.Anchor == AnchorProperties.MOVE_BUT_NO_SIZE_WITH_CELLS)
                {
                    sizeWithCell = ST_TrueFalseBlank.True;
                }
                clientDataContentArray.Add(sizeWithCell);
                clientDataContentEleArray.Add(ItemsChoiceType8.SizeWithCells);

                // Hidden row and column markers are written as the Item value and only when set.
                if (shape.RowHidden)
                {
                    clientDataContentArray.Add(ST_TrueFalseBlank.Item);
                    clientDataContentEleArray.Add(ItemsChoiceType8.RowHidden);
                }

                if (shape.ColumnHidden)
                {
                    clientDataContentArray.Add(ST_TrueFalseBlank.Item);
                    clientDataContentEleArray.Add(ItemsChoiceType8.ColHidden);
                }

                if (((ExcelNoteShape)shape).Show)
                {
                    clientDataContentArray.Add(ST_TrueFalseBlank.Item);
                    clientDataContentEleArray.Add(ItemsChoiceType8.Visible);
                }
            }

            bool spreadProduct = (book is ISupportedProduct && ((ISupportedProduct)book).Product == SupportedProduct.SpreadWin);
            IExcelXml6 offsetConverter = book as IExcelXml6;

            string anchorStr = string.Empty;
            // For SpreadWin, each edge uses the stored cell index, and its fractional offset is
            // converted through IExcelXml6 when the book has it. Otherwise, the absolute position
            // is floored to an index and book.ExcelGetOffset converts the absolute position to the
            // offset.
            if (shape is ExcelNoteShape)
            {
                int intLeft;
                if (spreadProduct)
                {
                    intLeft = shape.Left_New;
                }
                else
                {
                    // Flooring takes the whole cell index: a Left of 3.7 gives 3.
                    intLeft = (int)Math.Floor(shape.Left);
                }

                int leftOffSetNum;
                // A SpreadWin book without IExcelXml6 still takes the index from Left_New, but its
                // offset comes from the absolute Left through book.ExcelGetOffset.
                if (spreadProduct && offsetConverter != null)
                {
                    leftOffSetNum = offsetConverter.ExcelGetOffset(sheetIndex, intLeft, shape.LeftOffset, false);
                }
                else
                {
                    leftOffSetNum = book.ExcelGetOffset(sheetIndex, shape.Left, false);
                }
                
                int intTop;
                if (spreadProduct)
                {
                    intTop = shape.Top_New;
                }
                else
                {
                    intTop = (int)Math.Floor(shape.Top);
                }

                int topOffSetNum;
                if (spreadProduct && offsetConverter != null)
                {
                    topOffSetNum = offsetConverter.ExcelGetOffset(sheetIndex, intTop, shape.TopOffset, true);
                }
                else
                {
                    topOffSetNum = book.ExcelGetOffset(sheetIndex, shape.Top, true);
                }

                int intRight;
                if (spreadProduct)
                {
                    intRight = shape.Right_New;
                }
                else
                {
                    intRight = (int)Math.Floor(shape.Right);
                }

                int rightOffSetNum;
                if (spreadProduct && offsetConverter != null)
                {
                    rightOffSetNum = offsetConverter.ExcelGetOffset(sheetIndex, intRight, shape.RightOffset, false);
                }
                else
                {
                    rightOffSetNum = book.ExcelGetOffset(sheetIndex, shape.Right, false);
                }
                

                int intBottom;
                if (spreadProduct)
                {
                    intBottom = shape.Bottom_New;
                }
                else
                {
                    intBottom = (int)Math.Floor(shape.Bottom);
                }

                int bottomOffSetNum;
                if (spreadProduct && offsetConverter != null)
                {
                    bottomOffSetNum = offsetConverter.ExcelGetOffset(sheetIndex, intBottom, shape.BottomOffset, true);
                }
                else
                {
                    bottomOffSetNum = book.ExcelGetOffset(sheetIndex, shape.Bottom, true);
                }


                // Invariant formatting with ", " separators gives, for example, "1, 15, 2, 10, 4,
                // 30, 8, 5". The readers accept the spaces when parsing.
                anchorStr = String.Format(System.Globalization.CultureInfo.InvariantCulture.NumberFormat, "{0}, {1}, {2}, {3}, {4}, {5}, {6}, {7}",
                                           intLeft, leftOffSetNum, intTop, topOffSetNum, intRight, rightOffSetNum, intBottom, bottomOffSetNum);
            }
            else if (shape is ExcelPictShape)
            {
                ExcelPictShape pictShape = (ExcelPictShape)shape;

                // Picture offsets are rounded with Math.Round's default to-even rule, so 12.5
                // becomes 12 and 13.5 becomes 14.
                anchorStr = String.Format(System.Globalization.CultureInfo.InvariantCulture.NumberFormat, "{0}, {1}, {2}, {3}, {4}, {5}, {6}, {7}",
                                           pictShape.LeftColumn, Math.Round(pictShape.LeftOffSet), pictShape.TopRow, Math.Round(pictShape.TopOffSet),
                                           pictShape.RightColumn, Math.Round(pictShape.RightOffSet), pictShape.BottomRow, Math.Round(pictShape.BotomOffSet));
            }

            clientDataContentArray.Add(anchorStr);
            clientDataContentEleArray.Add(ItemsChoiceType8.Anchor);

            if (shape is ExcelNoteShape)
            {
                // AutoFill is written false for every note.
                ST_TrueFalseBlank autoFill = ST_TrueFalseBlank.@false;
                clientDataContentArray.Add(autoFill);
                clientDataContentEleArray.Add(ItemsChoiceType8.AutoFill);


                ExcelNoteShape note = (ExcelNoteShape)shape;

                // Row and column are written as invariant strings because Open_Note reads them
                // with int.Parse.
                int row = note.Row;
                string xsrowStr = row.ToString(System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
                clientDataContentArray.Add(xsrowStr);
                clientDataContentEleArray.Add(ItemsChoiceType8.Row);

                clientData.ObjectType = ST_ObjectType.Note;

                int column = note.Column;
                string xscolStr = column.ToString(System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
                clientDataContentArray.Add(xscolStr);
                clientDataContentEleArray.Add(ItemsChoiceType8.Column);

                // Books other than SpreadWin also get a Visible element set to true when the note
                // is shown.
                if (note.Show && !spreadProduct)
                {
                    ST_TrueFalseBlank booVisible = ST_TrueFalseBlank.@true;
                    clientDataContentArray.Add(booVisible);
                    clientDataContentEleArray.Add(ItemsChoiceType8.Visible);
                }
            }
            else if (shape is ExcelPictShape)
            {
                ExcelPictShape pict = (ExcelPictShape)shape;

                // Each flag is written only when it is false, using the value Open_Pict reads back
                // as false.
                if (pict.MoveWithCells == false)
                {
                    clientDataContentEleArray.Add(ItemsChoiceType8.MoveWithCells);
                    clientDataContentArray.Add(ST_TrueFalseBlank.Item);
                }

                if (pict.SizeWithCells == false)
                {
                    clientDataContentEleArray.Add(ItemsChoiceType8.SizeWithCells);
                    clientDataContentArray.Add(ST_TrueFalseBlank.Item);
                }

                if (pict.PrintObject == false)
                {
                    clientDataContentEleArray.Add(ItemsChoiceType8.PrintObject);
                    clientDataContentArray.Add(ST_TrueFalseBlank.False);
                }

               
                    // FmlaPict, CF "Pict", Camera and AutoPict are added to every picture, so
                    // ExcelOpen finds the Camera or FmlaPict element it needs to open the picture
                    // again.
                    clientDataContentEleArray.Add(ItemsChoiceType8.FmlaPict);
                    clientDataContentArray.Add(pict.Formula);

                    clientDataContentEleArray.Add(ItemsChoiceType8.CF);
                    clientDataContentArray.Add("Pict");

                    clientDataContentEleArray.Add(ItemsChoiceType8.Camera);
                    clientDataContentArray.Add(ST_TrueFalseBlank.Item);

                    clientDataContentEleArray.Add(ItemsChoiceType8.AutoPict);
                    ST_TrueFalseBlank auto = ST_TrueFalseBlank.@false;
                    if (shape.AutoPict)
                    {
                        auto = ST_TrueFalseBlank.@true;
                    }
                    clientDataContentArray.Add(auto);
                

                clientData.ObjectType = ST_ObjectType.Pict;

            }

            // Both arrays are set together so that each item sits at the same index as its element
            // name, which the readers rely on when they look items up through IndexOf.
            clientData.Items = clientDataContentArray.ToArray();

            clientData.ItemsElementName = clientDataContentEleArray.ToArray();
            return clientData;
        }


    }

}
