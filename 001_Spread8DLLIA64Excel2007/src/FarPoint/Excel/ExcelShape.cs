/*
 * Holds every property of one drawing object: several sets of coordinates, fill, line and shadow
 * styling, custom geometry and text, image bytes, and an identity. Nearly every property is a
 * plain get/set over a private field, with no checks and no side effects, so members can be set in
 * any order. Computed values (sizes, object ids, dash and cap conversions) are worked out again on
 * each read from the current fields. Colours sit in ForeColorHolder instances, reached as a Color
 * through GetColor/SetColor or as the holder itself through the internal ...Struct properties. The
 * public static fields are shared by every instance.
 */
using System; 
using System.Drawing; 
using System.Drawing.Drawing2D;

namespace FarPoint.Excel 
{
    /// <summary>
    /// This class stores the object properties of Interoplatable objects
    /// </summary>
	public class ExcelShape
    {
        /// <summary>
        /// The four font values step by 16 from G_FONT_REGULAR: italic adds 16, bold adds 32 and
        /// bold-italic adds 48. They are static fields, not constants, so an assignment anywhere
        /// changes them for every reader.
        /// </summary>
        public static int G_FONT_BOLD_ITALIC = -43216;
        public static int G_FONT_ITALIC = -43248;
        public static int G_FONT_BOLD = -43232;
        public static int G_FONT_REGULAR = -43264;
        /// <summary>
        /// Base that GetObjectId and MatchesObjectId subtract from id; for example, id 1027 gives
        /// object id 3.
        /// </summary>
        public const int ROOT_SPGR_ID = 1024;

        /// <summary>
        /// FromArgb with three arguments sets alpha to 255, so this is an opaque grey with 128 in
        /// each channel. It is read once, when each instance builds its shadow colour holder.
        /// </summary>
        public static Color DEFAULT_SHADOW_COLOR = Color.FromArgb(0x80, 0x80, 0x80); 

        /// <summary>
        /// EMU (English Metric Units) per typographic point, as defined by DrawingML; divide an EMU
        /// value by this to get points.
        /// </summary>
        public const int EMU_PT_RATIO = 12700;
        /// <summary>
        /// 9525 / 12700 = 0.75, so new shapes start with a 0.75 pt line in _lineWidthEmu.
        /// </summary>
        public const int DEFAULT_LINE_WIDTH = 9525; 

        /// <summary>
        /// The ON and OFF values differ only in bit 0x2 (131074 − 131072 = 2). Like the font values
        /// they are static fields, not constants.
        /// </summary>
        public static int SHADOW_ON = 0x20002;//131074 
        public static int SHADOW_OFF = 0x20000;    //131072

        /// <summary>
        /// 25400 / 12700 = 2, so the default shadow is shifted by 2 pt on both axes through
        /// shadowOffsetX and shadowOffsetY.
        /// </summary>
        public const int DEFAULT_SHADOW_OFFSET = 25400;
        /// <summary>
        /// The same literal 65535 also initialises fillOpacity and fillBackOpacity directly, so
        /// changing these constants does not move those two fields.
        /// </summary>
        public const int DEFAULT_SHADOW_OPACITY = 65535;
        public const int DEFAULT_FILL_OPACITY = 65535;

        /// <summary>
        /// DEFAULT_LINE_COLOR and DEFAULT_FILL_BACK_COLOR seed the line and fill-back holders when
        /// each instance is constructed. Reassigning these static fields affects only shapes
        /// created afterwards.
        /// </summary>
        public static Color DEFAULT_LINE_COLOR = Color.Black;
        public static Color DEFAULT_FILL_COLOR = Color.White;
        public static Color DEFAULT_FILL_BACK_COLOR = Color.White;

        /// <summary>
        /// The four angles are 45 degrees apart and go negative from horizontal (0) through −45 and
        /// −90 to −135.
        /// </summary>
        public const float HORIZONTAL_ANGLE = 0.0f; 
        public const float DIAGONAL_UP_ANGLE = -45.0f;
        public const float VERTICAL_ANGLE = -90.0f;
        public const float DIAGONAL_DOWN_ANGLE = -135.0f;

        //Hexagonal sides
        public const int HEXAGON_SIDES = 6;
        /// <summary>
        /// Side counts for the regular polygon shapes, next to HEXAGON_SIDES = 6.
        /// </summary>
        public const int OCTAGON_SIDES = 8;
        public const int PENTAGON_SIDES = 5;

        //default text size
        public const int DEFAULT_GEO_TEXT_SIZE = 0x240000;

