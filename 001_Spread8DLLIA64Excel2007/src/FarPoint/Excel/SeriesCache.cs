/*
 * Collects what is known about one chart series in one mutable object: flags, label settings, axis
 * IDs, series type, name, values, categories, bubble sizes and formatting. Raw data may be held as
 * BinaryReader objects alongside the formulas and the decoded lists. Stock charts use keyed
 * dictionaries of names and values instead of the single-series fields. Collection and Pattern
 * properties create an empty instance on first read, so callers can add to them without null
 * checks. UpdateFrom merges chart-level settings from another cache, keeping this series' own
 * border, fill and marker objects where they are already set.
 */
using System.IO;
using System.Xml.Schema;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.Collections.Generic;
using System.Resources;
using System.Security;
using System.Security.Permissions;
using System.Windows.Forms;

namespace FarPoint.Excel
{
	/// <summary>
	/// Provides the binary series data for a chart.
	/// </summary>
	public class SeriesCache
	{
        #region Members

        // General

        private bool chartSeries;
        private bool isAuto;

        private bool show3D;
        private bool vertical;
        private bool varyColors;
        private bool isFirstSeries;
        private bool percent;
        private bool showValues;
        private bool showCatName;
        private bool showSerName;    
        private bool showBubbles;
        private string separator;

        // Bar / col
        private TextVerticalType labelTextDirection;
        private int labelTextRotationAngle;

        /// <summary>
        /// Starts at -1, not 0, while LabelNumberFormat starts as an empty string rather than null.
        /// </summary>
        private int labelTextID = -1;
        private string labelNumberFormat = string.Empty;

        private float pcOverlap;
        private float gapWidth;
        private float gapDepth;

        private bool dropLine;
        /// <summary>
        /// Drop-line and high-line BorderLine objects are stored by reference. UpdateFrom copies
        /// the reference, so two caches can end up sharing one BorderLine.
        /// </summary>
        private BorderLine dropLineBorder;
        private bool highLine;
        private BorderLine highLineBorder;
        private bool customSeries;

        // AXIS
        private int yAxisID;
        private int xAxisID;

        // End General

        // SERIES	
        private int seriesIndex = -1;
        /// <summary>
        /// Both this and seriesIndex start at -1 until assigned. UpdateFrom copies neither of them.
        /// </summary>
        private short seriesTypeIndex = -1;
        private BarShape barShape;

        // RECORD     	
        private SeriesType seriesType = SeriesType.None;

        // SERIESNAME
        private bool bSeriesNameSpecified;
        private string seriesName;
        private string seriesNameFormula;
        /// <summary>
        /// This reader and the other readers below are only stored. Nothing in this class reads
        /// from, rewinds or disposes them.
        /// </summary>
        private BinaryReader seriesNameReader;

        // SERIESVALUE
        private string numberFormat = string.Empty;
        private int valueCount;
        private BinaryReader valueReader;
        private string valueFormula;
        /// <summary>
        /// The backing fields for lists and dictionaries stay null until their property getter
        /// first runs.
        /// </summary>
        private List<double> valueList;

        /// <summary>
        /// Per-key name data for stock charts, kept apart from seriesName, seriesNameFormula and
        /// seriesNameReader. Each stock dictionary is filled independently, so a key present in one
        /// need not appear in the others.
        /// </summary>
        private Dictionary<int, string> stockSeriesName;
        private Dictionary<int, BinaryReader> stockSeriesNameReader;
        private Dictionary<int, string> stockSeriesNameFormula;

        // STOCK VALUE
        private Dictionary<int, BinaryReader> stockValueReader;
        private Dictionary<int, int> stockValueCountList;
        private Dictionary<int, List<double>> stockValueList;
        private Dictionary<int, string> stockValueFormula;

        // CATEGORY
        private int categorys;
        private string categotyFormula;
        private List<string> categoryStringValues;
        private List<double> categoryDoubleValues;
        private BinaryReader categoryReader;

        // BUBBLES
        private int bubbleCount;
        private List<double> bubbleDoubleValues;
        private string bubbleFormula;
        private BinaryReader bubbleReader;

        // PATTERN
        // the whole series color format
        private Pattern seriesPattern;
        /// <summary>
        /// Per-data-point overrides keyed by int, separate from seriesPattern. UpdateFrom never
        /// touches this dictionary.
        /// </summary>
        private Dictionary<int, Pattern> dataPointPattern;

        /// <summary>
        /// Up-bar and down-bar settings are not created lazily. They stay null unless they are set
        /// directly or copied in by UpdateFrom.
        /// </summary>
        private DropBarInfo upBarInfo;
        private DropBarInfo downBarInfo;

        #endregion

