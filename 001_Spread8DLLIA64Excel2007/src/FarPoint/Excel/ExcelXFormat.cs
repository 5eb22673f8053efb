using System;
using System.IO;
using System.Drawing;

namespace FarPoint.Excel
{

    /// <summary>
    /// <para> This class represents the XF structure as defined in the
    /// Excel BIFF specification. With a few exceptions, this class
    /// is just a container for holding the data stored in the
    /// XF structure. No validation is performed on data as it is
    /// set. </para>
    /// </summary>
    /// <remarks>
    /// <para> Refer to the Microsoft Office Excel Binary File Format
    /// specification for more details on the meaning of these members. </para>
    /// <para> 
    /// Excel will consider two XF's to be equal to each other irrespective of
    /// their IDs if they have the same font , format ,alignment , border ,background ,
    /// foreground , diagonal style.
    ///  
    /// </para>
    /// </remarks>
    /// <seealso cref="FarPoint.Excel.XFormatRecord"/>
    /// <seealso cref="FarPoint.Excel.FontRecord"/>
    /// <seealso cref="FarPoint.Excel.BIFF8HelperFunctions.XlColor"/>
    public class ExcelXFormat : IExcelXF, IExcelSupportFontStyle
    {
        private Font font;
        /// <summary>
        /// <para> Font of the XF format</para>
        /// </summary>
        public virtual Font Font
        {
            get { return this.font; }
            set
            {
                this.font = value;
                this.isFontSet = true;
            }
        }

        private short fontId;
        /// <summary>
        /// <para> Specifies the id assigned to the Font  record
        /// that holds the font information for this XF record.</para>
        /// <para> Possible values are 0-3 and 5-0x7FFF. </para>
        /// </summary>
        /// <seealso cref="FarPoint.Excel.FontRecord"/>
        /// <seealso cref="BuInID.MinVal"/>
        /// <seealso cref="BuInID.MaxVal"/>
        public virtual short FontID
        {
            get { return this.fontId; }
            set { this.fontId = value; }
        }

        private short formatId;
        /// <summary>
        /// <para> Specifies the id assigned to the Format</para>
        /// <para> Possible values are 0-0x7FFF. </para>
        /// </summary>
        /// <seealso cref="FarPoint.Excel.FpSheet.GetNumberFormat"/>
        public virtual short FormatID
        {
            get { return this.formatId; }
            set { this.formatId = value; }
        }

        private string format;
        /// <summary>
        /// <para> Specifies the Format string</para>
        /// </summary>
        /// <seealso cref="FarPoint.Excel.FpSheet.GetNumberFormat"/>
        public virtual string Format
        {
            get { return this.format; }
            set { this.format = value; }
        }

        private bool isLockedOrHiddenSet;
        /// <summary>
        /// <para> Specifies if the Locked and Hidden settings are set for this cell</para>
        /// </summary>
        /// <seealso cref="ExcelXFormat.Locked"/>
        /// <seealso cref="ExcelXFormat.Hidden"/>
        public virtual bool IsLockedOrHiddenSet
        {
            get { return this.isLockedOrHiddenSet; }
            set { this.isLockedOrHiddenSet = value; }
        }

        private bool locked;
        /// <summary>
        /// <para> Specifies If the cell is locked from modifications</para>
        /// </summary>
        public virtual bool Locked
        {
            get { return this.locked; }
            set { this.locked = value; }
        }

        private bool hidden;
        /// <summary>
        /// <para> Specifies If the cell is hidden from the user</para>
        /// </summary>
        public virtual bool Hidden
        {
            get { return this.hidden; }
            set { this.hidden = value; }
        }

        private bool style;
        /// <summary>
        /// <para> Specifies whether this XF is a style XF or a Cell XF</para>
        /// </summary>
        /// 
        public virtual bool Style
        {
            get { return this.style; }
            set { this.style = value; }
        }