        /// <summary>
        /// FILL equals NO_FILL | NO_FILL_MASK (0x100000 | 0x10 = 0x100010), so the two differ only
        /// in the mask bit.
        /// </summary>
        public const int NO_FILL = 0x100000;
        public const int FILL = 0x100010;

        public const int NO_FILL_MASK = 0x10;

        /// <summary>
        /// NO_LINE_MASK and NO_LINE hold the same value, and LINE_MASK is NO_LINE with bit 0x8
        /// added (0x80000 | 0x8).
        /// </summary>
        public const int NO_LINE_MASK = 0x80000;
        public const int NO_LINE = 0x80000;
        public const int LINE_MASK = 0x80008;
        /// <summary>
        /// Together these give the default custom-geometry box from 0 to 21600 on both axes, used
        /// to initialise geoLeft, geoTop, geoRight and geoBottom.
        /// </summary>
        public const int DEFAULT_GEO_LEFT = 0;
        public const int DEFAULT_GEO_TOP = 0;
        public const int DEFAULT_GEO_RIGHT = 21600;
        public const int DEFAULT_GEO_BOTTOM = 21600;
        /// <summary>
        /// Initial value of the path field, so a shape whose Path is never set uses closed lines.
        /// </summary>
        public const MsoShapePath DEFAULT_SHAPE_PATH =
                                    MsoShapePath.MSO_SHAPE_LINES_CLOSED;

        /// <summary>
        /// A plain back-reference. Setting it does not mark the parent as a group or add this shape
        /// to any collection.
        /// </summary>
        private ExcelShape parent = null;
        private bool isGroup = false;
        /// <summary>
        /// Starts at 0 until Id is assigned, so GetObjectId on a fresh shape gives 0 − 1024 =
        /// −1024.
        /// </summary>
        private int id = 0;

        private ShapeType type;
        /// <summary>
        /// Fill, fill-back and shadow opacities all start at 65535. None of the setters clamp the
        /// value.
        /// </summary>
        private int fillOpacity = 65535;

        private int fillBackOpacity = 65535;

        //imagedata
        private int blipId = -1;
        /// <summary>
        /// Starts empty rather than null, so Text returns a non-null string until null is
        /// explicitly assigned.
        /// </summary>
        private string text = string.Empty;

        /// <summary>
        /// Line width kept in EMU; it is separate from lineWeight, which SpreadLineWeight uses.
        /// </summary>
        private int _lineWidthEmu = DEFAULT_LINE_WIDTH;

        private int shadowOpacity = DEFAULT_SHADOW_OPACITY;
        private int shadowOffsetX = DEFAULT_SHADOW_OFFSET;
        private int shadowOffsetY = DEFAULT_SHADOW_OFFSET;

        private string geoText = string.Empty;
        private string geoFont = string.Empty;
        /// <summary>
        /// Initialised from DEFAULT_GEO_TEXT_SIZE; GeoTextSize stores any int without conversion.
        /// </summary>
        private int geoTextSize = DEFAULT_GEO_TEXT_SIZE;
        private int geoRight = DEFAULT_GEO_RIGHT;
        private int geoBottom = DEFAULT_GEO_BOTTOM;

        /// <summary>
        /// Path to be used to draw custom geometry group shapes and WordArt
        /// </summary>
        private MsoShapePath path = DEFAULT_SHAPE_PATH;

        private bool geoTextFItalic;
        private bool geoTextFBold;

        private DrawingTextHorizontalAlignment textHorizontalAlign = DrawingTextHorizontalAlignment.Center;
        private DrawingTextVerticalAlignment textVerticalAlign = DrawingTextVerticalAlignment.Middle;

        private CMLAnchorType start_cap;
        private CMLAnchorType end_cap;
        private bool flipHorizontal;
        private Font font;
        private bool flipVertical;
        /// <summary>
        /// Point and segment arrays for custom geometry stay null until assigned, so GPoints and
        /// GraphicsSegmentInfo return null on a shape that has none.
        /// </summary>
        private Point[] gPoints = null;
        private MsoPathEscapeInfo[] gInfo = null;
        private DrawingTextRotation textRotation;
        /// <summary>
        /// Only the internal setter of IsLinePropertiesSet writes this, and nothing in this class
        /// calls that setter, so it stays false until assembly code sets it.
        /// </summary>
        private bool linePropertiesSet;
        private string name = null;
        private MsoFillType fillType;
        private int fillAngle = 0;
        private int fillFocus;
        private int fillToTop;
        private int fillToLeft;
        private int fillToBottom;
        private int fillToRight;
        /// <summary>
        /// Printing, locking and visibility all start true, while the hidden-row and hidden-column
        /// flags start false.
        /// </summary>
        private bool printObject = true;
        private ShapeLineStyle lineDashing;
        private bool m_Locked = true;
        private MsoShadowType shadow;
        private bool shadowOn;
        private bool m_Visibility = true;
        /// <summary>
        /// Raw formula bytes, held and returned as the same array reference.
        /// </summary>
        private byte[] formulaBytes;