        #region Label properties
        public TextVerticalType LabelTextDirection
        {
            get { return labelTextDirection; }
            set { labelTextDirection = value; }
        }
        public int LabelTextRotationAngle
        {
            get { return labelTextRotationAngle; }
            set { labelTextRotationAngle = value; }
        }
        public int LabelNumberFormatID
        {
            get { return labelTextID; }
            set { labelTextID = value; }
        }
        public string LabelNumberFormat
        {
            get { return labelNumberFormat; }
            set { labelNumberFormat = value; }
        }
        #endregion

        #region General
        public bool IsAutoSeries
        {
            get { return isAuto; }
            set { isAuto = value; }
        }
        public bool ChartSeries
        {
            get { return chartSeries; }
            set { chartSeries = value; }
        }
        public bool CustomSeries
        {
            get { return customSeries; }
            set { customSeries = value; }
        }
        public bool Show3D
        {
            get { return show3D; }
            set { show3D = value; }
        }
        public bool Vertical
        {
            get { return vertical; }
            set { vertical = value; }
        }
        public bool VaryColors
        {
            get { return varyColors; }
            set { varyColors = value; }
        }
        public bool IsFirstSeries
        {
            get { return isFirstSeries; }
            set { isFirstSeries = value; }
        }
        public bool Percent
        {
            get { return percent; }
            set { percent = value; }
        }
        public bool ShowValuesOnLabels
        {
            get { return showValues; }
            set { showValues = value; }
        }
        public bool ShowCatogryNameOnLabels
        {
            get { return showCatName; }
            set { showCatName = value; }
        }
        public bool ShowSeriesNameOnLabels
        {
            get { return showSerName; }
            set { showSerName = value; }
        }
        public bool ShowBubbleSize
        {
            get { return showBubbles; }
            set { showBubbles = value; }
        }
        public string LabelSeparator
        {
            get { return separator; }
            set { separator = value; }
        }
        public float PcOverlap
        {
            get { return pcOverlap; }
            set { pcOverlap = value; }
        }
        public float GapWidth
        {
            get { return gapWidth; }
            set { gapWidth = value; }
        }
        public float GapDepth
        {
            get { return gapDepth; }
            set { gapDepth = value; }
        }
        public bool DropLine
        {
            get { return dropLine; }
            set { dropLine = value; }
        }
        public BorderLine DropLineBorder
        {
            get { return dropLineBorder; }
            set { dropLineBorder = value; }
        }
        public bool HighLine
        {
            get { return highLine; }
            set { highLine = value; }
        }
        public BorderLine HighBorderLine
        {
            get { return highLineBorder; }
            set { highLineBorder = value; }
        }
        public int YAxisID
        {
            get { return yAxisID; }
            set { yAxisID = value; }
        }
        public int XAxisID
        {
            get { return xAxisID; }
            set { xAxisID = value; }
        }

        #endregion

        #region Series
        public int SeriesIndex
        {
            get { return seriesIndex; }
            set { seriesIndex = value; }
        }
        public short SeriesTypeIndex
        {
            get { return seriesTypeIndex; }
            set { seriesTypeIndex = value; }
        }
        public BarShape BarShape
        {
            get { return barShape; }
            set { barShape = value; }
        }
        #endregion

        #region Record
        /// <summary>
        /// Starts as SeriesType.None. UpdateFrom overwrites it from the source cache and may then
        /// change ScatterLine to Scatter.
        /// </summary>
        public SeriesType SeriesType
        {
            get { return seriesType; }
            set { seriesType = value; }
        }
        #endregion

        #region Series Name
        public bool SeriesNameSpecified
        {
            get { return bSeriesNameSpecified; }
            set { bSeriesNameSpecified = value; }
        }
        public string SeriesName
        {
            get { return seriesName; }
            set { seriesName = value; }
        }
        public string SeriesNameFormula
        {
            get { return seriesNameFormula; }
            set { seriesNameFormula = value; }
        }
        public BinaryReader SeiresNameReader
        {
            get { return seriesNameReader; }
            set { seriesNameReader = value; }
        }
        #endregion

        #region Series value
        public string NumberFormat
        {
            get { return numberFormat; }
            set { numberFormat = value; }
        }
        /// <summary>
        /// A plain field, independent of ValueList.Count: adding items to ValueList does not change
        /// it, so the caller must keep the two in step.
        /// </summary>
        public int ValueCount
        {
            get { return valueCount; }
            set { valueCount = value; }
        }
        public BinaryReader ValueReader
        {
            get { return valueReader; }
            set { valueReader = value; }
        }
        public string ValueFormula
        {
            get { return valueFormula; }
            set { valueFormula = value; }
        }
        /// <summary>
        /// Lazy creation: the first read allocates an empty list. Assigning null makes the next
        /// read allocate a fresh one, so this getter never returns null. Every dictionary, list and
        /// SeriesPattern property below works the same way.
        /// </summary>
        public List<double> ValueList
        {
            get
            {
                if (valueList == null)
                {
                    valueList = new List<double>();
                }
                return valueList;
            }
            set
            {
                valueList = value;
            }
        }
        #endregion

