/*
 * Turns DrawingML shape properties from a chart part into the chart's border and fill settings.
 * AnalyzeShapePropertiesFormat looks at the outline first and then the fill. For each solid,
 * gradient or no-fill choice it builds a BorderLine or FillInfo, calling the helpers below for
 * dash style, single colors, gradient colors and gradient direction. Colors are resolved through
 * ExcelXMLHelpers, with the style sheet passed along for scheme colors. The public static fields
 * are state shared by every user of the class.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using FarPoint.Excel.EntityClassLibrary.DrawingML;

using FarPoint.Excel;
    internal partial class ChartXmlConverter
    {
        /// <summary>
        /// These fields are static, so one value is shared by all callers; none of the methods here
        /// set or reset them.
        /// </summary>
        public static string CurrentText = String.Empty;
        public static Font CurrentFont = null;
        public static Color CurrentColor = Color.Empty;
        public static List<PlotAreaType> PlotAreaTypes = null;

        /// <summary>
        /// Reads the outline, then the fill. bo and g stay null when shapePro, its outline or its
        /// fill is absent, so callers can tell an unspecified part from an explicit no-fill, which
        /// yields an object with no colors. In each group only the first matching kind is used, in
        /// the order solid, gradient, none.
        /// </summary>
        static private void AnalyzeShapePropertiesFormat(CT_ShapeProperties shapePro, CT_OfficeStyleSheet styleDef, out BorderLine bo, out bool f, out FillInfo g)
        {
            bo = null;
            f = false;
            g = null;

            if (shapePro != null)
            {
                if (shapePro.ln != null && shapePro.ln.solidFill != null)
                {
                    bo = new BorderLine();
                    // Outline width is stored in EMUs; dividing by EmusPerPoint gives points.
                    bo.Width = shapePro.ln.w / EmusPerPoint;
                    bo.Style = GetLineStyle(shapePro.ln.prstDash);
                    bo.LineColor = GetColorBySolidColorFillProperties(shapePro.ln.solidFill, styleDef);
                }
                else if (shapePro.ln != null && shapePro.ln.gradFill != null)
                {
                    bo = new BorderLine();
                    bo.Width = shapePro.ln.w / EmusPerPoint;
                    bo.Style = GetLineStyle(shapePro.ln.prstDash);
                    Color color, backcolor;
                    // A gradient outline can hold only one color, so the color of the
                    // lowest-positioned stop is used and the second color is dropped.
                    GetColorByCT_GradientStop(shapePro.ln.gradFill.gsLst, styleDef, out color, out backcolor);
                    bo.LineColor = color;
                }
                else if (shapePro.ln != null && shapePro.ln.noFill != null)
                {
                    bo = new BorderLine();
                    // An explicit no-line outline sets only the style; Width and LineColor keep
                    // their defaults.
                    bo.Style = LineStyle.None;
                }

                if (shapePro.solidFill != null)
                {
                    g = new FillInfo();
                    g.ForeColor = GetColorBySolidColorFillProperties(shapePro.solidFill, styleDef);
                }
                else if (shapePro.gradFill != null)
                {
                    g = new FillInfo();
                    // Without a stop list the fill object exists but gets no colors or shading.
                    if (shapePro.gradFill.gsLst != null)
                    {
                        Color color, backcolor;
                        GetColorByCT_GradientStop(shapePro.gradFill.gsLst, styleDef, out color, out backcolor);
                        g.ForeColor = color;
                        g.BackColor = backcolor;
                        if (shapePro.gradFill.lin != null)
                        {
                            bool dir;
                            g.ShadingStyle = FillStyleByCT_LinearShadeProperties(shapePro.gradFill.lin, out dir);

                            // dir is true for angles that run the opposite way, so swapping fore
                            // and back colors keeps the shading pointing the right way. For
                            // example, 270 degrees gives Vertical with the colors swapped.
                            if (dir)
                            {
                                Color tempBackColor = g.BackColor;
                                g.BackColor = g.ForeColor;
                                g.ForeColor = tempBackColor;
                            }
                        }
                        else if (shapePro.gradFill.path != null)
                        {
                            // Path gradients default to no shading. Shape, circle and rect paths
                            // are mapped to horizontal shading; any other path type keeps None.
                            g.ShadingStyle = ShadingStyle.None;
                            //实现shape
                            switch (shapePro.gradFill.path.path)
                            {
                                case ST_PathShadeType.shape:
                                case ST_PathShadeType.circle:
                                case ST_PathShadeType.rect:
                                    g.ShadingStyle = ShadingStyle.Horizontal;
                                    break;
                                default:
                                    break;
                            }
                        }
                    }

                }
                else if (shapePro.noFill != null)
                {
                    // An explicit no-fill gives a FillInfo with no colors set, unlike the null
                    // left when no fill is given.
                    g = new FillInfo();
                }
            }
        }

        /// <summary>
        /// Maps a preset dash to a LineStyle, where the plain, long and system variants of each
        /// pattern fall into one style. A null dash, an unset value or a preset not listed here
        /// gives Solid.
        /// </summary>
        static private LineStyle GetLineStyle(CT_PresetLineDashProperties item)
        {
            LineStyle fontstyle = LineStyle.Solid;
            if (item != null)
            {
                if (item.valSpecified)
                {
                    if (item.val == ST_PresetLineDashVal.solid)
                    {
                        fontstyle = LineStyle.Solid;
                    }
                    else if (item.val == ST_PresetLineDashVal.dash || item.val == ST_PresetLineDashVal.lgDash || item.val == ST_PresetLineDashVal.sysDash)
                    {
                        fontstyle = LineStyle.Dash;
                    }
                    else if (item.val == ST_PresetLineDashVal.dot || item.val == ST_PresetLineDashVal.sysDot)
                    {
                        fontstyle = LineStyle.Dot;
                    }
                    else if (item.val == ST_PresetLineDashVal.dashDot || item.val == ST_PresetLineDashVal.lgDashDot || item.val == ST_PresetLineDashVal.sysDashDot)
                    {
                        fontstyle = LineStyle.Dash_dot;
                    }
                    else if (item.val == ST_PresetLineDashVal.lgDashDotDot || item.val == ST_PresetLineDashVal.sysDashDotDot)
                        fontstyle = LineStyle.Dash_dot_dot;
                }
            }
            return fontstyle;
        }


        /// <summary>
        /// Returns the first color kind present, in the order sRGB, scRGB, system, HSL, preset,
        /// scheme. Only the scheme color gets the style sheet; the others are resolved without it.
        /// A null fill, or one with nothing set, gives DrawingColors.NoColor.
        /// </summary>
        static private Color GetColorBySolidColorFillProperties(CT_SolidColorFillProperties fillPro, CT_OfficeStyleSheet styleDef)
        {
            if (fillPro != null)
            {
                if (fillPro.srgbClr != null)
                {
                    return ExcelXMLHelpers.GetColorByDrawingColor(fillPro.srgbClr, null);
                }
                else if (fillPro.scrgbClr != null)
                {
                    return ExcelXMLHelpers.GetColorByDrawingColor(fillPro.scrgbClr, null);
                }
                else if (fillPro.sysClr != null)
                {
                    return ExcelXMLHelpers.GetColorByDrawingColor(fillPro.sysClr, null);
                }
                else if (fillPro.hslClr != null)
                {
                    return ExcelXMLHelpers.GetColorByDrawingColor(fillPro.hslClr, null);
                }
                else if (fillPro.prstClr != null)
                {
                    return ExcelXMLHelpers.GetColorByDrawingColor(fillPro.prstClr, null);
                }
                else if (fillPro.schemeClr != null)
                {
                    return ExcelXMLHelpers.GetColorByDrawingColor(fillPro.schemeClr, styleDef);
                }
            }

            return DrawingColors.NoColor;
        }


        /// <summary>
        /// lin.ang is in 60000ths of a degree and is truncated to whole degrees. For example,
        /// 2700000 gives 45, which is DiagonalUp with dir false, and 10800000 gives 180, which is
        /// Horizontal with dir true. dir is true for 180 and for every angle from 181 to 359.
        /// </summary>
        static private ShadingStyle FillStyleByCT_LinearShadeProperties(CT_LinearShadeProperties lin, out bool dir)
        {
            dir = false;

            if (lin != null)
            {
                int angle = (int)(lin.ang / 60000);
                if (angle == 180 || angle == 270)
                {
                    dir = true;
                }
                if (angle > 180 && angle < 360)
                {
                    dir = true;
                }
                if (angle == 0 || angle == 180 || angle == 359.9)
                {
                    return ShadingStyle.Horizontal;
                }
                if (angle == 90 || angle == 270)
                {
                    return ShadingStyle.Vertical;
                }
                // Angles between the axes alternate between the two diagonals: 1–89 and 181–269
                // rise, while 91–179 and 271–359 fall.
                if (angle > 0 && angle < 90 || angle > 180 && angle < 270)
                {
                    return ShadingStyle.DiagonalUp;
                }
                if (angle > 90 && angle < 180 || angle > 270 && angle < 360)
                {
                    return ShadingStyle.DiagonalDown;
                }
            }

            // A null lin, or a truncated angle outside 0–359, gives None.
            return ShadingStyle.None;
        }

        /// <summary>
        /// Picks the two stops with the lowest pos values: color comes from the lowest and
        /// backcolor from the next lowest, and each new minimum pushes the old one into second
        /// place. Traced with positions 0, 100000, 50000, min ends at stop 0 and max at stop 2, so
        /// the 100000 stop is not used. With one stop backcolor stays Color.Empty; with null or
        /// empty items both colors stay empty.
        /// </summary>
        static private void GetColorByCT_GradientStop(CT_GradientStop[] items, CT_OfficeStyleSheet styleDef, out Color color, out Color backcolor)
        {
            color = Color.Empty;
            backcolor = Color.Empty;
            if (items != null)
            {
                int min = -1;
                int max = -1;
                int minValue = int.MaxValue;
                int maxValue = int.MaxValue;
                for (int i = 0, len = items.Length; i < len; i++)
                {
                    CT_GradientStop item = items[i];
                    if (item.pos < minValue)
                    {
                        maxValue = minValue;
                        max = min;
                        minValue = item.pos;
                        min = i;
                    }
                    else if (item.pos < maxValue)
                    {
                        maxValue = item.pos;
                        max = i;
                    }
                }
                if (min != -1)
                {
                    color = GetColorByCT_GradientStop(items[min], styleDef);
                }
                if (max != -1)
                {
                    backcolor = GetColorByCT_GradientStop(items[max], styleDef);
                }
            }
        }

        /// <summary>
        /// Uses the same color-kind order as the solid fill helper, except that the style sheet is
        /// passed for every kind. A null stop, or one with no color, gives DrawingColors.NoColor.
        /// </summary>
        static private Color GetColorByCT_GradientStop(CT_GradientStop item, CT_OfficeStyleSheet styleDef)
        {
            if (item != null)
            {
                if (item.srgbClr != null)
                {
                    return ExcelXMLHelpers.GetColorByDrawingColor(item.srgbClr, styleDef);
                }
                else if (item.scrgbClr != null)
                {
                    return ExcelXMLHelpers.GetColorByDrawingColor(item.scrgbClr, styleDef);
                }
                else if (item.sysClr != null)
                {
                    return ExcelXMLHelpers.GetColorByDrawingColor(item.sysClr, styleDef);
                }
                else if (item.hslClr != null)
                {
                    return ExcelXMLHelpers.GetColorByDrawingColor(item.hslClr, styleDef);
                }
                else if (item.prstClr != null)
                {
                    return ExcelXMLHelpers.GetColorByDrawingColor(item.prstClr, styleDef);
                }
                else if (item.schemeClr != null)
                {
                    return ExcelXMLHelpers.GetColorByDrawingColor(item.schemeClr, styleDef);
                }
            }

            return DrawingColors.NoColor;
        }
    }