        private bool l123Prefix;
        /// <summary>
        /// <para> Specifies if the Lotus 1-2-3 style help is used </para>
        /// </summary>
        public virtual bool L123Prefix
        {
            get { return this.l123Prefix; }
            set { this.l123Prefix = value; }
        }

        private byte alignHorz;
        /// <summary>
        /// <para> Specifies how to align the content of the cell  horizontally</para>
        /// </summary>
        /// <seealso cref="XFAlignment"/>
        public virtual byte AlignHorz
        {
            get { return this.alignHorz; }
            set { this.alignHorz = value; }
        }

        private byte alignVert = 2;
        /// <summary>
        /// <para> Specifies how to align the content of the cell vertically</para>
        /// </summary>
        /// <seealso cref="XFAlignment"/>
        public virtual byte AlignVert
        {
            get { return this.alignVert; }
            set { this.alignVert = value; }
        }

        private bool wrap;
        /// <summary>
        /// <para> True means that text in the cell should be wrapped 
        /// to fit the cell </para>
        /// </summary>
        public virtual bool Wrap
        {
            get { return this.wrap; }
            set { this.wrap = value; }
        }

        private bool justLast;
        /// <summary>
        /// <para> If set to true, the content of the cell is justified
        /// according to the "justified last line text" setting </para>
        /// </summary>
        public virtual bool JustLast
        {
            get { return this.justLast; }
            set { this.justLast = value; }
        }

        private byte rotation;
        /// <summary>
        /// <para> Stores the number of degrees by which text should be
        /// rotated for proper display. </para>
        /// </summary>
        public virtual byte Rotation
        {
            get { return this.rotation; }
            set { this.rotation = value; }
        }

        private byte indent;
        /// <summary>
        /// <para> Specifies the number of characters the content of the cell
        /// should be indented from the cell's border. </para>
        /// </summary>
        public virtual byte Indent
        {
            get { return this.indent; }
            set { this.indent = value; }
        }

        private bool shrinkToFit;
        /// <summary>
        /// <para> If set to true, the font size of the text in the cell
        /// is decreased as necessary in order to display the text in
        /// the cell without having to wrap text. </para>
        /// </summary>
        public virtual bool ShrinkToFit
        {
            get { return this.shrinkToFit; }
            set { this.shrinkToFit = value; }
        }

        private bool mergeCell;
        /// <summary>
        /// <para>If set to "true", specifies that Excel will merge the
        /// cell with the cell next to it when "Merge cells" is
        /// clicked in the formatting toolbar. </para>
        /// </summary>
        public virtual bool MergeCell
        {
            get { return this.mergeCell; }
            set { this.mergeCell = value; }
        }

        private byte readingOrder;
        /// <summary>
        /// <para> This setting determines the reading order of the text in
        /// the cell. </para>
        /// </summary>
        /// <seealso cref="XFReadingOrder"/>
        public virtual byte ReadingOrder
        {
            get { return this.readingOrder; }
            set { this.readingOrder = value; }
        }

        private bool borderSet;
        /// <summary>
        /// <para> True means the border in XlBordersIndex.Outline, XlBordersIndex.Function,
        /// XlBordersIndex.Left,  XlBordersIndex.Right, XlBordersIndex.Top,  XlBordersIndex.Bottom
        /// should be set </para>
        /// </summary>
        public virtual bool BorderSet
        {
            get { return this.borderSet; }
            set { this.borderSet = value; }
        }

        private int[] borderStyles = new int[5];
        /// <summary>
        /// <para> Specifies the border lines to create around the cell. </para>
        /// <para> When right to left is in effect, styles for XlBordersIndex.Left
        /// and XlBordersIndex.Right will be changed</para>
        /// </summary>
        /// <seealso cref="BuBordersStyle"/>
        /// <seealso cref="XlBordersIndex"/>
        /// <seealso cref="ExcelXFormat.SetBorderStyle"/>
        public int[] GetBorderStyle()
        {
            int[] styles = new int[5];
            Array.Copy(borderStyles, styles, 5);
            return styles;
        }