        /// <summary>
        /// First coordinate set, filled by the four-argument constructor or the
        /// Left/Top/Right/Bottom setters; Width and Height are derived from it.
        /// </summary>
        private double left;
        private double top;
        private double right;
        private double bottom;
        private byte[] imageData;
        /// <summary>
        /// The Image object and the imageData bytes are independent; setting one neither fills nor
        /// clears the other.
        /// </summary>
        private Image image;
        private AnchorProperties anchor;
        private int rotateAngle;
        private bool isPixelState;

        /// <summary>
        /// Second coordinate set as whole numbers, combined with the double offsets below in
        /// Width_New and Height_New.
        /// </summary>
        private int left_new;
        private int top_new;
        private int right_new;
        private int bottom_new;

        /// <summary>
        /// Fractional parts added to the matching *_new value when Width_New and Height_New are
        /// computed.
        /// </summary>
        private double left_offset;
        private double right_offset;
        private double top_offset;
        private double bottom_offset;

        /// <summary>
        /// Third coordinate set in float, read by WidthInPixel and HeightInPixel. Nothing here
        /// converts between this set and the other two.
        /// </summary>
        private float top_inpxls;
        private float left_inpxls;
        private float right_inpxls;
        private float bottom_inpxls;

        /// <summary>
        /// Stored flags only; they do not change m_Visibility or any coordinate.
        /// </summary>
        private bool row_hidden;
        private bool col_hidden;

        public bool GeoTextFItalic
        {
            get
            {
                return geoTextFItalic;
            }
            set
            {
                geoTextFItalic = value;
            }
        }

        public bool GeoTextFBold 
        {
            get
            {
                return geoTextFBold;
            }
            set
            {
                geoTextFBold = value;
            }
        }

        /// <summary>
        /// Returns the stored array reference itself, so changes a caller makes to its elements are
        /// seen by every later reader.
        /// </summary>
        public MsoPathEscapeInfo[] GraphicsSegmentInfo
        {
            get
            {
                return gInfo;
            }
            set
            {
                gInfo = value;
            }
        }

        #region properties
        /// <summary>
        /// Declared inside the region next to its property; initialised like geoTop to the left/top
        /// of the default geometry box.
        /// </summary>
        private int geoLeft = DEFAULT_GEO_LEFT;

        public int GeoLeft
        {
            get
            {
                return geoLeft;
            }
            set 
            {
                geoLeft = value;
            }
        }

        private int geoTop = DEFAULT_GEO_TOP;

        public int GeoTop
        {
            get
            {
                return geoTop;
            }
            set 
            {
                geoTop = value;
            }
        }

        public int GeoRight
        {
            get
            {
                return geoRight;
            }
            set
            {
                geoRight = value;
            }
        }

        public int GeoBottom
        {
            get
            {
                return geoBottom;
            }
            set
            {
                geoBottom = value;
            }
        }

        /// <summary>
        /// Reading and writing this changes only the field; no geometry points are rebuilt.
        /// </summary>
        public MsoShapePath Path
        {
            get
            {
                return path;
            }
            set
            {
                path = value;
            }
        }

        public Point[] GPoints
        {
            get
            {
                return gPoints;
            }
            set
            {
                gPoints = value;
            }
        }

        public string GeoText
        {
            get
            {
                return geoText;
            }
            set
            {
                geoText = value;
            }
        }

        public string GeoTextFont
        {
            get
            {
                return geoFont;
            }
            set
            {
                geoFont = value;
            }
        }

        public int GeoTextSize
        {
            get
            {
                return geoTextSize;
            }
            set
            {
                geoTextSize = value;
            }
        }

        /// <summary>
        /// A stored flag only; Parent links on other shapes do not update it.
        /// </summary>
        public bool IsGroup
        {
            get
            {
                return isGroup;
            }
            set
            {
                isGroup = value;
            }
        }

        /// <summary>
        /// No check is made against cycles or self-reference, and assigning a parent leaves the
        /// parent's IsGroup unchanged.
        /// </summary>
        public ExcelShape Parent
        {
            get
            {
                return parent;
            }
            set
            {
                parent = value;
            }
        }

