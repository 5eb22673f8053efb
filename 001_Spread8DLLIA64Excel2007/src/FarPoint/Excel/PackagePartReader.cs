using System;
using System.IO;

namespace FarPoint.Excel
{
    /// <summary>
    /// Reads the parts of a package and deserializes them into entity classes through
    /// <see cref="XmlSerializerCollection"/>.
    /// </summary>
    internal class PackagePartReader
    {
        private readonly GrapeCity.Office.Package.ZipPackage package;

        public PackagePartReader(GrapeCity.Office.Package.ZipPackage package)
        {
            this.package = package;
        }

        /// <summary>The package read.</summary>
        public GrapeCity.Office.Package.ZipPackage GetPackage()
        {
            return this.package;
        }

        /// <summary>The part deserialized as <typeparamref name="T"/>; default when it is missing or not one.</summary>
        public T Read<T>(string name) where T : class
        {
            return this.Read(name, typeof(T), false) as T;
        }

        /// <summary>The part deserialized as <paramref name="type"/>; null when it is missing or not one.</summary>
        /// <param name="threadSafe">Several threads load parts at once (<see cref="ObjectLoadWorker"/>).</param>
        public object Read(string name, Type type, bool threadSafe)
        {
            if (this.package == null || type == null)
                return null;
            using (Stream data = this.package.GetPart(name, true, threadSafe))
            {
                if (data == null)
                    return null;
                ISerializerExt serializer = XmlSerializerCollection.GetXmlSerializer(type, threadSafe);
                return serializer == null ? null : serializer.Deserialize(data);
            }
        }
    }
}
