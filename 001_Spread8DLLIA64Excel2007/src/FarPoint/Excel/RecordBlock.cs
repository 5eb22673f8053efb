/*
 * Groups already-parsed BIFF structures. It implements IBiff8Structure so it can sit in the same
 * lists as individual records, but it has no record type of its own and cannot be read or written.
 * Its list is created in the constructor. Because SetRecords is private, callers change the
 * contents through GetRecords but cannot replace the list.
 */
namespace FarPoint.Excel
{
    using System;
    using System.Runtime.CompilerServices;

    internal class RecordBlock : IBiff8Structure
    {
        private System.Collections.Generic.List<IBiff8Structure> _records;

        public RecordBlock()
        {
            this.SetRecords(new System.Collections.Generic.List<IBiff8Structure>());
        }

        [SpecialName]
        public System.Collections.Generic.List<IBiff8Structure> GetRecords()
        {
            return this._records;
        }

        [SpecialName]
        private void SetRecords(System.Collections.Generic.List<IBiff8Structure> value)
        {
            this._records = value;
        }

        public void Read(System.IO.BinaryReader data)
        {
            throw new NotSupportedException();
        }

        public void Write(System.IO.BinaryWriter data)
        {
            throw new NotSupportedException();
        }

        BiffRec IBiff8Structure.Type
        {
            get
            {
                // A block reports NOTAVAILABLE, so type-based searches in BiffRecordFinder match
                // it only when that value is requested.
                return BiffRec.NOTAVAILABLE;
            }
        }

        int IBiff8Structure.Size
        {
            get
            {
                // Returns -1 instead of a byte count, because a block is never serialized as a
                // single record.
                return -1;
            }
        }
    }
}