        #region Series name, value added for Stock Chart
        public Dictionary<int, string> StockSeriesName
        {
            get
            {
                if (stockSeriesName == null)
                {
                    stockSeriesName = new Dictionary<int, string>();
                }
                return stockSeriesName;
            }
            set
            {
                stockSeriesName = value;
            }
        }
        public Dictionary<int, BinaryReader> StockSeriesNameReader
        {
            get
            {
                if (stockSeriesNameReader == null)
                {
                    stockSeriesNameReader = new Dictionary<int, BinaryReader>();
                }
                return stockSeriesNameReader;
            }
            set
            {
                stockSeriesNameReader = value;
            }
        }
        public Dictionary<int, string> StockSeriesNameFormula
        {
            get
            {
                if (stockSeriesNameFormula == null)
                {
                    stockSeriesNameFormula = new Dictionary<int, string>();
                }
                return stockSeriesNameFormula;
            }
            set
            {
                stockSeriesNameFormula = value;
            }
        }

        /// <summary>
        /// StockValueCountList is a separate map and is not synchronized with StockValueList or
        /// StockValueReader. A stored count and a list length for the same key can differ unless
        /// the caller matches them.
        /// </summary>
        public Dictionary<int, BinaryReader> StockValueReader
        {
            get
            {
                if (stockValueReader == null)
                {
                    stockValueReader = new Dictionary<int, BinaryReader>();
                }
                return stockValueReader;
            }
            set
            {
                stockValueReader = value;
            }
        }
        public Dictionary<int, int> StockValueCountList
        {
            get
            {
                if (stockValueCountList == null)
                {
                    stockValueCountList = new Dictionary<int, int>();
                }
                return stockValueCountList;
            }
            set
            {
                stockValueCountList = value;
            }
        }
        public Dictionary<int, List<double>> StockValueList
        {
            get
            {
                if (stockValueList == null)
                {
                    stockValueList = new Dictionary<int, List<double>>();
                }
                return stockValueList;
            }
            set
            {
                stockValueList = value;
            }
        }
        public Dictionary<int, string> StockValueFormula
        {
            get
            {
                if (stockValueFormula == null)
                {
                    stockValueFormula = new Dictionary<int, string>();
                }
                return stockValueFormula;
            }
            set
            {
                stockValueFormula = value;
            }
        }
        #endregion

        #region Category
        /// <summary>
        /// CategoryCount is likewise independent of CategoryValueList and CategoryDoubleList. Both
        /// lists, one of them, or neither may be filled for a series.
        /// </summary>
        public int CategoryCount
        {
            get { return categorys; }
            set { categorys = value; }
        }
        public string CategotyFormula
        {
            get { return categotyFormula; }
            set { categotyFormula = value; }
        }
        public BinaryReader CategoryReader
        {
            get { return categoryReader; }
            set { categoryReader = value; }
        }
        public List<string> CategoryValueList
        {
            get
            {
                if (categoryStringValues == null)
                {
                    categoryStringValues = new List<string>();
                }
                return categoryStringValues;
            }
            set
            {
                categoryStringValues = value;
            }
        }
        public List<double> CategoryDoubleList
        {
            get
            {
                if (categoryDoubleValues == null)
                {
                    categoryDoubleValues = new List<double>();
                }
                return categoryDoubleValues;
            }
            set
            {
                categoryDoubleValues = value;
            }
        }
        #endregion

        #region Bubbles
        /// <summary>
        /// BubbleCount is not derived from BubbleList, so setting one leaves the other as it was.
        /// </summary>
        public int BubbleCount
        {
            get { return bubbleCount; }
            set { bubbleCount = value; }
        }
        public List<double> BubbleList
        {
            get
            {
                if (bubbleDoubleValues == null)
                {
                    bubbleDoubleValues = new List<double>();
                }
                return bubbleDoubleValues;
            }
            set
            {
                bubbleDoubleValues = value;
            }
        }
        public string BubbleFormula
        {
            get { return bubbleFormula; }
            set { bubbleFormula = value; }
        }
        public BinaryReader BubbleReader
        {
            get { return bubbleReader; }
            set { bubbleReader = value; }
        }
        #endregion

        #region SERIES PATTERN
        /// <summary>
        /// UpdateFrom checks the seriesPattern field directly, while reading this property creates
        /// an empty Pattern. A single read is therefore enough to make the series count as having
        /// its own pattern in a later UpdateFrom, which changes that call from adopting the source
        /// pattern to merging into the local one.
        /// </summary>
        public Pattern SeriesPattern
        {
            get
            {
                if (seriesPattern == null)
                {
                    seriesPattern = new Pattern();
                }
                return seriesPattern;
            }
            set
            {
                seriesPattern = value;
            }
        }
        public Dictionary<int, Pattern> DataPointPattern
        {
            get
            {
                if (dataPointPattern == null)
                {
                    dataPointPattern = new Dictionary<int, Pattern>();
                }
                return dataPointPattern;
            }
            set
            {
                dataPointPattern = value;
            }
        }

