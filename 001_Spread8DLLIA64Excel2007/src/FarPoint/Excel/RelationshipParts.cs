using System;
using System.Collections;
using FarPoint.Excel.EntityClassLibrary.Package;

namespace FarPoint.Excel
{
    /// <summary>
    /// Relationship parts (ECMA-376 Part 2, 9.3): the relationships of the part <c>dir\file</c> are in the part
    /// <c>dir\_rels\file.rels</c>, those of the package in <c>\_rels\.rels</c>.
    /// </summary>
    internal static class RelationshipParts
    {
        /// <summary>
        /// The relationships of a part, by id: each a <c>string[] { target, relationship type }</c> as written
        /// (targets relative to the part's folder); null when the part has no relationship part.
        /// </summary>
        public static Hashtable Read(string partPath, PackagePartReader package)
        {
            if (package == null)
                return null;
            var relationships = package.Read<CT_Relationships>(RelationshipPartName(partPath));
            if (relationships == null || relationships.Relationship == null)
                return null;
            var result = new Hashtable();
            foreach (CT_Relationship relationship in relationships.Relationship)
            {
                if (relationship != null && relationship.Id != null)
                    result[relationship.Id] = new string[] { relationship.Target, relationship.Type };
            }
            return result;
        }

        /// <summary>The relationship part for relationships by id (<c>string[] { target, type }</c>); null when there are none.</summary>
        public static CT_Relationships ToRelationships(Hashtable relationships)
        {
            if (relationships == null || relationships.Count == 0)
                return null;
            var ids = new ArrayList(relationships.Keys);
            ids.Sort(new IdComparer());
            var items = new CT_Relationship[ids.Count];
            for (int i = 0; i < ids.Count; i++)
            {
                var target = (string[]) relationships[ids[i]];
                items[i] = new CT_Relationship() { Id = (string) ids[i], Target = target[0], Type = target[1] };
                if (IsExternal(target[0]))
                {
                    items[i].TargetMode = ST_TargetMode.External;
                    items[i].TargetModeSpecified = true;
                }
            }
            return new CT_Relationships() { Relationship = items };
        }

        /// <summary>The name of the relationship part of <paramref name="partPath"/> (empty: the package).</summary>
        public static string RelationshipPartName(string partPath)
        {
            partPath = (partPath ?? string.Empty).Replace('/', '\\');
            int slash = partPath.LastIndexOf('\\');
            return (slash < 0 ? string.Empty : partPath.Substring(0, slash)) + "\\_rels\\" + partPath.Substring(slash + 1) + ".rels";
        }

        private static bool IsExternal(string target)
        {
            return target != null && (target.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || target.StartsWith("https://", StringComparison.OrdinalIgnoreCase)
                || target.StartsWith("file:///", StringComparison.OrdinalIgnoreCase) || target.StartsWith("mailto:", StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>Orders ids as rId1, rId2, ..., rId10 rather than as text.</summary>
        private class IdComparer : IComparer
        {
            public int Compare(object x, object y)
            {
                string a = (string) x, b = (string) y;
                int na, nb;
                if (a.StartsWith("rId", StringComparison.Ordinal) && b.StartsWith("rId", StringComparison.Ordinal)
                    && int.TryParse(a.Substring(3), out na) && int.TryParse(b.Substring(3), out nb))
                    return na.CompareTo(nb);
                return string.CompareOrdinal(a, b);
            }
        }
    }
}
