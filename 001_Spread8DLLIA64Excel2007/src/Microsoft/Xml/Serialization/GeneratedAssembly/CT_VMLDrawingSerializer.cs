/*
 * Reads and writes the drawing by hand, around three nested XmlSerializers: one for the shape
 * layout, one for shape types and one for shapes. Reading gathers the root's children into lists
 * and pairs them afterwards. Writing declares the v, o and x prefixes on the root and passes the
 * same prefix set to every nested Serialize call. The Reader and Writer classes exist only to hook
 * into the base class's CreateReader/Deserialize and CreateWriter/Serialize calls.
 */
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;
using FarPoint.Excel.EntityClassLibrary.DrawingVML;

namespace Microsoft.Xml.Serialization.GeneratedAssembly
{
    /// <summary>
    /// The serializer of a legacy drawing part (vmlDrawing, ECMA-376 Part 4, 14.1): an <c>xml</c> root holding
    /// <c>o:shapelayout</c>, then <c>v:shapetype</c> and <c>v:shape</c> siblings, each shape naming its shape type
    /// in <c>type="#id"</c>. <see cref="CT_VMLDrawing"/> holds them as (shape, shape type) pairs: reading pairs each
    /// shape with the shape type it names, writing emits each shape type once, before the first shape using it.
    /// </summary>
    internal sealed class CT_VMLDrawingSerializer : XmlSerializer
    {
        private const string VmlNamespace = "urn:schemas-microsoft-com:vml";
        private const string OfficeNamespace = "urn:schemas-microsoft-com:office:office";
        private const string ExcelNamespace = "urn:schemas-microsoft-com:office:excel";

        /// <summary>
        /// The layout and shape type serializers fix their root names and namespaces here;
        /// ShapeSerializer takes its root from CT_Shape3's own mapping.
        /// </summary>
        private static readonly XmlSerializer LayoutSerializer = new XmlSerializer(typeof(CT_ShapeLayout), new XmlRootAttribute("shapelayout") { Namespace = OfficeNamespace });
        private static readonly XmlSerializer ShapeTypeSerializer = new XmlSerializer(typeof(CT_Shapetype), new XmlRootAttribute("shapetype") { Namespace = VmlNamespace });
        private static readonly XmlSerializer ShapeSerializer = new XmlSerializer(typeof(CT_Shape3));

        public CT_VMLDrawingSerializer()
        {
        }

        /// <summary>
        /// Accepts only a root named xml in no namespace; the namespaces of the child elements are
        /// not checked here.
        /// </summary>
        public override bool CanDeserialize(XmlReader xmlReader)
        {
            return xmlReader.IsStartElement("xml", string.Empty);
        }

        protected override XmlSerializationReader CreateReader()
        {
            return new Reader();
        }

        protected override XmlSerializationWriter CreateWriter()
        {
            return new Writer();
        }

        /// <summary>
        /// The cast holds because the base class passes in the Reader that CreateReader made.
        /// </summary>
        protected override object Deserialize(XmlSerializationReader reader)
        {
            return ((Reader) reader).Read();
        }

        protected override void Serialize(object o, XmlSerializationWriter writer)
        {
            ((Writer) writer).Write((CT_VMLDrawing) o);
        }

        private static XmlSerializerNamespaces Prefixes()
        {
            var prefixes = new XmlSerializerNamespaces();
            prefixes.Add("v", VmlNamespace);
            prefixes.Add("o", OfficeNamespace);
            prefixes.Add("x", ExcelNamespace);
            return prefixes;
        }