        #endregion

        #region Up Bar / Down Bar
        public DropBarInfo UpBarInfo
        {
            get { return upBarInfo; }
            set { upBarInfo = value; }
        }
        public DropBarInfo DownBarInfo
        {
            get { return downBarInfo; }
            set { downBarInfo = value; }
        }
        #endregion

        #region Internal
        /// <summary>
        /// Copies chart-group settings from cache into this series. Axis IDs, series type, percent
        /// flag, gap and overlap values, vary-colors, drop and high lines and up/down bars are
        /// overwritten outright, by reference for objects. Name, value, category, bubble, label and
        /// per-point pattern data are left alone. The series pattern is merged when this series
        /// already has one. The only change made to cache is that reading cache.SeriesPattern
        /// creates an empty Pattern in it if it had none.
        /// </summary>
        internal void UpdateFrom(SeriesCache cache)
        {

            XAxisID = cache.XAxisID;
            YAxisID = cache.YAxisID;
            SeriesType = cache.SeriesType;
            Percent = cache.Percent;

            GapDepth = cache.GapDepth;
            GapWidth = cache.GapWidth;
            PcOverlap = cache.PcOverlap;
            VaryColors = cache.VaryColors;

            DropLine = cache.DropLine;
            // Object values are assigned, not cloned, so both caches now share the same BorderLine
            // and DropBarInfo instances. A later change made through either cache is visible
            // through both.
            DropLineBorder = cache.DropLineBorder;
            UpBarInfo = cache.UpBarInfo;
            DownBarInfo = cache.DownBarInfo;
            HighLine = cache.HighLine;
            HighBorderLine = cache.HighBorderLine;

            // Tests the field rather than the property, so the lazy getter cannot create an empty
            // pattern and force the merge branch. With no pattern of its own, this series adopts
            // the source's Pattern object itself and shares it, and the ScatterLine check below is
            // skipped.
            if (this.seriesPattern == null)
            {
                SeriesPattern = cache.SeriesPattern;
            }
            else
            {
                // These six values are always taken from the source. Other Pattern settings such
                // as ShowShadow, PieExplode, AutoSize and ShowBorder keep this series' own values.
                SeriesPattern.IsLinePattern = cache.SeriesPattern.IsLinePattern;
                SeriesPattern.PieHoleSize = cache.SeriesPattern.PieHoleSize;
                SeriesPattern.StartAngle = cache.SeriesPattern.StartAngle;
                SeriesPattern.BubbleSize = cache.SeriesPattern.BubbleSize;
                SeriesPattern.FInvertNeg = cache.SeriesPattern.FInvertNeg;
                SeriesPattern.SizeRepresentArea = cache.SeriesPattern.SizeRepresentArea;
                // Border and Fill are filled in only when missing, so a border or fill already set
                // on this series wins. If the source pattern was just created empty by its getter,
                // these copy null and nothing changes.
                if (SeriesPattern.Border == null)
                {
                    SeriesPattern.Border = cache.SeriesPattern.Border;
                }

                if (SeriesPattern.Fill == null)
                {
                    SeriesPattern.Fill = cache.SeriesPattern.Fill;
                }
                // SeriesType was already overwritten from cache above, so this tests the source's
                // type against this series' border. Example: a source type of ScatterLine plus a
                // border whose Style is LineStyle.None, whether own or just borrowed from the
                // source, turns this series into Scatter. A null border leaves it as ScatterLine.
                if (this.SeriesType == SeriesType.ScatterLine && SeriesPattern.Border != null && SeriesPattern.Border.Style == LineStyle.None)
                {
                    SeriesType = SeriesType.Scatter;
                }
                // Marker settings are merged only when this series' own AutoMarkerFormat is true;
                // the source's flag is never checked. Mark size and marker type are overwritten,
                // while marker fill and border follow the same fill-if-null rule as above.
                if (SeriesPattern.AutoMarkerFormat)
                {
                    SeriesPattern.MarkSize = cache.SeriesPattern.MarkSize;
                    SeriesPattern.LineMarker = cache.SeriesPattern.LineMarker;
                    if (this.seriesPattern.MarkerFill == null)
                    {
                        SeriesPattern.MarkerFill = cache.SeriesPattern.MarkerFill;
                    }
                    if (this.seriesPattern.MarkerBorder == null)
                    {
                        SeriesPattern.MarkerBorder = cache.SeriesPattern.MarkerBorder;
                    }
                }
            }
        }
        #endregion
    }
}
