/*
 * Sorts BIFF record types into pivot cache records and pivot table definition records, and pulls
 * one run of either kind out of a record list. A run starts at the first record of the kind's
 * start type and continues while each following record belongs to that kind's set. The start type
 * is SXIDSTM for a cache and SXVIEW for a definition. GetStartRecordType and GetPivotDataType map
 * between a kind and its start record in opposite directions.
 */
namespace FarPoint.Excel
{
    using System;
    using System.Collections.Generic;

    internal class PivotRecordHelper
    {
        public static BiffRec GetStartRecordType(PivotDataType value)
        {
            switch (value)
            {
                case PivotDataType.Cache:
                    return BiffRec.SXIDSTM;

                case PivotDataType.Definition:
                    return BiffRec.SXVIEW;
            }
            // For any other value, GetPivotRecords collects nothing, because IsPivotRecord also
            // rejects that kind.
            return BiffRec.NOTAVAILABLE;
        }

        public static Nullable<PivotDataType> GetPivotDataType(BiffRec value)
        {
            if (value == BiffRec.SXVIEW)
            {
                return PivotDataType.Definition;
            }
            if (value == BiffRec.SXIDSTM)
            {
                return PivotDataType.Cache;
            }
            // Returns null for every other record type, including the non-start members of both
            // pivot sets.
            return null;
        }

        /// <summary>
        /// Returns only the first run. A later block separated from it by a record outside the set
        /// is not collected. Example: [BOF, SXVIEW, SXVD, SXVI, EOF] with Definition gives the
        /// three records from SXVIEW up to EOF. If the start record is absent, the list is empty.
        /// </summary>
        public static List<IBiff8Structure> GetPivotRecords(PivotDataType type, List<IBiff8Structure> records)
        {
            List<IBiff8Structure> list = new List<IBiff8Structure>();
            BiffRec item = GetStartRecordType(type);
            int index = BiffRecordFinder.IndexOf(records, item);
            if (index == -1)
            {
                return list;
            }
            // The start record passes this test because each start type belongs to its own set.
            while ((index < records.Count) && IsPivotRecord(records[index].Type, type))
            {
                list.Add(records[index]);
                index++;
            }
            return list;
        }

        public static bool IsPivotRecord(BiffRec value, PivotDataType pivotType)
        {
            switch (pivotType)
            {
                case PivotDataType.Cache:
                    return IsCacheRecord(value);

                case PivotDataType.Definition:
                    return IsDefinitionRecord(value);
            }
            return false;
        }

        public static bool IsDefinitionRecord(BiffRec value)
        {
            // Includes CONTINUE and CONTINUEFRT, so continuation records inside a definition do
            // not end the run.
            return (value == BiffRec.SXVIEW)
                || (value == BiffRec.SXVD)
                || (value == BiffRec.SXVI)
                || (value == BiffRec.SXVDEX)
                || (value == BiffRec.SXIVD)
                || (value == BiffRec.SXPI)
                || (value == BiffRec.SXDI)
                || (value == BiffRec.SXLI)
                || (value == BiffRec.SXEX)
                || (value == BiffRec.SXSELECT)
                || (value == BiffRec.SXRULE)
                || (value == BiffRec.SXFILT)
                || (value == BiffRec.SXITM)
                || (value == BiffRec.SXFORMAT)
                || (value == BiffRec.SXDXF)
                || (value == BiffRec.QSISXTAG)
                || (value == BiffRec.DBQUERYEXT)
                || (value == BiffRec.EXTSTRING)
                || (value == BiffRec.OLEDBCONN)
                || (value == BiffRec.TXTQRY)
                || (value == BiffRec.SXVIEWEX)
                || (value == BiffRec.SXTH)
                || (value == BiffRec.CONTINUEFRT)
                || (value == BiffRec.SXPIEX)
                || (value == BiffRec.SXVDTEX)
                || (value == BiffRec.SXVIEWEX9)
                || (value == BiffRec.SXADDL)
                || (value == BiffRec.CONTINUE);
        }

        public static bool IsCacheRecord(BiffRec value)
        {
            // CONTINUE is not in this set, so a CONTINUE record ends a cache run. SXADDL belongs
            // to both sets.
            return (value == BiffRec.SXIDSTM)
                || (value == BiffRec.SXVS)
                || (value == BiffRec.DCONNAME)
                || (value == BiffRec.DCONBIN)
                || (value == BiffRec.DCONREF)
                || (value == BiffRec.SXTBL)
                || (value == BiffRec.SXTBPG)
                || (value == BiffRec.SXTBRGIITM)
                || (value == BiffRec.SXSTRING)
                || (value == BiffRec.DBORPARAMQRY)
                || (value == BiffRec.SXADDL);
        }
    }
}
