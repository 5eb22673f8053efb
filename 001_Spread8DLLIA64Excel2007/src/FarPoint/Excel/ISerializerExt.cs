using System;
using System.IO;

namespace FarPoint.Excel
{
    /// <summary>Serializes objects of one type to and from XML streams (<see cref="XmlSerializerCollection"/>).</summary>
    internal interface ISerializerExt
    {
        Type GetSerializedType();

        void Serialize(Stream stream, object obj);

        object Deserialize(Stream stream);
    }
}
