using System;
#if COMPACTFX
#else
using System.Windows.Forms;
#endif
using System.Drawing;
using System.Xml;
using System.Security.Permissions;
using FarPoint.Excel.EntityClassLibrary.SpreadsheetML;
using FarPoint.Excel.EntityClassLibrary.DrawingML;
using CT_Drawing = FarPoint.Excel.EntityClassLibrary.DrawingML.CT_Drawing;

namespace FarPoint.Excel
{
    internal class ChartShapeReader
    {
        public static bool ReadCharts(IExcelRead parser, CT_OfficeStyleSheet styledefforColor, 
            short sheet, int chartIndex, PackageItem relSup, PackagePartReader packageReader, Rectangle viewableBounds)
        {
            CT_Drawing drawing = packageReader.Read<CT_Drawing>(relSup.PartName);
            PackageItem[] relItems = relSup.GetByContentType("http://schemas.openxmlformats.org/officeDocument/2006/relationships/chart");
            
            if(relItems != null)
            {
                for(int i = 0; i < relItems.Length; i++)
                {
                    PackageItem rel = relItems[i];
                    string legacyReId = relSup.GetId(relItems[i].PartName);

                    string shapeName = string.Empty;
                    object shape;
                    GetShapeByLegacyId(drawing, legacyReId, ref shapeName, out shape);

                    bool hasAdd = ChartXmlConverter.ReadChart(parser, rel, sheet, chartIndex + 1, shapeName, false, legacyReId, shape, styledefforColor, packageReader, viewableBounds);
                    if (!hasAdd)
                    {
                        parser.ExcelChartReader.AddImportChartWaring(false, shapeName, sheet, i + chartIndex);
                    }
                    else
                        chartIndex++;
                }
            }

            return true;
        }

        static private bool FindChart(object it, string rid, ref string shapeName)
        {
            if (it is CT_GraphicFrame)
            {
                CT_GraphicFrame graphicFrame = it as CT_GraphicFrame;
                bool valid = CheckIfCharts(graphicFrame, rid);
                if (valid && graphicFrame.nvGraphicFramePr != null && graphicFrame.nvGraphicFramePr.cNvPr != null)
                {
                    shapeName = graphicFrame.nvGraphicFramePr.cNvPr.name;
                    return true;
                }
            }
            else if (it is CT_GroupShape)
            {
                CT_GroupShape groups = it as CT_GroupShape;
                for (int j = 0; j < groups.Items.Length; j++)
                {
                    object item = groups.Items[j];
                    if (FindChart(item, rid, ref shapeName))
                        return true;
                }
            }

            return false;
        }

        static private void GetShapeByLegacyId(CT_Drawing drawing, string rid, ref string shapeName, out object shape)
        {
            shape = null;
            bool find = false;
            if (drawing.relSizeAnchor != null)
            {
                foreach (CT_RelSizeAnchor item in drawing.relSizeAnchor)
                {
                    if (item != null)
                    {
                        find = FindChart(item.Item, rid, ref shapeName);
                        if (find)
                        {
                            shape = item;
                            break;
                        }
                    }
                }
            }
            else if (drawing.absSizeAnchor != null)
            {
                CT_AbsSizeAnchor[] anchors = drawing.absSizeAnchor;
                for (int i = 0; i < anchors.Length; i++)
                {
                    CT_AbsSizeAnchor item = anchors[i];
                    if (item != null)
                    {
                        find = FindChart(item.Item, rid, ref shapeName);
                        if (find)
                        {
                            shape = item;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 验证该对象是否有Chart；
        /// </summary>
        /// <param name="graphicFrame">需要验证的Element</param>
        /// <param name="rid"></param>
        /// <returns></returns>
        private static bool CheckIfCharts(CT_GraphicFrame graphicFrame, string rid)
        {
            if (graphicFrame != null)
            {
                if (graphicFrame.graphic != null && graphicFrame.graphic.graphicData != null &&
                    graphicFrame.graphic.graphicData.uri == "http://schemas.openxmlformats.org/drawingml/2006/chart")
                {
                    XmlElement[] Aux_chartXmlNode = graphicFrame.graphic.graphicData.Any;

                    foreach (XmlElement Aux in Aux_chartXmlNode)
                    {
                        if (Aux.HasAttributes)
                        {
                            for (int i = 0; i < Aux.Attributes.Count; i++)
                            {
                                if (Aux.Attributes[i].Value.Equals(rid))
                                {
                                    return true;
                                }
                            }
                        }
                    }
                }
            }
            return false;
        }
    }
}
