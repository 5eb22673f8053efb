/*
 * Pairs a BIFF record type with the list of bytes that holds that record's data. The list is
 * stored by reference, so bytes appended to it later, for example by BiffRecordSerializer, become
 * part of this record.
 */
namespace FarPoint.Excel
{
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;

    internal class BiffRecordData
    {
        /// <summary>
        /// Kept as the caller's own list, not a copy, and replaced only through SetData.
        /// </summary>
        private List<byte> _data;
        private BiffRec _recordType;

        public BiffRecordData(BiffRec type, List<byte> data)
        {
            this.SetRecordType(type);
            this.SetData(data);
        }

        [SpecialName]
        public BiffRec GetRecordType()
        {
            return this._recordType;
        }

        [SpecialName]
        public void SetRecordType(BiffRec value)
        {
            this._recordType = value;
        }

        [SpecialName]
        public List<byte> GetData()
        {
            return this._data;
        }

        [SpecialName]
        public void SetData(List<byte> value)
        {
            this._data = value;
        }
    }
}
