using System;
using System.Collections;
using System.IO;
using GrapeCity.Office.Package;

namespace FarPoint.Excel
{
    /// <summary>
    /// The .xlsx (ECMA-376 SpreadsheetML package) reader and writer that <see cref="ExcelFileHandler"/> creates, one per
    /// operation. It keeps the package it read (<see cref="GetPackage"/>) and its parts (<see cref="GetPackageParts"/>) for a later save.
    /// </summary>
    internal partial class ExcelXMLFile
    {
        private const string OfficeDocumentRelationship = "http://schemas.openxmlformats.org/officeDocument/2006/relationships/officeDocument";
        private const string StrictOfficeDocumentRelationship = "http://purl.oclc.org/ooxml/officeDocument/relationships/officeDocument";

        /// <summary>The package is (to be) ECMA-376-encrypted: it is read from, or written to, the stream handed over.</summary>
        private bool isEncrypted;
        /// <summary>The package read, or the one kept from a former read (document caching).</summary>
        private ZipPackage package;
        /// <summary>The parts of <see cref="package"/>, deserialized on demand.</summary>
        private PackagePartReader parts;

        /// <summary>The source or the target is an encrypted package (PackageEncryption does the crypto).</summary>
        public void SetEncrypted(bool isEncrypted)
        {
            this.isEncrypted = isEncrypted;
        }

        /// <summary>The parts kept from a former read.</summary>
        public void SetPackageParts(PackagePartReader packageParts)
        {
            this.parts = packageParts;
        }

        /// <summary>The package kept from a former read.</summary>
        public void SetPackage(ZipPackage packageCache)
        {
            this.package = packageCache;
        }

        /// <summary>The package read (or kept).</summary>
        public ZipPackage GetPackage()
        {
            return this.package;
        }

        /// <summary>The parts of the package read (or kept).</summary>
        public PackagePartReader GetPackageParts()
        {
            return this.parts;
        }

        /// <summary>
        /// Reads the package from <paramref name="stream"/>, or from the file when there is no stream (an encrypted
        /// package always comes decrypted in the stream); a package already kept is used as it is. False: not a zip.
        /// </summary>
        private bool LoadPackage(string fileName, Stream stream)
        {
            if (this.package != null)
            {
                if (this.parts == null || this.parts.GetPackage() != this.package)
                    this.parts = new PackagePartReader(this.package);
                return true;
            }
            try
            {
                if (stream != null || this.isEncrypted)
                {
                    if (stream == null)
                        return false;
                    if (stream.CanSeek)
                        stream.Seek(0L, SeekOrigin.Begin);
                    this.package = ZipPackage.Load(stream);
                }
                else
                {
                    using (FileStream file = File.Open(fileName, FileMode.Open, FileAccess.Read, FileShare.Read))
                        this.package = ZipPackage.Load(file);
                }
            }
            catch (ICSharpCode.SharpZipLib.SharpZipBaseException)
            {
                this.package = null;
                return false;
            }
            this.parts = new PackagePartReader(this.package);
            return true;
        }

        /// <summary>The name of the workbook part, from the package relationships; null when there is none.</summary>
        private string WorkbookPartName()
        {
            Hashtable relationships = RelationshipParts.Read(string.Empty, this.parts);
            if (relationships == null)
                return null;
            foreach (string[] target in relationships.Values)
            {
                if (target[1] == OfficeDocumentRelationship || target[1] == StrictOfficeDocumentRelationship)
                {
                    string name = "\\" + target[0].TrimStart('/').Replace('/', '\\');
                    return this.package.GetPart(name) == null ? null : name;
                }
            }
            return null;
        }
    }
}
