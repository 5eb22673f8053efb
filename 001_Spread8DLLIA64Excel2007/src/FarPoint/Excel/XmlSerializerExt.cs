/*
 * Wraps an XmlSerializer for one target type so callers can write and read that type through the
 * ISerializerExt interface. The serializer is built lazily on first use. Workbook, worksheet,
 * drawing, VML drawing, style, shared-string, relationship and content-type entity types map to
 * dedicated serializer classes, and every other type falls back to a plain XmlSerializer. Writing
 * goes through an XmlTextWriterExt in UTF-8 with no indentation. Reading returns the result only
 * when it matches the target type. Both public entry points return quietly on unusable input
 * rather than throwing.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using Microsoft.Xml.Serialization.GeneratedAssembly;

namespace FarPoint.Excel
{
    internal class XmlSerializerExt : ISerializerExt
    {
        public XmlSerializerExt(System.Type pType)
        {
            _type = pType;
        }

        System.Type _type;
        /// <summary>
        /// Null until InnerSerializer is first read, then reused for every later call on this
        /// instance.
        /// </summary>
        XmlSerializer _xmlSerializer = null;
        public System.Type Type
        {
            get
            {
                return _type;
            }
        }

        System.Type ISerializerExt.GetSerializedType()
        {
            return this.Type;
        }

        /// <summary>
        /// Derived classes can override this to change how output is written. Flush pushes buffered
        /// text into the stream, and the writer is not closed here.
        /// </summary>
        virtual protected void Serialize(XmlSerializer xmlSerializer, System.IO.Stream stream, object obj)
        {
            XmlTextWriter tw = new XmlTextWriterExt(stream, System.Text.Encoding.UTF8);
            tw.Formatting = Formatting.None;
            xmlSerializer.Serialize(tw, obj);
            tw.Flush();
        }

        virtual protected object Deserialize(XmlSerializer xmlSerializer, System.IO.Stream stream)
        {
            return xmlSerializer.Deserialize(stream);
        }

        protected XmlSerializer InnerSerializer
        {
            get
            {
                // The type is fixed at construction, so the serializer chosen on the first call
                // holds for the life of this instance.
                if (_xmlSerializer == null)
                {
                    if (this.Type == typeof(FarPoint.Excel.EntityClassLibrary.SpreadsheetML.CT_Workbook))
                    {
                        _xmlSerializer = new CT_WorkbookSerializer();
                    }
                    else if (this.Type == typeof(FarPoint.Excel.EntityClassLibrary.DrawingML.CT_Drawing1))
                    {
                        _xmlSerializer = new CT_Drawing1Serializer();
                    }
                    else if (this.Type == typeof(FarPoint.Excel.EntityClassLibrary.DrawingML.CT_OfficeStyleSheet))
                    {
                        _xmlSerializer = new CT_OfficeStyleSheetSerializer();
                    }
                    else if (this.Type == typeof(FarPoint.Excel.EntityClassLibrary.Package.CT_Relationships))
                    {
                        _xmlSerializer = new CT_RelationshipsSerializer();
                    }
                    else if (this.Type == typeof(FarPoint.Excel.EntityClassLibrary.SpreadsheetML.CT_Sst))
                    {
                        _xmlSerializer = new CT_SstSerializer();
                    }
                    else if (this.Type == typeof(FarPoint.Excel.EntityClassLibrary.SpreadsheetML.CT_Stylesheet))
                    {
                        _xmlSerializer = new CT_StylesheetSerializer();
                    }
                    else if (this.Type == typeof(FarPoint.Excel.EntityClassLibrary.Package.CT_Types))
                    {
                        _xmlSerializer = new CT_TypesSerializer();
                    }
                    else if (this.Type == typeof(FarPoint.Excel.EntityClassLibrary.SpreadsheetML.CT_Worksheet))
                    {
                        _xmlSerializer = new CT_WorksheetSerializer();
                    }
                    else if (this.Type == typeof(FarPoint.Excel.EntityClassLibrary.DrawingVML.CT_VMLDrawing))
                    {
                        _xmlSerializer = new CT_VMLDrawingSerializer();
                    }
                    else
                    {
                        // Any type without a dedicated serializer gets a general XmlSerializer
                        // built from that type's metadata.
                        _xmlSerializer = new XmlSerializer(this.Type);
                    }
                }
                return _xmlSerializer;
            }
        }


        public void Serialize(System.IO.Stream stream, object obj)
        {
            // A null object, a null stream or a non-writable stream makes the call a no-op that
            // writes nothing and raises no error.
            if (obj == null)
                return;

            if (stream == null)
                return;

            if (!stream.CanWrite)
                return;

            XmlSerializer serializer = this.InnerSerializer;
            if (serializer == null)
                return;

            // An object that is neither the target type nor a subtype of it is skipped silently,
            // so nothing is written.
            if (this.Type.IsInstanceOfType(obj))
            {
                this.Serialize(serializer, stream, obj);
            }
            return;
        }

        public object Deserialize(System.IO.Stream stream)
        {
            if (stream == null || !stream.CanRead)
                return null;

            XmlSerializer serializer = this.InnerSerializer;
            if (serializer == null)
                return null;

            // Any exception thrown while reading, such as one caused by malformed XML, is
            // swallowed and yields null, the same result as a wrong-typed object.
            try
            {
                object ret = this.Deserialize(serializer, stream);

                if (ret != null && this.Type.IsInstanceOfType(ret))

                    return ret;
            }
            catch { }
            return null;
        }
    }
}