        /// <summary>
        /// Internal raw access to start_cap that skips the LineCap conversion, so values such as
        /// Stealth or Open survive unchanged.
        /// </summary>
        internal CMLAnchorType ExcelStartCap
        {
            get
            {
                return start_cap;
            }
            set
            {
                start_cap = value;
            }
        }

        /// <summary>
        /// Conversions go through ConvertToSpreadLineCap and ConvertToExcelLineCap, so a round trip
        /// can lose information: setting LineCap.Round stores Oval, which then reads back as
        /// RoundAnchor.
        /// </summary>
        public LineCap SpreadStartCap
        {
            get 
            {
                return ConvertToSpreadLineCap(start_cap);
            }
            set 
            {
                start_cap = ConvertToExcelLineCap(value);
            }
        }

        internal CMLAnchorType ExcelEndCap
        {
            get
            {
                return end_cap;
            }
            set
            {
                end_cap = value;
            }
        }

        /// <summary>
        /// Uses the same two conversions as SpreadStartCap, but on end_cap.
        /// </summary>
        public LineCap SpreadEndCap
        {
            get 
            {
                return ConvertToSpreadLineCap(end_cap);
            }
            set 
            {
                end_cap = ConvertToExcelLineCap(value);
            }
        }

        public bool FlippedHorizontal
        {
            get
            {
                return flipHorizontal;
            }
            set
            {
                flipHorizontal = value;
            }
        }

        public bool FlippedVertical
        {
            get
            {
                return flipVertical;
            }
            set
            {
                flipVertical = value;
            }
        }

        public Font Font
        {
            get
            {
                return font;
            }
            set
            {
                font = value;
            }
        }

        /// <summary>
        /// Each colour holder is created with its default when the instance is constructed; the
        /// foreground holder starts black and the fill holder white.
        /// </summary>
        ForeColorHolder f_ForeColor = new ForeColorHolder(Color.Black);

        /// <summary>
        /// Hands back the holder itself rather than a Color, so internal code can work with it
        /// through whatever the holder offers beyond GetColor and SetColor.
        /// </summary>
        internal ForeColorHolder ForeColorStruct
        {
            get
            {
                return f_ForeColor;
            }
        }

        /// <summary>
        /// Reads and writes pass straight to the holder's GetColor and SetColor.
        /// </summary>
        public Color ForeColor
        {
            get
            {
                return f_ForeColor.GetColor();
            }
            set
            {
                f_ForeColor.SetColor(value);
            }
        }

        ForeColorHolder f_FillColor = new ForeColorHolder(Color.White);

        internal ForeColorHolder FillColorStruct
        {
            get
            {
                return f_FillColor;
            }
        }

        public Color FillColor
        {
            get
            {
                return f_FillColor.GetColor();
            }
            set
            {
                f_FillColor.SetColor(value);
            }
        }

        /// <summary>
        /// Seeded from the static DEFAULT_FILL_BACK_COLOR as it stands when this instance is built.
        /// </summary>
        ForeColorHolder fillBackColorHolder = new ForeColorHolder(DEFAULT_FILL_BACK_COLOR);

        internal ForeColorHolder FillBackColorStruct
        {
            get
            {
                return fillBackColorHolder;
            }
        }

        public Color FillBackColor
        {
            get
            {
                return fillBackColorHolder.GetColor();
            }
            set
            {
                fillBackColorHolder.SetColor(value);
            }
        }

        ForeColorHolder f_LineColor = new ForeColorHolder(DEFAULT_LINE_COLOR);

        internal ForeColorHolder LineColorStruct
        {
            get
            {
                return f_LineColor;
            }
        }

        public Color LineColor
        {
            get
            {
                return f_LineColor.GetColor();
            }
            set
            {
                f_LineColor.SetColor(value);
            }
        }

        ForeColorHolder f_ShadowColor = new ForeColorHolder(DEFAULT_SHADOW_COLOR);

        internal ForeColorHolder ShadowColorStruct
        {
            get
            {
                return f_ShadowColor;
            }
        }

        public Color ShadowColor
        {
            get
            {
                return f_ShadowColor.GetColor();
            }
            set
            {
                f_ShadowColor.SetColor(value);
            }
        }

        /// <summary>
        /// FillType, FillAngle, FillFocus and the FillTo* values are stored independently; no
        /// setter checks that they agree with each other.
        /// </summary>
        public MsoFillType FillType
        {
            get
            {
                return fillType;
            }
            set
            {
                fillType = value;
            }
        }

        public int FillAngle
        {
            get
            {
                return fillAngle;
            }
            set
            {
                fillAngle = value;
            }
        }