        public void SetBorderStyle(int[] styles)
        {
            Array.Copy(styles, borderStyles, 5);
        }

        private byte diagonalStyle;
        /// <summary>
        /// <para> Specifies the border lines for the diagonal in the
        /// cell (if this option is enabled). </para>
        /// </summary>
        /// <seealso cref="BuBordersStyle"/>
        public virtual byte DiagonalStyle
        {
            get { return this.diagonalStyle; }
            set { this.diagonalStyle = value; }
        }
        private System.Drawing.Color[] borderColors = new System.Drawing.Color[]{ System.Drawing.Color.Empty,
                                    System.Drawing.Color.Empty,
                                    System.Drawing.Color.Empty,
                                    System.Drawing.Color.Empty , 
                                    System.Drawing.Color.Empty };
        /// <summary>
        /// <para> Specifies the border colors to create around the cell. </para>
        /// <para> When the sheet is set to RTL, the colors for
        /// XlBordersIndex.Left and XlBordersIndex.Right will be changed</para>
        /// </summary>
        /// <seealso cref="XlBordersIndex"/>
        /// <seealso cref="ExcelXFormat.SetBorderColor"/>
        public System.Drawing.Color[] GetBorderColor()
        {
            System.Drawing.Color[] colors = new System.Drawing.Color[5];
            Array.Copy(borderColors, colors, 5);
            for (int index = 0; index < 5; index++)
            {
                if (colors[index].IsEmpty)
                {
                    colors[index] = System.Drawing.Color.Black;
                }
            }
            return colors;
        }

        public void SetBorderColor(System.Drawing.Color[] colors)
        {
            Array.Copy(colors, borderColors, 5);
        }


        private System.Drawing.Color backBackColor = System.Drawing.Color.Empty;
        /// <summary>
        /// <para> Specifies the fill color for the cell </para>
        /// </summary>
        public virtual System.Drawing.Color BackBackColor
        {
            get { return this.backBackColor; }
            set { this.backBackColor = value; }
        }

        private System.Drawing.Color backForeColor = System.Drawing.Color.Empty;
        /// <summary>
        /// <para> Specifies the pattern color for the cell </para>
        /// </summary>
        public virtual System.Drawing.Color BackForeColor
        {
            get { return this.backForeColor; }
            set { this.backForeColor = value; }
        }

        private bool isBackSet;
        /// <summary>
        /// <para> True means that the background/foreground specified
        ///  in the XF should be set </para>
        /// </summary>
        public virtual bool IsBackSet
        {
            get { return this.isBackSet; }
            set { this.isBackSet = value; }
        }

        private bool isFontSet;
        /// <summary>
        /// <para> True means that the font specified in the XF should
        /// be set </para>
        /// </summary>
        public virtual bool IsFontSet
        {
            get { return this.isFontSet; }
            set { this.isFontSet = value; }
        }

        private System.Drawing.Color foreColor = System.Drawing.Color.Empty;
        /// <summary>
        /// <para> This contains the default ForeColor. This member has no meaning
        /// in the context of the XF. </para>
        /// </summary>
        public virtual System.Drawing.Color ForeColor
        {
            get { return this.foreColor; }
            set { this.foreColor = value; }
        }

        private bool useFontStyle;
        /// <summary>
        /// <para> True means that the IsBoldFontStyleSet,IsItalicFontStyleSet,IsUnderlineFontStyleSet,
        /// IsNoUnderlineFontStyleSet,IsStrikeoutFontStyle and IsNoStrikeoutFontStyle properties 
        /// should be used to invoke the corresponding Font style</para>
        /// </summary>
        public bool UseFontStyle
        {
            get { return useFontStyle; }
            set { useFontStyle = value; }
        }