        private sealed class Reader : XmlSerializationReader
        {
            public CT_VMLDrawing Read()
            {
                XmlReader reader = this.Reader;
                var drawing = new CT_VMLDrawing();
                var types = new List<CT_Shapetype>();
                var shapes = new List<CT_Shape3>();
                // An empty root such as <xml/> is consumed and yields a drawing whose fields stay
                // as constructed.
                reader.MoveToContent();
                if (reader.IsEmptyElement)
                {
                    reader.Skip();
                    return drawing;
                }
                reader.ReadStartElement();
                // MoveToContent skips whitespace and comments, and the loop ends at the first node
                // that is not an element start, normally the root's end tag. Each nested
                // Deserialize consumes its whole element, and unknown elements are skipped
                // together with their contents.
                while (reader.MoveToContent() == XmlNodeType.Element)
                {
                    // If several shapelayout elements appear, the last one read is kept.
                    if (reader.LocalName == "shapelayout" && reader.NamespaceURI == OfficeNamespace)
                        drawing.shapeLayout = (CT_ShapeLayout) LayoutSerializer.Deserialize(reader);
                    else if (reader.LocalName == "shapetype" && reader.NamespaceURI == VmlNamespace)
                        types.Add((CT_Shapetype) ShapeTypeSerializer.Deserialize(reader));
                    else if (reader.LocalName == "shape" && reader.NamespaceURI == VmlNamespace)
                        shapes.Add((CT_Shape3) ShapeSerializer.Deserialize(reader));
                    else
                        reader.Skip();
                }
                // Only the first shape type becomes drawing.shapeType; any other shape type is
                // kept only through a shape that names it.
                if (types.Count > 0)
                    drawing.shapeType = types[0];
                var pairs = new CT_ShapeWithTyle[shapes.Count];
                for (int i = 0; i < shapes.Count; i++)
                {
                    pairs[i] = new CT_ShapeWithTyle() { shape = shapes[i] };
                    // type="#t1" is looked up as id "t1". A missing type attribute, or an id that
                    // no shape type has, leaves shapetype null. With duplicate ids, Find takes the
                    // first.
                    string typeId = shapes[i].type == null ? null : shapes[i].type.TrimStart('#');
                    pairs[i].shapetype = types.Find(t => t.id == typeId);
                }
                drawing.shapeWithType = pairs;
                return drawing;
            }

            /// <summary>
            /// Nothing is registered, because all element parsing goes through the nested
            /// serializers.
            /// </summary>
            protected override void InitCallbacks()
            {
            }

            protected override void InitIDs()
            {
            }
        }

        private sealed class Writer : XmlSerializationWriter
        {
            public void Write(CT_VMLDrawing drawing)
            {
                XmlWriter writer = this.Writer;
                XmlSerializerNamespaces prefixes = Prefixes();
                // Holds the ids already written. A later shape type with the same id, null
                // included, is skipped.
                var written = new List<string>();
                writer.WriteStartElement("xml");
                // Declares v, o and x on the root element itself, ahead of any nested output.
                writer.WriteAttributeString("xmlns", "v", null, VmlNamespace);
                writer.WriteAttributeString("xmlns", "o", null, OfficeNamespace);
                writer.WriteAttributeString("xmlns", "x", null, ExcelNamespace);
                if (drawing.shapeLayout != null)
                    LayoutSerializer.Serialize(writer, drawing.shapeLayout, prefixes);
                // drawing.shapeType goes out before any shape and then counts as written.
                WriteShapeType(writer, drawing.shapeType, written, prefixes);
                if (drawing.shapeWithType != null)
                {
                    foreach (CT_ShapeWithTyle pair in drawing.shapeWithType)
                    {
                        if (pair == null)
                            continue;
                        // A pair's shape type is written just before its shape unless its id is
                        // already in written. Null pairs are skipped, but a pair's shape type is
                        // still written when its shape is null.
                        WriteShapeType(writer, pair.shapetype, written, prefixes);
                        if (pair.shape != null)
                            ShapeSerializer.Serialize(writer, pair.shape, prefixes);
                    }
                }
                writer.WriteEndElement();
            }

            private static void WriteShapeType(XmlWriter writer, CT_Shapetype shapeType, List<string> written, XmlSerializerNamespaces prefixes)
            {
                if (shapeType == null || written.Contains(shapeType.id))
                    return;
                written.Add(shapeType.id);
                ShapeTypeSerializer.Serialize(writer, shapeType, prefixes);
            }

            protected override void InitCallbacks()
            {
            }
        }
    }
}
