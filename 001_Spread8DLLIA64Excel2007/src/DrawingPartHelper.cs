/*
 * Reads and writes the drawing part of a worksheet in an Excel 2007 package. On read, ReadDrawing
 * loads the drawing XML, wraps each related image part as a blip for the reader, then matches
 * every related chart to its anchor and shape name through FindChartAnchor, FindChartName and
 * FrameReferencesChart before handing it to ChartXmlConverter. On write, BuildDrawing gathers
 * shape anchors from the writer, adds a two-cell anchor for each chart, drops anchors that start
 * past the sheet limits, and returns null when nothing remains.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using FarPoint.Excel;
using FarPoint.Excel.EntityClassLibrary.DrawingML;
using FarPoint.Excel.EntityClassLibrary.Package;

internal class DrawingPartHelper
{
    /// <summary>
    /// Sheet limits checked by RemoveOutOfRangeAnchors; the comparison is strictly greater, so a
    /// from column of 16384 or a from row of 1048576 is kept and one more is dropped.
    /// </summary>
    private const int MaxColumns = 16384;
    private const int MaxRows = 1048576;

    public static bool ReadDrawing(IExcelRead reader, CT_OfficeStyleSheet styleSheet, short sheet, PackageItem drawingPart, PackagePartReader package, FarPoint.Excel.ExcelOpenFlags openFlags)
    {
        CT_Drawing1 drawing = package.Read<CT_Drawing1>(drawingPart.PartName);
        var images = drawingPart.GetByContentType("http://schemas.openxmlformats.org/officeDocument/2006/relationships/image");
        var zipPackage = package.GetPackage();
        // Optimized readers get a Hashtable keyed by relationship id, so ids must be unique
        // because Hashtable.Add throws on a repeated key; other readers get a plain list.
        if (reader is IOptimizedExcel2)
        {
            var blipTable = new Hashtable();
            // The null test sits in the loop condition, so a part with no image relationships
            // simply skips the loop.
            for (int i = 0; images != null && i < (int) images.Length; i++)
            {
                var blip = new FarPoint.Excel.Blip()
                {
                    Id = drawingPart.GetId(images[i].PartName),
                    Name = Path.GetFileName(images[i].PartName.Replace('\\', '/'))
                };
                // This branch opens the part through the three-argument overload, while the list
                // branch below uses the single-argument one.
                var stream = zipPackage.GetPart(images[i].PartName, true, true);
                blip.Stream = stream;
                blipTable.Add(blip.Id, blip);
            }
            ((IOptimizedExcel2)reader).ExcelSetShapeBlips(sheet, styleSheet, drawing, blipTable);
        }
        else
        {
            var blips = new List<FarPoint.Excel.Blip>();
            for (int i = 0; images != null && i < (int) images.Length; i++)
            {
                var blip = new FarPoint.Excel.Blip()
                {
                    Id = drawingPart.GetId(images[i].PartName),
                    Name = Path.GetFileName(images[i].PartName.Replace('\\', '/')),
                    Stream = zipPackage.GetPart(images[i].PartName)
                };
                blips.Add(blip);
            }
            reader.ExcelSetShapes(sheet, styleSheet, drawing, blips);
        }
        var charts = drawingPart.GetByContentType("http://schemas.openxmlformats.org/officeDocument/2006/relationships/chart");
        if (charts != null && charts.Length != 0)
        {
            // chartIndex counts only charts that imported, while i counts every chart
            // relationship; if the second of three fails, the third gets chartIndex 1 and the
            // warning for the failure carries i = 1.
            int chartIndex = 0;
            for (int i = 0; i < (int) charts.Length; i++)
            {
                var chart = charts[i];
                string relationshipId = drawingPart.GetId(charts[i].PartName);
                string name = string.Empty;
                bool isGroup;
                object anchor;
                // name starts empty and stays empty, and anchor stays null, when no frame in the
                // drawing references this relationship id.
                FindChartAnchor(drawing, relationshipId, ref name, out isGroup, out anchor);
                bool imported = ChartXmlConverter.ReadChart(reader, chart, sheet, chartIndex, name, isGroup, relationshipId, anchor, styleSheet, package, new Rectangle());
                if (imported)
                    chartIndex++;
                else if (reader.ExcelChartReader != null)
                    reader.ExcelChartReader.AddImportChartWaring(false, name, sheet, i);
            }
        }
        // With DocumentCachingOnly set, the stored drawing part is removed and rewritten from the
        // in-memory drawing, but only if it has at least one anchor array; otherwise the part
        // stays removed.
        if ((openFlags & FarPoint.Excel.ExcelOpenFlags.DocumentCachingOnly) == FarPoint.Excel.ExcelOpenFlags.DocumentCachingOnly && drawingPart != null)
        {
            zipPackage.RemovePart(drawingPart.PartName);
            if (drawing != null && (drawing.absoluteAnchor != null || drawing.oneCellAnchor != null || drawing.twoCellAnchor != null))
                zipPackage.SetPart(drawingPart.PartName, FarPoint.Excel.ExcelXMLHelpers.CreateStreamFromObject(drawing, drawing.GetType()));
        }
        // Every path that reaches here returns true.
        return true;
    }

    /// <summary>
    /// Depth-first search through group shapes; the first frame that both references the chart and
    /// has non-visual properties sets name and stops the search. A referencing frame lacking
    /// nvGraphicFramePr or cNvPr returns false, so the search keeps going.
    /// </summary>
    private static bool FindChartName(object shape, string chartId, ref string name)
    {
        if (shape is CT_GraphicalObjectFrame)
        {
            var cTGraphicalObjectFrame = shape as CT_GraphicalObjectFrame;
            bool flag = FrameReferencesChart(cTGraphicalObjectFrame, chartId);
            if (flag && cTGraphicalObjectFrame.nvGraphicFramePr != null && cTGraphicalObjectFrame.nvGraphicFramePr.cNvPr != null)
            {
                name = cTGraphicalObjectFrame.nvGraphicFramePr.cNvPr.name;
                return true;
            }
        }
        else if (shape is CT_GroupShape)
        {
            var cTGroupShape = shape as CT_GroupShape;
            for (int i = 0; i < (int) cTGroupShape.Items.Length; i++)
            {
                object item = cTGroupShape.Items[i];
                bool found = FindChartName(item, chartId, ref name);
                if (found)
                    return true;
            }
        }
        else if (shape is CT_GroupShape1)
        {
            var cTGroupShape1 = shape as CT_GroupShape1;
            for (int j = 0; j < (int) cTGroupShape1.Items.Length; j++)
            {
                object obj = cTGroupShape1.Items[j];
                bool found = FindChartName(obj, chartId, ref name);
                if (found)
                    return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Two-cell anchors are searched first, then one-cell, then absolute; the first anchor whose
    /// item, or any item nested in its groups, names the chart wins. Because name is passed by ref,
    /// the caller's value survives when nothing matches.
    /// </summary>
    private static void FindChartAnchor(CT_Drawing1 drawing, string chartId, ref string name, out bool isGroup, out object anchor)
    {
        bool flag = false;
        isGroup = false;
        anchor = null;
        if (drawing.twoCellAnchor != null)
        {
            foreach (var cTTwoCellAnchor in drawing.twoCellAnchor)
            {
                if (cTTwoCellAnchor.Item == null)
                    continue;
                flag = FindChartName(cTTwoCellAnchor.Item, chartId, ref name);
                if (!flag)
                    continue;
                anchor = cTTwoCellAnchor;
                return;
            }
        }
        if (drawing.oneCellAnchor != null)
        {
            foreach (var cTOneCellAnchor in drawing.oneCellAnchor)
            {
                if (cTOneCellAnchor.Item == null || !FindChartName(cTOneCellAnchor.Item, chartId, ref name))
                    continue;
                anchor = cTOneCellAnchor;
                return;
            }
        }
        if (drawing.absoluteAnchor != null)
        {
            var cTAbsoluteAnchorArray = drawing.absoluteAnchor;
            int num = 0;
            // The index advances on every non-matching entry and the method returns on a match, so
            // this loop visits the same entries a foreach would.
            while (num < (int) cTAbsoluteAnchorArray.Length)
            {
                var cTAbsoluteAnchor = cTAbsoluteAnchorArray[num];
                if (cTAbsoluteAnchor.Item == null)
                {
                    num++;
                }
                else
                {
                    flag = FindChartName(cTAbsoluteAnchor.Item, chartId, ref name);
                    if (!flag)
                    {
                        num++;
                    }
                    else
                    {
                        anchor = cTAbsoluteAnchor;
                        return;
                    }
                }
            }
        }
    }

    /// <summary>
    /// A frame matches when its graphicData uri is the chart namespace and any attribute value on
    /// any child element equals the relationship id exactly. Only attribute values are compared,
    /// not attribute names.
    /// </summary>
    private static bool FrameReferencesChart(CT_GraphicalObjectFrame frame, string chartId)
    {
        if (frame != null && frame.graphic != null && frame.graphic.graphicData != null && frame.graphic.graphicData.uri == "http://schemas.openxmlformats.org/drawingml/2006/chart")
        {
            var anys = frame.graphic.graphicData.Any;
            for (int i = 0; i < (int) anys.Length; i++)
            {
                var xmlElement = anys[i];
                if (xmlElement.HasAttributes)
                {
                    for (int j = 0; j < xmlElement.Attributes.Count; j++)
                    {
                        if (xmlElement.Attributes[j].Value.Equals(chartId))
                            return true;
                    }
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Fills blips through the writer's ExcelGetShapes and adds one entry to blipCharts per chart
    /// that has an anchor; returns the assembled drawing, or null when there are no anchors at all.
    /// </summary>
    public static CT_Drawing1 BuildDrawing(IExcelWrite writer, short sheet, List<FarPoint.Excel.Blip> blips, List<FarPoint.Excel.BlipChart> blipCharts)
    {
        var cTAbsoluteAnchors = new List<CT_AbsoluteAnchor>();
        var cTOneCellAnchors = new List<CT_OneCellAnchor>();
        var cTTwoCellAnchors = new List<CT_TwoCellAnchor>();
        writer.ExcelGetShapes(sheet, cTAbsoluteAnchors, cTOneCellAnchors, cTTwoCellAnchors, blips);
        if (writer.ExcelChartWriter != null)
        {
            int num = writer.ExcelChartWriter.ExcelGetChartCount(sheet);
            for (int i = 0; i < num; i++)
            {
                writer.ExcelChartWriter.ExcelGetChartAnchor(sheet, i, out string name, out CT_TwoCellAnchor cTTwoCellAnchor);
                // Charts without an anchor are skipped entirely: no BlipChart is added and no
                // anchor is added.
                if (cTTwoCellAnchor != null)
                {
                    var blipChart = new FarPoint.Excel.BlipChart()
                    {
                        Name = name
                    };
                    var cTChartSpace = ChartXmlConverter.GetChartSpace(writer, sheet, i);
                    blipChart.ChartSpace = cTChartSpace;
                    if (cTTwoCellAnchor.Item is CT_GraphicalObjectFrame)
                    {
                        var item = cTTwoCellAnchor.Item as CT_GraphicalObjectFrame;
                        // The frame's graphic is replaced with a new object carrying only the
                        // chart namespace uri, and any earlier graphic content is discarded.
                        item.graphic = new CT_GraphicalObject()
                        {
                            graphicData = new CT_GraphicalObjectData()
                            {
                                uri = "http://schemas.openxmlformats.org/drawingml/2006/chart"
                            }
                        };
                        blipChart.GraphicalObject = item.graphic;
                    }
                    blipCharts.Add(blipChart);
                    cTTwoCellAnchors.Add(cTTwoCellAnchor);
                }
            }
        }
        // Filtering runs after the chart anchors were appended, so chart anchors are checked
        // against the limits too.
        RemoveOutOfRangeAnchors(cTAbsoluteAnchors, cTOneCellAnchors, cTTwoCellAnchors);
        // Returning null when every list is empty lets the caller tell that the sheet has no
        // drawing.
        if (cTAbsoluteAnchors.Count == 0 && cTOneCellAnchors.Count == 0 && cTTwoCellAnchors.Count == 0)
            return null;
        var cTDrawing1 = new CT_Drawing1();
        // Each array is set only when its list has entries, leaving the field null otherwise,
        // which matches the null checks made on read.
        if (cTAbsoluteAnchors.Count > 0)
            cTDrawing1.absoluteAnchor = cTAbsoluteAnchors.ToArray();
        if (cTOneCellAnchors.Count > 0)
            cTDrawing1.oneCellAnchor = cTOneCellAnchors.ToArray();
        if (cTTwoCellAnchors.Count > 0)
            cTDrawing1.twoCellAnchor = cTTwoCellAnchors.ToArray();
        return cTDrawing1;
    }

    /// <summary>
    /// Only one-cell and two-cell anchors are checked, and only their from marker; the absolute
    /// anchor list is not touched.
    /// </summary>
    private static void RemoveOutOfRangeAnchors(List<CT_AbsoluteAnchor> absoluteAnchors, List<CT_OneCellAnchor> oneCellAnchors, List<CT_TwoCellAnchor> twoCellAnchors)
    {
        int num = 0;
        // The index advances only when nothing is removed, because RemoveAt shifts the next anchor
        // into the same slot.
        while (oneCellAnchors != null && num < oneCellAnchors.Count)
        {
            if (oneCellAnchors[num].from.row > MaxRows || oneCellAnchors[num].@from.col > MaxColumns)
            {
                oneCellAnchors.RemoveAt(num);
            }
            else
            {
                num++;
            }
        }
        int num1 = 0;
        while (twoCellAnchors != null && num1 < twoCellAnchors.Count)
        {
            // Only the from marker is tested here, so a two-cell anchor whose to marker lies past
            // the limits is kept.
            if (twoCellAnchors[num1].from.row > MaxRows)
                twoCellAnchors.RemoveAt(num1);
            else if (twoCellAnchors[num1].@from.col > MaxColumns)
                twoCellAnchors.RemoveAt(num1);
            else
                num1++;
        }
    }
}