        private bool isRegularFontStyleSet;
        /// <summary>
        /// <para> True means that Regular style of Font in the XF should
        /// be set </para>
        /// </summary>
        /// <seealso cref="UseFontStyle"/>
        public bool IsRegularFontStyleSet
        {
            get { return isRegularFontStyleSet; }
            set { isRegularFontStyleSet = value; }
        }
        private bool isBoldFontStyleSet;
        /// <summary>
        /// <para> True means that Bold style of Font in the XF should
        /// be set </para>
        /// </summary>
        /// <seealso cref="UseFontStyle"/>
        public bool IsBoldFontStyleSet
        {
            get { return isBoldFontStyleSet; }
            set { isBoldFontStyleSet = value; }
        }
        private bool isItalicFontStyleSet;
        /// <summary>
        /// <para> True means that Italic of Font in the XF should
        /// be set </para>
        /// </summary>
        /// <seealso cref="UseFontStyle"/>
        public bool IsItalicFontStyleSet
        {
            get { return isItalicFontStyleSet; }
            set { isItalicFontStyleSet = value; }
        }
        private bool isUnderlineFontStyleSet;
        /// <summary>
        /// <para> True means that underline style of Font in the XF should
        /// be set </para>
        /// </summary>
        /// <seealso cref="UseFontStyle"/>
        public bool IsUnderlineFontStyleSet
        {
            get { return isUnderlineFontStyleSet; }
            set
            {
                isUnderlineFontStyleSet = value;
                if (value) isNoUnderlineFontStyleSet = false;
            }
        }
        private bool isNoUnderlineFontStyleSet;
        /// <summary>
        /// <para> True means that no underline style of Font in the XF should
        /// be set </para>
        /// </summary>
        /// <seealso cref="UseFontStyle"/>
        public bool IsNoUnderlineFontStyleSet
        {
            get { return isNoUnderlineFontStyleSet; }
            set
            {
                isNoUnderlineFontStyleSet = value;
                if (value) isUnderlineFontStyleSet = false;
            }
        }
        private bool isStrikeoutFontStyleSet;
        /// <summary>
        /// <para> True means that Strikeout style of Font in the XF should
        /// be set </para>
        /// </summary>
        /// <seealso cref="UseFontStyle"/>
        public bool IsStrikeoutFontStyleSet
        {
            get { return isStrikeoutFontStyleSet; }
            set
            {
                isStrikeoutFontStyleSet = value;
                if (value) isNoStrikeoutFontStyle = false;
            }
        }
        private bool isNoStrikeoutFontStyle;
        /// <summary>
        /// <para> True means that  no Strikeout style of Font in the XF should
        /// be set </para>
        /// </summary>
        /// <seealso cref="UseFontStyle"/>
        public bool IsNoStrikeoutFontStyle
        {
            get { return isNoStrikeoutFontStyle; }
            set
            {
                isNoStrikeoutFontStyle = value;
                if (value) isStrikeoutFontStyleSet = false;
            }
        }

        private float fontSize = -1f;
        public float FontSize
        {
            get { return fontSize; }
            set { fontSize = value; }
        }


        private FormatType cellType = FormatType.General;
        public virtual FormatType CellType
        {
            get { return this.cellType; }
            set { this.cellType = value; }
        }

        private int parentIndex = -1;
        /// <summary>
        ///  Specify the XF parent's index. 
        /// </summary>
        public virtual int ParentIndex
        {
            get { return this.parentIndex; }
            set { this.parentIndex = value; }
        }

        /// <summary>
        /// <para> Specifies a background fillpattern for a XF </para>
        /// </summary>
        public FillPattern FillPattern
        {
            get { return fillPattern; }
            set { fillPattern = value; }
        }
        FillPattern fillPattern = FillPattern.Solid;
        /// <summary>
        /// Constructor.
        /// </summary>
        public ExcelXFormat()
        {
        }