        public int FillFocus
        {
            get
            {
                return fillFocus;
            }
            set
            {
                fillFocus = value;
            }
        }

        public int FillBackOpacity
        {
            get
            {
                return fillBackOpacity;
            }
            set
            {
                fillBackOpacity = value;
            }
        }

        public int FillOpacity
        {
            get
            {
                return fillOpacity;
            }
            set
            {
                fillOpacity = value;
            }
        }

        public int ShadowOpacity
        {
            get
            {
                return shadowOpacity;
            }
            set
            {
                shadowOpacity = value;
            }
        }

        public int ShadowOffSetX
        {
            get
            {
                return shadowOffsetX;
            }
            set
            {
                shadowOffsetX = value;
            }
        }

        public int ShadowOffSetY
        {
            get
            {
                return shadowOffsetY;
            }
            set
            {
                shadowOffsetY = value;
            }
        }


        /// <summary>
        /// Shape id kept as a string, separate from the int id used by the object-id helpers.
        /// </summary>
        string spid = null;

        public string SpId
        {
            get
            {
                return spid;
            }
            set
            {
                spid = value;
            }
        }

        public MsoShadowType ShadowType
        {
            get
            {
                return shadow;
            }
            set
            {
                shadow = value;
            }
        }

        public bool ShadowOn
        {
            get
            {
                return shadowOn;
            }
            set 
            {
                shadowOn = value;
            }
        }


        /// <summary>
        /// Raw EMU width; for example, 12700 means 1 pt and 25400 means 2 pt. It is not
        /// synchronised with SpreadLineWeight.
        /// </summary>
        public int LineWidthEMU
        {
            get
            {
                return _lineWidthEmu;
            }
            set
            {
                _lineWidthEmu = value;
            }
        }

        /// <summary>
        /// Raw ShapeLineStyle value, giving internal code the full set of styles without going
        /// through DashStyle.
        /// </summary>
        internal ShapeLineStyle ExcelLineDashing
        {
            get
            {
                return lineDashing;
            }
            set
            {
                lineDashing = value;
            }
        }

        /// <summary>
        /// Maps the stored ShapeLineStyle onto the five DashStyle values. Several line styles
        /// collapse into one, so the mapping cannot be reversed exactly.
        /// </summary>
        public DashStyle SpreadLineDashing
        {
            get
            {
                // Any style not listed in the switch, including the default enum value if it is
                // not listed, reads as Solid.
                DashStyle retVal = DashStyle.Solid;

                switch (lineDashing)
                {
                    case ShapeLineStyle.msolineDashSys:
                    case ShapeLineStyle.msolineDashDotGEL:
                    case ShapeLineStyle.msolineLongDashDotSys:
                        retVal = DashStyle.DashDot;
                        break;
                    case ShapeLineStyle.msolineSolid:
                        retVal = DashStyle.Solid;
                        break;
                    case ShapeLineStyle.msolineDash:
                    case ShapeLineStyle.msolineLongDashSys:
                    case ShapeLineStyle.msolineDashGEL:
                        retVal = DashStyle.Dash;
                        break;
                    case ShapeLineStyle.msolineDot:
                    case ShapeLineStyle.msolineDotSysGEL:
                        retVal = DashStyle.Dot;
                        break;
                    // The plain dash-dot line style reads back as DashDotDot, not DashDot.
                    case ShapeLineStyle.msolineDashDot:
                    case ShapeLineStyle.msolineLongDashDotGEL:
                        retVal = DashStyle.DashDotDot;
                        break;
                }
                return retVal;
            }
            // For Dash, DashDot, DashDotDot and Dot, the stored style reads back as the same
            // DashStyle: for example, DashDotDot stores msolineDashDot, which the getter maps back
            // to DashDotDot.
            set
            {
                //set the right dash style
                DashStyle dashStyle = value;

                switch (dashStyle)
                {
                    case DashStyle.Dash:
                        lineDashing = ShapeLineStyle.msolineDashGEL;
                        break;
                    case DashStyle.DashDot:
                        lineDashing = ShapeLineStyle.msolineDashDotGEL;
                        break;
                    case DashStyle.DashDotDot:
                        lineDashing = ShapeLineStyle.msolineDashDot;
                        break;
                    case DashStyle.Dot:
                        lineDashing = ShapeLineStyle.msolineDot;
                        break;
                    case DashStyle.Solid:
                    // Custom cannot be expressed in ShapeLineStyle here, so it is stored as solid
                    // and later reads back as Solid.
                    case DashStyle.Custom:
                        lineDashing = ShapeLineStyle.msolineSolid;
                        break;
                }
            }
        }

