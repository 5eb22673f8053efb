/*
 * Caches one serializer per type in a static hashtable keyed by the type's full name and shared by
 * every caller. A lookup returns the cached entry if there is one. Otherwise it builds an
 * XmlSerializerExt2 for a fixed set of package, workbook, sheet, style, shared-string and VML root
 * types, or a plain XmlSerializerExt for any other type, then stores and returns it. The table is
 * locked only when the caller asks for it. XmlSerializerExt2 adds file-path deserialization on top
 * of stream deserialization.
 */
using System;
using System.IO;

namespace FarPoint.Excel
{
    internal class XmlSerializerCollection
    {
        /// <summary>
        /// The key is Type.FullName, so two distinct types with the same full name would share one
        /// entry.
        /// </summary>
        static System.Collections.Hashtable _XmlSerializerHashTable = new System.Collections.Hashtable();

        public static ISerializerExt GetXmlSerializer(System.Type pType)
        {
            // This overload takes no lock on the shared table.
            return GetXmlSerializer(pType, false);
        }

        public static ISerializerExt GetXmlSerializer(System.Type pType, bool bThreadSafe)
        {
            // A null type returns null and adds nothing to the cache.
            if (pType == null)
                return null;

            // The table itself is the lock object, and the finally block releases it on every
            // path, including the early return of a cached entry.
            if (bThreadSafe)
                System.Threading.Monitor.Enter(_XmlSerializerHashTable);

            try
            {
                if (_XmlSerializerHashTable.ContainsKey(pType.FullName))
                {
                    return (ISerializerExt)_XmlSerializerHashTable[pType.FullName];
                }
                else
                {
                    ISerializerExt serializer = null;

                    // Every type listed here, and CT_VMLDrawing below, gets the file-aware
                    // subclass.
                    if (pType == typeof(FarPoint.Excel.EntityClassLibrary.SpreadsheetML.CT_Sst) ||
                        pType == typeof(FarPoint.Excel.EntityClassLibrary.SpreadsheetML.CT_Workbook) ||
                        pType == typeof(FarPoint.Excel.EntityClassLibrary.SpreadsheetML.CT_Stylesheet) ||
                        pType == typeof(FarPoint.Excel.EntityClassLibrary.SpreadsheetML.CT_Worksheet) ||
                        pType == typeof(FarPoint.Excel.EntityClassLibrary.DrawingML.CT_OfficeStyleSheet) ||

                        pType == typeof(FarPoint.Excel.EntityClassLibrary.Package.CT_Types) ||
                        pType == typeof(FarPoint.Excel.EntityClassLibrary.Package.CT_Relationships)
                        )
                    {
                        serializer = new XmlSerializerExt2(pType);
                    }
                    else if (pType == typeof(FarPoint.Excel.EntityClassLibrary.DrawingVML.CT_VMLDrawing))
                    {
                        serializer = new XmlSerializerExt2(pType);
                    }
                    else
                    {
                        serializer = new XmlSerializerExt(pType);
                    }

                    if (serializer != null)
                        _XmlSerializerHashTable.Add(pType.FullName, serializer);


                    return serializer;
                }
            }
            finally
            {
                if (bThreadSafe)
                    System.Threading.Monitor.Exit(_XmlSerializerHashTable);
            }
        }
    }


    internal class XmlSerializerExt2 : XmlSerializerExt
    {
        public XmlSerializerExt2(System.Type pType)
            : base(pType)
        {

        }

        public void Serialize(string file, object obj)
        {
            throw new Exception(ExcelResources.Manager.GetString("PriraLio.MethodNotImplemented"));
        }

        public object Deserialize(string file)
        {
            object ret = null;
            // A missing file yields null instead of an exception.
            if (System.IO.File.Exists(file))
            {
                using (System.IO.Stream stream = System.IO.File.OpenRead(file))
                {
                    // Uses the stream overload, and the using block disposes the stream even if
                    // deserialization throws.
                    ret = Deserialize(stream);
                    stream.Close();
                }
            }
            return ret;
        }


    }
}
