/*
 * Searches a flat list of BIFF structures, matching either by record type or by exact runtime
 * type. IndexOf returns the position of the first match, and FindAll returns every match in list
 * order. The FindAll overloads without a flag pass allowContinue as false. When allowContinue is
 * true, a CONTINUE record is kept only while it directly follows a match or an earlier kept
 * CONTINUE, so each record's continuation chunks stay attached to it. None of the methods change
 * the input list.
 */
namespace FarPoint.Excel
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;

    internal static class BiffRecordFinder
    {
        /// <summary>
        /// Returns -1 when the list is empty or no structure has this Type.
        /// </summary>
        public static int IndexOf(List<IBiff8Structure> value, BiffRec recordType)
        {
            for (int num = 0; num < value.Count; num++)
            {
                if (value[num].Type == recordType)
                {
                    return num;
                }
            }
            return -1;
        }

        /// <summary>
        /// Compares exact runtime types, so an instance of a subclass does not match its base type.
        /// </summary>
        public static int IndexOf(List<IBiff8Structure> value, System.Type type)
        {
            for (int num = 0; num < value.Count; num++)
            {
                if (value[num].GetType() == type)
                {
                    return num;
                }
            }
            return -1;
        }

        public static List<IBiff8Structure> FindAll(List<IBiff8Structure> records, BiffRec recordType)
        {
            return FindAll(records, false, recordType);
        }

        public static List<IBiff8Structure> FindAll(List<IBiff8Structure> value, System.Type type)
        {
            return FindAll(value, false, type);
        }

        /// <summary>
        /// The flag records that the previous structure was kept, either as a match or as a kept
        /// CONTINUE. Example with allowContinue true, searching for X in [X, CONTINUE, CONTINUE, Y,
        /// CONTINUE]: the result is the first three items. The last CONTINUE is dropped because Y
        /// cleared the flag. With allowContinue false, only X is returned.
        /// </summary>
        public static List<IBiff8Structure> FindAll(List<IBiff8Structure> records, bool allowContinue, BiffRec recordType)
        {
            List<IBiff8Structure> list = new List<IBiff8Structure>();
            bool flag = false;
            foreach (IBiff8Structure structure in records)
            {
                if (structure.Type == recordType)
                {
                    flag = true;
                    list.Add(structure);
                    continue;
                }
                if ((structure.Type == BiffRec.CONTINUE) && (allowContinue && flag))
                {
                    list.Add(structure);
                    continue;
                }
                // Any other record, including a CONTINUE when allowContinue is false, resets the
                // flag, so a later CONTINUE cannot attach to an earlier match.
                flag = false;
            }
            return list;
        }

        public static List<IBiff8Structure> FindAll(List<IBiff8Structure> records, params BiffRec[] recordTypes)
        {
            return FindAll(records, false, recordTypes);
        }

        /// <summary>
        /// Chains CONTINUE records the same way as the record-type overload. Matching uses the
        /// exact runtime type, but a continuation is still recognised through its Type property.
        /// </summary>
        public static List<IBiff8Structure> FindAll(List<IBiff8Structure> records, bool allowContinue, System.Type type)
        {
            List<IBiff8Structure> list = new List<IBiff8Structure>();
            bool flag = false;
            foreach (IBiff8Structure structure in records)
            {
                if (structure.GetType() == type)
                {
                    flag = true;
                    list.Add(structure);
                    continue;
                }
                if ((structure.Type == BiffRec.CONTINUE) && (allowContinue && flag))
                {
                    list.Add(structure);
                    continue;
                }
                flag = false;
            }
            return list;
        }

        public static List<IBiff8Structure> FindAll(List<IBiff8Structure> records, params System.Type[] types)
        {
            return FindAll(records, false, types);
        }

        /// <summary>
        /// A structure matches if its Type appears anywhere in recordTypes, so an empty array
        /// yields an empty result.
        /// </summary>
        public static List<IBiff8Structure> FindAll(List<IBiff8Structure> records, bool allowContinue, params BiffRec[] recordTypes)
        {
            List<IBiff8Structure> list = new List<IBiff8Structure>();
            bool flag = false;
            foreach (IBiff8Structure structure in records)
            {
                if (Array.IndexOf<BiffRec>(recordTypes, structure.Type) != -1)
                {
                    flag = true;
                    list.Add(structure);
                    continue;
                }
                if ((structure.Type == BiffRec.CONTINUE) && (allowContinue && flag))
                {
                    list.Add(structure);
                    continue;
                }
                flag = false;
            }
            return list;
        }

        /// <summary>
        /// Matches when the exact runtime type appears in types; CONTINUE records are chained as in
        /// the other overloads.
        /// </summary>
        public static List<IBiff8Structure> FindAll(List<IBiff8Structure> records, bool allowContinue, params System.Type[] types)
        {
            List<IBiff8Structure> list = new List<IBiff8Structure>();
            bool flag = false;
            foreach (IBiff8Structure structure in records)
            {
                if (Array.IndexOf<System.Type>(types, structure.GetType()) != -1)
                {
                    flag = true;
                    list.Add(structure);
                    continue;
                }
                if ((structure.Type == BiffRec.CONTINUE) && (allowContinue && flag))
                {
                    list.Add(structure);
                    continue;
                }
                flag = false;
            }
            return list;
        }
    }
}
