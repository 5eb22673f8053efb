/*
 * Holds, for a set of sheet substreams, a list of records, a list of RecordBlock entries and a
 * list of SubstreamKind values, each exposed through get and set methods. It serves only as a
 * container: Read and Write throw NotSupportedException, and Type reports NOTAVAILABLE.
 */
namespace FarPoint.Excel
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Runtime.CompilerServices;

    internal class SubstreamContainer : IBiff8Structure
    {
        private int _size;
        private List<RecordBlock> _blocks;
        /// <summary>
        /// Unlike the other two lists, _items is not created by the constructor, so GetItems
        /// returns null until SetItems is called.
        /// </summary>
        private List<SubstreamKind> _items;
        private List<IBiff8Structure> _records;

        public SubstreamContainer()
        {
            this.SetRecords(new List<IBiff8Structure>());
            this.SetBlocks(new List<RecordBlock>());
        }

        [SpecialName]
        public List<IBiff8Structure> GetRecords()
        {
            return this._records;
        }

        [SpecialName]
        private void SetRecords(List<IBiff8Structure> value)
        {
            this._records = value;
        }

        [SpecialName]
        public List<RecordBlock> GetBlocks()
        {
            return this._blocks;
        }

        [SpecialName]
        private void SetBlocks(List<RecordBlock> value)
        {
            this._blocks = value;
        }

        [SpecialName]
        public List<SubstreamKind> GetItems()
        {
            return this._items;
        }

        [SpecialName]
        public void SetItems(List<SubstreamKind> value)
        {
            this._items = value;
        }

        /// <summary>
        /// Both directions throw, so this container can't be serialised as a BIFF8 structure
        /// itself.
        /// </summary>
        public void Read(BinaryReader data)
        {
            throw new NotSupportedException();
        }

        public void Write(BinaryWriter data)
        {
            throw new NotSupportedException();
        }

        BiffRec IBiff8Structure.Type
        {
            get
            {
                return BiffRec.NOTAVAILABLE;
            }
        }

        /// <summary>
        /// Nothing in this class assigns _size, so Size reports 0.
        /// </summary>
        int IBiff8Structure.Size
        {
            get
            {
                return this._size;
            }
        }
    }
}