        /// <summary>
        /// A float weight separate from _lineWidthEmu; setting either one leaves the other
        /// unchanged.
        /// </summary>
        float lineWeight;

        public float SpreadLineWeight
        {
            get
            {
                return lineWeight;
            }
            set
            {
                lineWeight = value;
            }
        }

        /// <summary>
        /// Stored flag, false by default; its backing field is declared after the property.
        /// </summary>
        public bool AutoPict
        {
            get
            {
                return autoPict;
            }
            set
            {
                autoPict = value;
            }
        }


        private bool autoPict = false;

       

        #endregion
        /// <summary>
        /// Leaves every field at its initialiser or at the type default; all coordinate sets start
        /// at zero.
        /// </summary>
        public ExcelShape()
        {
        }

        /// <summary>
        /// Sets only the double coordinate set. The pixel values, the *_New values and the offsets
        /// stay zero, so WidthInPixel and Width_New are 0 until they are assigned.
        /// </summary>
        public ExcelShape(double left, double top, double right, double bottom)
        {
            this.left = left;
            this.top = top; 
            this.right = right;
            this.bottom = bottom;
        }
        /// <summary>
        /// Returns the anchor
        /// </summary>
        public AnchorProperties Anchor
        {
            get
            {
                return anchor;
            }
            set
            {
                anchor = value;
            }
        }
        /// <summary>
        /// Gets the text displayed by the shape. 
        /// </summary>
        public string Text
        {
            get
            {
                return text;
            }
            set
            {
                text = value;
            }
        }


        /// <summary>
        /// Removes the ROOT_SPGR_ID base from the full id with no range check; for example, id 1030
        /// gives 6, while an id below 1024 gives a negative result.
        /// </summary>
        public int GetObjectId()
        {
            return id - ROOT_SPGR_ID;
        }

        /// <summary>
        /// Returns the image contained in a drawing layer object
        /// </summary>
        public Image Image
        {
            get
            {
                return image;
            }
            set
            {
                image = value;
            }
        }

        //stream id of the image if any
        public int BlipId
        {
            get
            {
                return blipId;
            }
            set
            {
                blipId = value;
            }
        }

        public int Id
        {
            get
            {
                return id;
            }
            set
            {
                id = value;
            }
        }

        /// <summary>
        /// The property that tell us the state in which the excel intreop coordinates are
        /// stored.
        /// </summary>
        public bool IsPixelState
        {
            // Only records which form the coordinates are in; no property here converts or checks
            // values based on it.
            get
            {
                return isPixelState;
            }
            set
            {
                isPixelState = value;
            }
        }

        /// <summary>
        /// Retuns the width of the object
        /// </summary>
        public float WidthInPixel
        {
            // No ordering is enforced, so if RightInPixel is less than LeftInPixel the width is
            // negative; for example, left 50 and right 20 give −30.
            get
            {
                return RightInPixel - LeftInPixel;
            }
        }

        /// <summary>
        /// Returns the height of the object
        /// </summary>
        public float HeightInPixel
        {
            get
            {
                return BottomInPixel - TopInPixel;
            }
        }

        /// <summary>
        /// Retuns the bottom of the object
        /// </summary>
        public float BottomInPixel
        {
            get
            {
                return bottom_inpxls;
            }
            set
            {
                bottom_inpxls = value;
            }
        }

        /// <summary>
        /// Returns the right of the object
        /// </summary>
        public float RightInPixel
        {
            get
            {
                return right_inpxls;
            }
            set
            {
                right_inpxls = value;
            }
        }

        /// <summary>
        /// Returns the left of the object
        /// </summary>
        public float LeftInPixel
        {
            get
            {
                return left_inpxls;
            }
            set
            {
                left_inpxls = value;
            }
        }

        /// <summary>
        /// Returns the top of the object
        /// </summary>
        public float TopInPixel
        {
            get
            {
                return top_inpxls;
            }
            set
            {
                top_inpxls = value;
            }
        }

        /// <summary>
        /// Returns the left offset of the object
        /// </summary>
        public double LeftOffset
        {
            get
            {
                return left_offset;
            }
            set
            {
                left_offset = value;
            }
        }

        /// <summary>
        /// Returns the right offset of the object
        /// </summary>
        public double RightOffset
        {
            get
            {
                return right_offset;
            }
            set
            {
                right_offset = value;
            }
        }

        /// <summary>
        /// Returns the top offset of the object
        /// </summary>
        public double TopOffset
        {
            get
            {
                return top_offset;
            }
            set
            {
                top_offset = value;
            }
        }