        /// <summary>
        /// <para> This method returns true if all the key properties of the two ExcelXFormat
        /// objects are equal, otherwise it returns false. This method compares the following
        /// properties on the two ExcelXFormat objects - Font,Format,IsProtSet,Locked,Hidden,
        /// Style,L123Prefix,AlignHorz,AlignVert,Wrap,JustLast,Rot,Ident,ShrinkToFit,ShrinkToFit,
        /// MergeCell,ReadingOrder,BorderSet,BuBordersStyle,BuBordersColor,BuBordersStyle,BuBordersColor,BuBordersStyle,
        /// BuBordersColor,BuBordersStyle,BuBordersColor,BuBordersStyle,BuBordersColor,BuBordersStyleBackColor,
        /// BuBordersStyleForeColor,IsBackSet,IsFontSet,ForeColor
        /// </para>
        /// </summary>
        public static bool Equals(ExcelXFormat xf1, ExcelXFormat xf2)
        {
            bool ret = true;

            // null checking for the references
            if (xf1.font != null && xf2.font != null)
            {
                ret &= xf1.font.Equals(xf2.font);
            }
            else if ((xf1.font) != xf2.font)
            {
                return false;
            }

            if (xf1.format != null && xf2.format != null)
            {
                ret &= xf1.format.Equals(xf2.format);
            }
            else if (xf1.format != xf2.format)
            {
                return false;
            }

            ret &= (xf1.FormatID == xf2.FormatID);
            if (!ret)
            {
                return false;
            }
            ret &= (xf1.isLockedOrHiddenSet == xf2.isLockedOrHiddenSet);
            if (!ret)
            {
                return false;
            }
            ret &= (xf1.locked == xf2.locked);
            if (!ret)
            {
                return false;
            }
            ret &= (xf1.hidden == xf2.hidden);
            if (!ret)
            {
                return false;
            }
            ret &= (xf1.style == xf2.style);
            if (!ret)
            {
                return false;
            }

            ret &= (xf1.alignHorz == xf2.alignHorz);
            if (!ret)
            {
                return false;
            }
            ret &= (xf1.alignVert == xf2.alignVert);
            if (!ret)
            {
                return false;
            }
            ret &= (xf1.wrap == xf2.wrap);
            if (!ret)
            {
                return false;
            }
            ret &= (xf1.rotation == xf2.rotation);
            if (!ret)
            {
                return false;
            }
            ret &= (xf1.indent == xf2.indent);
            if (!ret)
            {
                return false;
            }
            ret &= (xf1.shrinkToFit == xf2.shrinkToFit);
            if (!ret)
            {
                return false;
            }
            ret &= (xf1.mergeCell == xf2.mergeCell);
            if (!ret)
            {
                return false;
            }
            ret &= (xf1.readingOrder == xf2.readingOrder);
            if (!ret)
            {
                return false;
            }
            ret &= (xf1.backBackColor == xf2.backBackColor);
            if (!ret)
            {
                return false;
            }
            ret &= (xf1.backForeColor == xf2.backForeColor);
            if (!ret)
            {
                return false;
            }
            ret &= (xf1.foreColor == xf2.foreColor);
            if (!ret)
            {
                return false;
            }
            ret &= (xf1.diagonalStyle == xf2.diagonalStyle);
            if (!ret)
            {
                return false;
            }
            ret &= (xf1.isBackSet == xf2.isBackSet);
            if (!ret)
            {
                return false;
            }
            ret &= (xf1.isFontSet == xf2.isFontSet);
            if (!ret)
            {
                return false;
            }
            ret &= (xf1.borderSet == xf2.borderSet);
            if (!ret)
            {
                return false;
            }
            ret &= (xf1.fillPattern == xf2.fillPattern);
            if (!ret)
            {
                return false;
            }

            if (ret)
            {
                // Check the Border styles
                for (int lp = 0; lp < 4; lp++)
                {
                    if (xf1.borderStyles[lp] != xf2.borderStyles[lp] || xf1.borderColors[lp] != xf2.borderColors[lp])
                    {
                        ret = false;
                        break;
                    }
                }
            }
            return ret;
        }
    }
}
