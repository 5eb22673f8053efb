/*
 * Keeps a package part's name and content type together with a table of child items keyed by IDs
 * of the form "rId" plus a number. Add reuses the key of a child whose part name matches, and
 * otherwise takes the lowest free number from GetNewId. Name lookups turn each child's '/' into
 * '\' before comparing, so callers of ContainsPartName, GetByPartName and Remove pass names in
 * that form, while GetId converts its argument itself. Queries on an item with no children return
 * null or false without creating the table.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace FarPoint.Excel
{
    internal class PackageItem
    {
        private string _PartName;
        private string _ContentType;
        /// <summary>
        /// Created on first use through Parts; the query methods read this field directly, so
        /// asking never allocates it.
        /// </summary>
        private Hashtable _Parts;

        public string PartName
        {
            get { return _PartName; }
        }

        public string ContentType
        {
            get { return _ContentType; }
        }

        public PackageItem(string partName, string contentType)
        {
            _PartName = partName;
            _ContentType = contentType;
        }

        public PackageItem GetFirstByContentType(string contentType)
        {
            if (_Parts == null || _Parts.Count == 0)
                return null;

            if (string.IsNullOrEmpty(contentType))
                return null;

            // Hashtable order is unspecified, so with several children of this content type the
            // one returned is whichever the table enumerates first.
            foreach (PackageItem i in _Parts.Values)
            {
                if (i.ContentType.Equals(contentType, StringComparison.Ordinal))
                    return i;
            }
            return null;
        }

        public PackageItem GetById(string id)
        {
            if (_Parts == null || _Parts.Count == 0)
                return null;

            // The Hashtable indexer yields null for a missing key, so an unknown id gives null.
            return _Parts[id] as PackageItem;
        }

        public Hashtable Parts
        {
            get
            {
                if (_Parts == null)
                    _Parts = new Hashtable();
                return _Parts;
            }
        }

        public string Add(PackageItem item)
        {
            if (item == null)
                return string.Empty;

            // An existing child with the same part name keeps its key and is replaced, so adding a
            // part twice leaves one entry.
            string ID = GetId(item.PartName);
            if (!string.IsNullOrEmpty(ID))
            {
                Parts[ID] = item;
                return ID;
            }

            // Example: with rId1 and rId3 taken, the loop tries rId1, then rId2, which is free and
            // returned.
            ID = GetNewId();
            if (Parts.Contains(ID))
                Parts[ID] = item;
            else
                Parts.Add(ID, item);
            return ID;
        }

        private string GetNewId()
        {
            int i = 1;
            string ID = null;
            while (true)
            {
                ID = "rId" + i.ToString(System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
                if (!Parts.ContainsKey(ID))
                    return ID;
                i += 1;
            }
        }

        public bool ContainsPartName(string name)
        {
            if (_Parts == null || _Parts.Count == 0)
                return false;

            if (string.IsNullOrEmpty(name))
                return false;

            foreach (PackageItem i in _Parts.Values)
            {
                string str = i.PartName.Replace('/', '\\');
                if (str.Equals(name))
                    return true;
            }
            return false;
            
        }

        public PackageItem GetByPartName(string name)
        {
            if (_Parts == null || _Parts.Count == 0)
                return null;

            if (string.IsNullOrEmpty(name))
                return null;

            foreach (PackageItem i in _Parts.Values)
            {
                string str = i.PartName.Replace('/', '\\');
                if (str.Equals(name))
                    return i;
            }
            return null;

        }

        public string GetId(string partName)
        {
            if (_Parts == null || _Parts.Count == 0)
                return null;
            if (string.IsNullOrEmpty(partName))
                return null;
            foreach (string key in _Parts.Keys)
            {
                string str = ((PackageItem)_Parts[key]).PartName.Replace('/', '\\');
                partName = partName.Replace('/', '\\');
                if (str.Equals(partName))
                    return key;
            }
            return null;            
        }


        public PackageItem [] GetByContentType(string contentType)
        {
            List<PackageItem> list = new List<PackageItem>();

            if (_Parts == null || _Parts.Count == 0)
                return null;

            if (string.IsNullOrEmpty(contentType))
                return null;

            // Keys are sorted by the default comparer, which compares strings character by
            // character, so rId1, rId2, rId10 come out as rId1, rId10, rId2.
            ArrayList keys = new ArrayList(_Parts.Keys);
            keys.Sort();
           
            int length = keys.Count;
            for (int index = 0; index < length; index++)
            {
                PackageItem item = (PackageItem)_Parts[keys[index]];
                if (item.ContentType .Equals(contentType))
                {
                    list.Add(item);
                }
            }

            // When nothing matches, the result is null, not an empty array.
            if (list.Count == 0)
                return null;

            return list.ToArray();
        }

        public bool Remove(string partName)
        {
            if (_Parts == null || _Parts.Count == 0)
                return false;
            if (string.IsNullOrEmpty(partName))
                return false;

            // Matching keys are gathered first because removing from a Hashtable while enumerating
            // it throws; every child with the name is removed.
            List<object> list = new List<object>();

            foreach (System.Collections.DictionaryEntry entry in _Parts)
            {
                string str = ((PackageItem)entry.Value).PartName.Replace('/', '\\');
                if (str.Equals(partName))
                {
                    list.Add(entry.Key);
                }
            }

            if (list.Count == 0)
                return false;

            foreach (object obj in list)
            {
                _Parts.Remove(obj);
            }
            return true;
        }
    }
}