        /// <summary>
        /// Returns the bottom  offset of the object
        /// </summary>
        public double BottomOffset
        {
            get
            {
                return bottom_offset;
            }
            set
            {
                bottom_offset = value;
            }
        }
 
       /// <summary>
       /// Whole-number coordinates used together with the offset properties. The setters do not
       /// touch the offsets.
       /// </summary>
       public int Left_New
       {
           get
           {
               return left_new;
           }
           set
           {
               left_new = value;
           }
       }

       public int Top_New
       {
           get
           {
               return top_new;
           }
           set
           {
               top_new = value;
           }
       }

       public int Right_New
       {
           get
           {
               return right_new;
           }
           set
           {
               right_new = value;
           }
       }

       public int Bottom_New
       {
           get
           {
               return bottom_new;
           }
           set
           {
               bottom_new = value;
           }
       }

       /// <summary>
       /// Adds each offset to its whole-number edge before subtracting; for example, left 2 + 0.25
       /// and right 4 + 0.5 give 4.5 − 2.25 = 2.25.
       /// </summary>
       public double Width_New
       {
           get
           {
               return right_new + right_offset - (left_new + left_offset);
           }
       }

       /// <summary>
       /// Same rule vertically; for example, top 1 + 0.5 and bottom 3 + 0 give 3 − 1.5 = 1.5.
       /// </summary>
       public double Height_New
       {
           get
           {
               return bottom_new + bottom_offset - (top_new + top_offset);
           }
       }


       /// <summary>
       /// Left of the object in twips
       /// </summary>
       public double Left
        {
            get
            {
                return left;
            }
            set
            {
                left = value;
            }
        }

        /// <summary>
        /// Top of the object in twips
        /// </summary>
        public double Top
        {
            get
            {
                return top;
            }
            set
            {
                top = value;
            }
        }

        /// <summary>
        /// Right of the object in twips
        /// </summary>
        public double Right
        {
            get
            {
                return right;
            }
            set
            {
                right = value;
            }
        }

        /// <summary>
        /// Bottom of the object in twips
        /// </summary>
        public double Bottom
        {
            get
            {
                return bottom;
            }
            set
            {
                bottom = value;
            }
        }

        /// <summary>
        /// Returns the width of the object in twips
        /// </summary>
        public double Width
        {
            // Worked out again on every read from the double coordinates; for example, left 100
            // and right 350 give 250. It is negative if right is less than left.
            get
            {
                return right - left;
            }
        }

        /// <summary>
        /// gets the visibility property
        /// </summary>
        public bool Visibility
        {
            get
            {
                return m_Visibility;
            }
            set
            {
                m_Visibility = value;
            }
        }

        /// <summary>
        /// Independent of Visibility; hiding a row or column through these setters does not change
        /// m_Visibility.
        /// </summary>
        public bool ColumnHidden
        {
            get { return col_hidden; }
            set { col_hidden = value; }
        }

        public bool RowHidden
        {
            get { return row_hidden; }
            set { row_hidden = value; }
        }

        /// <summary>
        /// Returns the height of the object in twips
        /// </summary>
        public double Height
        {
            // Same rule as Width, using bottom − top.
            get
            {
                return bottom - top;
            }
        }

        /// <summary>
        /// Gets the bitmap for the image tat wil be written to the excel sheet
        /// </summary>
        public byte[] ImageData
        {
            get
            {
                return imageData;
            }
            set
            {
                imageData = value;
            }
        }

        /// <summary>
        /// Sets the imagedata property
        /// </summary>
        /// <param name="imageData">The image data to be set</param>
        public void SetImageData(byte[] imageData)
        {
            // Does the same as the ImageData setter: it stores the caller's array reference
            // itself, so later changes to that array are seen through ImageData.
            this.imageData = imageData;
        }

        /// <summary>
        /// Stored without normalising, so values outside a single turn or negative values are kept
        /// as given.
        /// </summary>
        public int RotateAngle
        {
            get
            {
                return rotateAngle;
            }
            set
            {
                rotateAngle = value;
            }
        }

        public ShapeType Type
        {
            get
            {
                return type;
            }
            set
            {
                type = value;
            }
        }

        public DrawingTextHorizontalAlignment TextHorizontalAlignment
        {
            get
            {
                return textHorizontalAlign;
            }
            set
            {
                textHorizontalAlign = value;
            }
        }

        public DrawingTextVerticalAlignment TextVerticalAlignment
        {
            get
            {
                return textVerticalAlign;
            }
            set
            {
                textVerticalAlign = value;
            }
        }

        public DrawingTextRotation TextRotation
        {
            get
            {
                return textRotation;
            }
            set
            {
                textRotation = value;
            }
        }

