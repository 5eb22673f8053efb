using System;
using System.Collections.Generic;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;

namespace GrapeCity.Office.Package
{
    /// <summary>
    /// An Open Packaging Conventions package (ECMA-376 Part 2) held in memory: its parts by name, read from and
    /// written to a zip. Part names are backslash paths with a leading backslash (<c>\xl\workbook.xml</c>); the
    /// zip entry of a part is its name with forward slashes and no leading slash. Names compare without case.
    /// </summary>
    internal class ZipPackage : IPackage
    {
        private readonly Dictionary<string, Stream> parts = new Dictionary<string, Stream>(StringComparer.OrdinalIgnoreCase);
        private readonly List<string> order = new List<string>();

        /// <summary>Reads every entry of the zip in <paramref name="zip"/> as a part (ZipException: not a zip).</summary>
        public static ZipPackage Load(Stream zip)
        {
            var package = new ZipPackage();
            var input = new ZipInputStream(zip);
            input.IsStreamOwner = false;
            ZipEntry entry;
            while ((entry = input.GetNextEntry()) != null)
            {
                if (!entry.IsFile)
                    continue;
                var data = new MemoryStream();
                input.CopyTo(data);
                package.SetPart(ToPartName(entry.Name), data);
            }
            return package;
        }

        /// <summary>Writes every part, in the order they were added, as a deflated zip entry.</summary>
        public void Save(Stream zip)
        {
            var output = new ZipOutputStream(zip);
            output.IsStreamOwner = false;
            output.UseZip64 = UseZip64.Off;
            foreach (string name in this.order)
            {
                Stream data = this.parts[name];
                output.PutNextEntry(new ZipEntry(ToEntryName(name)) { DateTime = DateTime.Now });
                lock (data)
                {
                    data.Position = 0;
                    data.CopyTo(output);
                }
                output.CloseEntry();
            }
            output.Finish();
        }

        /// <summary>The part's data: a copy of it, or the stored stream itself, at its start.</summary>
        /// <param name="threadSafe">Reads the stored stream under its lock, for readers on several threads.</param>
        public Stream GetPart(string name, bool copy, bool threadSafe)
        {
            Stream data;
            if (name == null || !this.parts.TryGetValue(ToPartName(name), out data))
                return null;
            if (threadSafe)
            {
                lock (data)
                    return copy ? Copy(data) : Rewind(data);
            }
            return copy ? Copy(data) : Rewind(data);
        }

        /// <summary>The stored stream of the part, at its start; null when there is no such part.</summary>
        public Stream GetPart(string name)
        {
            return this.GetPart(name, false, false);
        }

        /// <summary>Removes the part.</summary>
        public void RemovePart(string name)
        {
            if (name == null)
                return;
            name = ToPartName(name);
            if (this.parts.Remove(name))
                this.order.RemoveAll(n => string.Equals(n, name, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>Adds the part, or replaces its data.</summary>
        public void SetPart(string name, Stream data)
        {
            if (name == null || data == null)
                return;
            name = ToPartName(name);
            if (!this.parts.ContainsKey(name))
                this.order.Add(name);
            this.parts[name] = data;
        }

        object IPackage.GetPart(string name)
        {
            return this.GetPart(name);
        }

        private static Stream Copy(Stream data)
        {
            var copy = new MemoryStream();
            data.Position = 0;
            data.CopyTo(copy);
            data.Position = 0;
            copy.Position = 0;
            return copy;
        }

        private static Stream Rewind(Stream data)
        {
            data.Position = 0;
            return data;
        }

        private static string ToPartName(string name)
        {
            name = name.Replace('/', '\\');
            return name.StartsWith("\\", StringComparison.Ordinal) ? name : "\\" + name;
        }

        private static string ToEntryName(string name)
        {
            return name.TrimStart('\\').Replace('\\', '/');
        }
    }
}
