/*
 * Holds a compound file's sector allocation table as a list of int entries, where each entry is
 * either the index of the next sector in a chain or a marker. GetChain follows the links from a
 * start sector. Add appends new runs and returns the index where each run begins. Read and Write
 * move entries to and from a stream, and Clone gives a copy whose list can change on its own.
 */
using System;
using System.Collections.Generic;


namespace FarPoint.Excel
{
    internal class AllocationTable
    {
        List<int> entries = new List<int>();

        public int this[int index]
        {
            get
            {
                return this.entries[index];
            }
        }

        public int Count
        {
            get
            {
                return this.entries.Count;
            }
        }

        public System.Collections.Generic.List<int> GetChain(int start)
        {
            System.Collections.Generic.List<int> list = new System.Collections.Generic.List<int>();
            int i = start;
            // The walk goes on while the entry passes the sector-number test; it stops at a value
            // that fails the test, such as the end-of-chain marker.
            while (i > CompoundFile.FreeSector || i <= CompoundFile.MaxRegularSector)
            {
                // An index outside the table fails here, and so does a chain that has taken more
                // steps than there are entries, since such a chain must revisit a sector; a
                // looping chain therefore throws instead of running forever.
                if (i < 0 || i >= this.entries.Count || list.Count >= this.entries.Count)
                {
                    throw new System.IO.InvalidDataException();
                }
                list.Add(i);
                i = this.entries[i];
            }
            return list;
        }

        /// <summary>
        /// For count 0, nothing is appended and EndOfChain is returned, so the caller gets an empty
        /// chain.
        /// </summary>
        public int Add(int count, SectorRunKind kind)
        {
            if (count == 0)
            {
                return CompoundFile.EndOfChain;
            }
            int start = this.entries.Count;
            int i;
            if (kind == SectorRunKind.Chain)
            {
                // Each new entry points to the index after it, and the last one ends the chain. On
                // a table of 10 entries, count 3 appends 11, 12 and EndOfChain at indexes 10 to
                // 12, and the call returns 10.
                for (i = 0; i < count - 1; i++)
                {
                    this.entries.Add(this.entries.Count + 1);
                }
                this.entries.Add(CompoundFile.EndOfChain);
            }
            else if (kind == SectorRunKind.FatSectors)
            {
                for (i = 0; i < count; i++)
                {
                    this.entries.Add(CompoundFile.FatSector);
                }
            }
            else if (kind == SectorRunKind.DifatSectors)
            {
                for (i = 0; i < count; i++)
                {
                    this.entries.Add(CompoundFile.DifatSector);
                }
            }
            return start;
        }

        public void AddRange(System.Collections.Generic.IEnumerable<int> collection)
        {
            this.entries.AddRange(collection);
        }

        public void RemoveRange(int index, int count)
        {
            this.entries.RemoveRange(index, count);
        }

        public int[] GetValue()
        {
            return this.entries.ToArray();
        }

        public void Add(int k)
        {
            this.entries.Add(k);
        }

        /// <summary>
        /// Appends to the entries already held; it does not clear them first.
        /// </summary>
        public void Read(System.IO.BinaryReader br, int count)
        {
            for (int i = 0; i < count; i += 1)
            {
                this.entries.Add(br.ReadInt32());
            }
        }

        /// <summary>
        /// Writes count entries starting at pos. Once pos leaves the table, the remaining slots are
        /// filled with FreeSector. With 3 entries, pos 2 and count 4, this writes entries[2]
        /// followed by three FreeSector values.
        /// </summary>
        public void Write(System.IO.BinaryWriter bw, int pos, int count)
        {
            for (int i = 0; i < count; i++)
            {
                if (pos >= 0 && pos < this.entries.Count)
                {
                    bw.Write(this.entries[pos]);
                    pos++;
                }
                else
                {
                    for (int j = i; j < count; j++)
                    {
                        bw.Write(CompoundFile.FreeSector);
                    }
                    return;
                }
            }
        }

        public AllocationTable Clone()
        {
            AllocationTable list = new AllocationTable();
            List<int> ret = new List<int>();

            foreach (int value in this.entries)
            {
                ret.Add(value);
            }

            list.entries = ret;
            return list;
        }


    }
}