        /// <summary>
        /// Public read, but only code in the same assembly can write it.
        /// </summary>
        public bool IsLinePropertiesSet
        {
            get
            {
                return linePropertiesSet;
            }
            internal set
            {
                linePropertiesSet = value;
            }
        }

        public bool PrintObject
        {
            get
            {
                return printObject;
            }
            set
            {
                printObject = value;
            }
        }

        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }

        public int FillToTop
        {
            get
            {
                return fillToTop;
            }
            set
            {
                fillToTop = value;
            }
        }

        public int FillToLeft
        {
            get
            {
                return fillToLeft;
            }
            set
            {
                fillToLeft = value;
            }
        }

        public int FillToBottom
        {
            get
            {
                return fillToBottom;
            }
            set
            {
                fillToBottom = value;
            }
        }

        public int FillToRight
        {
            get
            {
                return fillToRight;
            }
            set
            {
                fillToRight = value;
            }
        }

        public bool Locked
        {
            get
            {
                return m_Locked;
            }
            set
            {
                m_Locked = value;
            }
        }

        /// <summary>
        /// Gets wether the underlying object id matches the passed in chart object id
        /// </summary>
        public bool EqualsChartObjectId(int objId)
        {
            // Delegates to MatchesObjectId, so chart and camera ids follow the same matching
            // rules.
            return MatchesObjectId(objId);
        }

        /// <summary>
        /// Tries two readings of id and succeeds if either one equals objId. Any bits above 0xFFF
        /// are ignored by both readings.
        /// </summary>
        private bool MatchesObjectId(int objId)
        {
            // First reading uses the low 8 bits; for example, id 0x402 (1026) gives 2.
            int shapeId = this.id & 0xFF;
            if (shapeId == objId)
            {
                return true;
            }

            // Second reading uses the low 12 bits, removing the root base only when the value is
            // above it. For example, id 0x501 (1281) gives 1281 − 1024 = 257, so objId 257 matches
            // although the low byte is 1.
            shapeId = this.id & 0xFFF;
            // Strictly greater than: an id whose low 12 bits equal 1024 stays 1024, so it matches
            // objId 1024 (or 0 by the low byte).
            if (shapeId > ROOT_SPGR_ID)
            {
                shapeId -= ROOT_SPGR_ID;
            }

            return shapeId == objId;
        }

        /// <summary>
        /// Gets wether the underlying object id matches the passed in camera object id
        /// </summary>
        public bool EqualsCameraObjectId(int objId)
        {
            // Uses the same matching rules as EqualsChartObjectId, for example id 1026 matches
            // objId 2.
            return MatchesObjectId(objId);
        }

        /// <summary>
        /// Gets or Sets the formula data
        /// </summary>
        public byte[] FormulaData
        {
            get
            {
                return formulaBytes;
            }
            set
            {
                formulaBytes = value;
            }
        }

        /// <summary>
        /// Used by the two Spread*Cap getters. Arrow, Stealth and Open all become ArrowAnchor, so
        /// the exact arrow kind cannot be recovered from the LineCap.
        /// </summary>
        private LineCap ConvertToSpreadLineCap(CMLAnchorType excelCap)
        {
            // None, and any anchor type not listed, come out as Flat.
            LineCap retVal = LineCap.Flat;

            switch (excelCap)
            {
                case CMLAnchorType.Diamond:
                    retVal = LineCap.DiamondAnchor;
                    break;
                case CMLAnchorType.Arrow:
                case CMLAnchorType.Stealth:
                case CMLAnchorType.Open:
                    retVal = LineCap.ArrowAnchor;
                    break;
                case CMLAnchorType.Oval:
                    retVal = LineCap.RoundAnchor;
                    break;
            }
            return retVal;
        }

        /// <summary>
        /// Used by the two Spread*Cap setters. Both Round and RoundAnchor become Oval.
        /// </summary>
        private CMLAnchorType ConvertToExcelLineCap(LineCap spreadCap)
        {
            // Every LineCap not listed, such as Flat, Square or Triangle, is stored as None and
            // reads back as Flat.
            CMLAnchorType retVal = CMLAnchorType.None;

            switch (spreadCap)
            {
                case LineCap.Round:
                case LineCap.RoundAnchor:
                    retVal = CMLAnchorType.Oval;
                    break;
                case LineCap.DiamondAnchor:
                    retVal = CMLAnchorType.Diamond;
                    break;
                case LineCap.ArrowAnchor:
                    retVal = CMLAnchorType.Arrow;
                    break;
            }
            return retVal;
        }

    }

}
