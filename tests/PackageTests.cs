/*
 * Tests for the Open XML package layer and the generated XML serializers. A ZipPackage is filled
 * with parts under mixed path styles, saved to a ZIP and loaded again, and a part is found by
 * following a relationship target. A stylesheet and a VML drawing are serialized and parsed back,
 * checking element names and order, attribute spelling and what is left out. The VML case also
 * checks that shapes sharing a shapetype are paired with it on reading and that the shapetype is
 * written only once.
 */
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;
using CT_ClientData = FarPoint.Excel.EntityClassLibrary.DrawingVML.CT_ClientData;
using CT_VMLDrawing = FarPoint.Excel.EntityClassLibrary.DrawingVML.CT_VMLDrawing;
using ItemsChoiceType9 = FarPoint.Excel.EntityClassLibrary.DrawingVML.ItemsChoiceType9;
using ST_ObjectType = FarPoint.Excel.EntityClassLibrary.DrawingVML.ST_ObjectType;
using FarPoint.Excel.EntityClassLibrary.Package;
using FarPoint.Excel.EntityClassLibrary.SpreadsheetML;
using GrapeCity.Office.Package;
using ICSharpCode.SharpZipLib.Zip;
using Microsoft.Xml.Serialization.GeneratedAssembly;
using Xunit;

public class PackageTests
{
    /// <summary>
    /// The relationship type that names the main part of an Open XML package.
    /// </summary>
    const string OfficeDocument = "http://schemas.openxmlformats.org/officeDocument/2006/relationships/officeDocument";
    static readonly XNamespace Sml = "http://schemas.openxmlformats.org/spreadsheetml/2006/main";

    /// <summary>
    /// Serializes into memory and rewinds, so the result can be passed straight to SetPart or
    /// XDocument.Load.
    /// </summary>
    static Stream Serialize(XmlSerializer serializer, object part)
    {
        var stream = new MemoryStream();
        serializer.Serialize(stream, part);
        stream.Position = 0;
        return stream;
    }

    [Fact]
    public void PackageWritesPartsToAZipAndReadsThemBackByName()
    {
        var package = new ZipPackage();
        // sheetId and id tie the sheet to a relationship, here rId1.
        var workbook = new CT_Workbook { sheets = new[] { new CT_Sheet { name = "Data", sheetId = 1, id = "rId1" } } };
        package.SetPart("\\xl\\workbook.xml", Serialize(new CT_WorkbookSerializer(), workbook));
        package.SetPart("/xl/worksheets/sheet1.xml", new MemoryStream(new byte[] { 1, 2, 3 }));
        var rels = new CT_Relationships { Relationship = new[] { new CT_Relationship { Id = "rId1", Type = OfficeDocument, Target = "xl/workbook.xml" } } };
        package.SetPart("\\_rels\\.rels", Serialize(new CT_RelationshipsSerializer(), rels));
        var zip = new MemoryStream();
        package.Save(zip);

        zip.Position = 0;
        // The entry names show that backslashes become forward slashes and the leading separator
        // is dropped, and that entries keep the order in which parts were set.
        Assert.Equal(new[] { "xl/workbook.xml", "xl/worksheets/sheet1.xml", "_rels/.rels" }, new ZipFile(zip).Cast<ZipEntry>().Select(e => e.Name).ToArray());
        zip.Position = 0;
        var read = ZipPackage.Load(zip);
        // The relationship target has no leading slash; the lookup below must still find the part
        // by it.
        var target = ((CT_Relationships) new CT_RelationshipsSerializer().Deserialize(read.GetPart("/_rels/.rels"))).Relationship[0].Target;
        Assert.Equal("Data", ((CT_Workbook) new CT_WorkbookSerializer().Deserialize(read.GetPart(target, true, true))).sheets[0].name);
        // The name differs from the stored one in case and in separators, so this lookup, with
        // these flags, matches names without regard to either.
        Assert.Equal(new byte[] { 1, 2, 3 }, ((MemoryStream) read.GetPart("\\XL\\Worksheets\\Sheet1.xml", true, false)).ToArray());
        read.RemovePart("xl/worksheets/sheet1.xml");
        // After RemovePart the lookup returns null rather than throwing.
        Assert.Null(read.GetPart("\\xl\\worksheets\\sheet1.xml"));
    }

