/*
 * Loads a package's relationship graph into a tree of PackageItem nodes and writes such a tree
 * back as .rels parts. Reading starts at an unnamed root and reads each part's relationships
 * through RelationshipParts.Read. It resolves each target to a backslash part name and recurses
 * into the internal targets. Writing walks the same tree depth first, turns each child's name back
 * into a target relative to its source, and stores one .rels part for every source that has
 * children.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using FarPoint.Excel;
using FarPoint.Excel.EntityClassLibrary.Package;
using GrapeCity.Office.Package;

internal class PackageRelationships
{
    public static PackageItem ReadRelationships(PackagePartReader package)
    {
        // The root has an empty name, so its relationships are the package-level ones.
        PackageItem root = new PackageItem(string.Empty, string.Empty);
        LoadRelationships(root, package);
        return root;
    }

    private static void LoadRelationships(PackageItem part, PackagePartReader package)
    {
        LoadRelationships(part, package, new HashSet<string>(StringComparer.OrdinalIgnoreCase));
    }

    /// <summary>
    /// loading holds the parts on the current recursion path, and a part already on it is skipped,
    /// which stops cycles. The part is removed in finally, so a part reached again through another
    /// branch is loaded again as a separate item.
    /// </summary>
    private static void LoadRelationships(PackageItem part, PackagePartReader package, HashSet<string> loading)
    {
        if (part == null)
            return;
        string partPath = part.PartName ?? string.Empty;
        if (!loading.Add(partPath))
            return;
        try
        {
            // Each entry maps a relationship id to a string array: target[0] is the target path
            // and target[1] becomes the child's ContentType.
            var relationships = RelationshipParts.Read(part.PartName, package);
            if (relationships != null)
            {
                foreach (string id in relationships.Keys)
                {
                    var target = (string[]) relationships[id];
                    if (target.Length < 2)
                        return;
                    string targetPath = target[0];
                    // A target that does not start with '/' and is not external is relative to the
                    // source's directory. Example: from \xl\workbook.xml, worksheets/sheet1.xml
                    // becomes \xl\worksheets\sheet1.xml; from the root, xl/workbook.xml becomes
                    // \xl\workbook.xml. Targets that start with '/' keep their forward slashes.
                    if (targetPath.IndexOf('/') != 0 && !IsExternalUri(targetPath))
                        targetPath = (part.PartName == null || part.PartName.Length == 0 ? "\\" : GetDirectoryName(part.PartName) + "\\") + target[0].Replace('/', '\\');
                    string normalizedPath = NormalizePath(targetPath);
                    var child = new PackageItem(normalizedPath, target[1]);
                    // External targets become leaves; only internal ones are followed.
                    if (!IsExternalUri(normalizedPath))
                        LoadRelationships(child, package, loading);
                    // A repeated id replaces the earlier child.
                    if (part.Parts.Contains(id))
                        part.Parts[id] = child;
                    else
                        part.Parts.Add(id, child);
                }
            }
        }
        finally
        {
            loading.Remove(partPath);
        }
    }

    private static bool IsExternalUri(string path)
    {
        if (string.IsNullOrEmpty(path))
            return false;
        if (path.StartsWith("file:///", StringComparison.InvariantCultureIgnoreCase))
            return true;
        if (path.StartsWith("http://", StringComparison.InvariantCultureIgnoreCase))
            return true;
        return false;
    }

    /// <summary>
    /// Rewrites a path only when it contains "..". It then splits at both kinds of slash, and each
    /// ".." drops the segment before it (or nothing at the start). Empty segments are dropped and
    /// the rest are joined, each with a leading backslash. Example:
    /// \xl\worksheets\..\media\image1.png becomes \xl\media\image1.png. A path without ".." comes
    /// back unchanged.
    /// </summary>
    public static string NormalizePath(string path)
    {
        if (string.IsNullOrEmpty(path))
            return path;
        if (path.IndexOf("..") >= 0)
        {
            var segments = path.Split("\\/".ToCharArray());
            var kept = new ArrayList();
            for (int i = 0; i < (int) segments.Length; i++)
            {
                if (segments[i] != "..")
                {
                    kept.Add(segments[i]);
                }
                else if (kept.Count > 0)
                {
                    kept.RemoveAt(kept.Count - 1);
                }
            }
            path = string.Empty;
            foreach (string segment in kept)
            {
                if (string.IsNullOrEmpty(segment))
                    continue;
                path = string.Concat(path, "\\", segment);
            }
        }
        return path;
    }

    /// <summary>
    /// Returns false only for a null part or writer, and true otherwise.
    /// </summary>
    public static bool WriteRelationships(PackageItem part, ZipPackage writer)
    {
        if (part == null || writer == null)
            return false;
        bool result = true;
        SaveRelationships(part, writer);
        return result;
    }

    /// <summary>
    /// Children are saved before their source's own .rels is set, so new nested .rels parts enter
    /// ZipPackage's write order ahead of their parent's.
    /// </summary>
    private static void SaveRelationships(PackageItem part, ZipPackage writer)
    {
        if (part == null || part.Parts == null || part.Parts.Count == 0 || writer == null)
            return;
        string directoryName = string.IsNullOrEmpty(part.PartName) ? string.Empty : GetDirectoryName(part.PartName);
        string fileName = string.IsNullOrEmpty(part.PartName) ? string.Empty : GetFileName(part.PartName);
        var targets = new Hashtable();
        foreach (string id in part.Parts.Keys)
        {
            var item = part.Parts[id] as PackageItem;
            if (item != null)
            {
                var target = new string[2];
                string relativePath = item.PartName;
                // A child inside the source's directory gets a relative target. Example: source
                // \xl\workbook.xml with child \xl\worksheets\sheet1.xml gives
                // worksheets/sheet1.xml.
                if (!string.IsNullOrEmpty(directoryName) && GetDirectoryName(relativePath).StartsWith(directoryName))
                    relativePath = relativePath.Remove(0, directoryName.Length + 1);
                relativePath = relativePath.Replace('\\', '/');
                // From the root the directory is empty, so targets keep a leading '/'. Only
                // /xl/workbook.xml has it stripped, giving xl/workbook.xml; /docProps/core.xml,
                // for example, stays as it is.
                if (relativePath == "/xl/workbook.xml")
                {
                    while (relativePath.Length > 0 && relativePath[0] == '/')
                        relativePath = relativePath.Remove(0, 1);
                }
                target[0] = relativePath;
                target[1] = item.ContentType;
                if (targets.Contains(id))
                    targets[id] = target;
                else
                    targets.Add(id, target);
            }
            // Recurses even when the entry is not a PackageItem; the null check there returns at
            // once.
            SaveRelationships(item, writer);
        }
        var cTRelationship = RelationshipParts.ToRelationships(targets);
        // The .rels part sits in _rels beside its source: \xl\workbook.xml gives
        // \xl\_rels\workbook.xml.rels, and the root gives \_rels\.rels.
        if (cTRelationship != null)
            writer.SetPart(directoryName + "\\_rels\\" + fileName + ".rels", FarPoint.Excel.ExcelXMLHelpers.CreateStreamFromObject(cTRelationship, typeof(CT_Relationships)));
    }

    // Part names are '\' paths: split them here, for Path.GetDirectoryName/GetFileName split only at '/' on Mono.
    private static string GetDirectoryName(string path)
    {
        // A separator at position 0 keeps the root slash: \a.xml gives \, \xl\workbook.xml gives
        // \xl, and a name with no separator gives the empty string.
        int i = path.LastIndexOfAny(new char[] { '\\', '/' });
        return i < 0 ? string.Empty : path.Substring(0, i == 0 ? 1 : i);
    }

    /// <summary>
    /// With no separator the whole string is returned, since -1 + 1 is 0.
    /// </summary>
    private static string GetFileName(string path)
    {
        return path.Substring(path.LastIndexOfAny(new char[] { '\\', '/' }) + 1);
    }
}