    [Fact]
    public void StylesPartSerializesToSpreadsheetMLAndBack()
    {
        var styles = new CT_Stylesheet
        {
            fonts = new CT_Fonts { font = new[] { new CT_Font {
                // Items and ItemsElementName are parallel arrays: each entry of the second names
                // the element written for the entry at the same index of the first.
                Items = new object[] { new CT_BooleanProperty(), new CT_FontSize { val = 11 }, new CT_FontName { val = "Arial" } },
                ItemsElementName = new[] { ItemsChoiceType.b, ItemsChoiceType.sz, ItemsChoiceType.name } } } },
            fills = new CT_Fills { fill = new[] { new CT_Fill { Item = new CT_PatternFill {
                patternType = ST_PatternType.solid, patternTypeSpecified = true, fgColor = new CT_Color { rgb = new byte[] { 0xFF, 0xFF, 0, 0 } } } } } },
            cellXfs = new CT_CellXfs { xf = new[] { new CT_Xf { fontId = 0, fontIdSpecified = true,
                alignment = new CT_CellAlignment { horizontal = ST_HorizontalAlignment.center, horizontalSpecified = true } } } },
        };
        // The stylesheet is checked as plain XML against the SpreadsheetML namespace, apart from
        // the classes.
        var stream = Serialize(new CT_StylesheetSerializer(), styles);
        var xml = XDocument.Load(stream);
        Assert.Equal(Sml + "styleSheet", xml.Root.Name);
        // The children come out in the order of the Items array, with the names taken from
        // ItemsElementName.
        Assert.Equal(new[] { "b", "sz", "name" }, xml.Root.Element(Sml + "fonts").Element(Sml + "font").Elements().Select(e => e.Name.LocalName).ToArray());
        // The four rgb bytes are written as hexBinary, two hex digits each, giving FFFF0000.
        Assert.Equal("FFFF0000", (string) xml.Descendants(Sml + "fgColor").Single().Attribute("rgb"));
        Assert.Equal("center", (string) xml.Descendants(Sml + "alignment").Single().Attribute("horizontal"));
        // vertical was never marked as specified, so no attribute is written for it.
        Assert.Null(xml.Descendants(Sml + "alignment").Single().Attribute("vertical"));

        stream.Position = 0;
        var back = (CT_Stylesheet) new CT_StylesheetSerializer().Deserialize(stream);
        Assert.Equal("Arial", ((CT_FontName) back.fonts.font[0].Items[2]).val);
        // The b element was written without a val attribute, and reading it back gives true.
        Assert.True(((CT_BooleanProperty) back.fonts.font[0].Items[0]).val);
        Assert.Equal(ST_HorizontalAlignment.center, back.cellXfs.xf[0].alignment.horizontal);
        // Flags not set on writing stay false after reading, so values left unset do not come back
        // as written.
        Assert.False(back.cellXfs.xf[0].alignment.verticalSpecified || back.cellXfs.xf[0].fillIdSpecified);
    }

    [Fact]
    public void VmlDrawingPairsEachShapeWithItsShapeTypeAndWritesEachShapeTypeOnce()
    {
        // Two shapes point at one shapetype through type="#" followed by its id; the x namespace
        // holds the Excel ClientData of each note.
        const string vml = "<xml xmlns:v=\"urn:schemas-microsoft-com:vml\" xmlns:o=\"urn:schemas-microsoft-com:office:office\" xmlns:x=\"urn:schemas-microsoft-com:office:excel\">"
            + "<o:shapelayout v:ext=\"edit\"><o:idmap v:ext=\"edit\" data=\"1\"/></o:shapelayout>"
            + "<v:shapetype id=\"_x0000_t202\" coordsize=\"21600,21600\" o:spt=\"202\" path=\"m,l,21600r21600,l21600,xe\"><v:path gradientshapeok=\"t\" o:connecttype=\"rect\"/></v:shapetype>"
            + "<v:shape id=\"_x0000_s1025\" type=\"#_x0000_t202\" fillcolor=\"#ffffe1\"><v:fill color2=\"#ffffe1\"/><x:ClientData ObjectType=\"Note\"><x:Row>1</x:Row><x:Column>2</x:Column></x:ClientData></v:shape>"
            + "<v:shape id=\"_x0000_s1026\" type=\"#_x0000_t202\"><x:ClientData ObjectType=\"Note\"><x:Row>3</x:Row><x:Column>0</x:Column></x:ClientData></v:shape></xml>";
        var drawing = (CT_VMLDrawing) new CT_VMLDrawingSerializer().Deserialize(new StringReader(vml));
        Assert.Equal("1", drawing.shapeLayout.idmap.data);
        // Each of the two shapes becomes one entry that holds the shape and the shapetype it
        // refers to.
        Assert.Equal(2, drawing.shapeWithType.Length);
        Assert.All(drawing.shapeWithType, p => Assert.Equal("_x0000_t202", p.shapetype.id));
        // The first shape has a fill and a ClientData child, recorded in document order.
        Assert.Equal(new[] { ItemsChoiceType9.fill, ItemsChoiceType9.ClientData }, drawing.shapeWithType[0].shape.ItemsElementName);
        Assert.Equal(ST_ObjectType.Note, ((CT_ClientData) drawing.shapeWithType[1].shape.Items[0]).ObjectType);

        var written = new StringBuilder();
        using (var writer = XmlWriter.Create(written))
            new CT_VMLDrawingSerializer().Serialize(writer, drawing);
        // The serializer's output is parsed again to check its shape as XML.
        var xml = XDocument.Parse(written.ToString());
        Assert.Equal("xml", xml.Root.Name.LocalName);
        // One shapetype, then both shapes: the shared shapetype is not repeated per shape.
        Assert.Equal(new[] { "shapelayout", "shapetype", "shape", "shape" }, xml.Root.Elements().Select(e => e.Name.LocalName).ToArray());
        // The v prefix is kept on the root.
        Assert.Equal("v", xml.Root.GetPrefixOfNamespace("urn:schemas-microsoft-com:vml"));
        // Reading the written XML back gives the same two pairs.
        Assert.Equal(2, ((CT_VMLDrawing) new CT_VMLDrawingSerializer().Deserialize(new StringReader(written.ToString()))).shapeWithType.Length);
    }
}
