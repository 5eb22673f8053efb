using System;
using System.Collections.Generic;


namespace FarPoint.Excel
{
    internal class PackageRelationshipsList
    {
        List<int> el = new List<int>();

        public int this[int index]
        {
            get
            {
                return this.el[index];
            }
        }

        public int Count
        {
            get
            {
                return this.el.Count;
            }
        }

        public System.Collections.Generic.List<int> GetRelChainFromRoot(int start)
        {
            System.Collections.Generic.List<int> list = new System.Collections.Generic.List<int>();
            int i = start;
            while (i > CompoundFile.FreeSector || i <= CompoundFile.MaxRegularSector)
            {
                if (i < 0 || i >= this.el.Count || list.Count >= this.el.Count)
                {
                    throw new System.IO.InvalidDataException();
                }
                list.Add(i);
                i = this.el[i];
            }
            return list;
        }

        public int Add(int count, SectorRunKind kind)
        {
            if (count == 0)
            {
                return CompoundFile.EndOfChain;
            }
            int start = this.el.Count;
            int i;
            if (kind == SectorRunKind.Chain)
            {
                for (i = 0; i < count - 1; i++)
                {
                    this.el.Add(this.el.Count + 1);
                }
                this.el.Add(CompoundFile.EndOfChain);
            }
            else if (kind == SectorRunKind.FatSectors)
            {
                for (i = 0; i < count; i++)
                {
                    this.el.Add(CompoundFile.FatSector);
                }
            }
            else if (kind == SectorRunKind.DifatSectors)
            {
                for (i = 0; i < count; i++)
                {
                    this.el.Add(CompoundFile.DifatSector);
                }
            }
            return start;
        }

        public void AddRange(System.Collections.Generic.IEnumerable<int> collection)
        {
            this.el.AddRange(collection);
        }

        public void RemoveRange(int index, int count)
        {
            this.el.RemoveRange(index, count);
        }

        public int[] GetValue()
        {
            return this.el.ToArray();
        }

        public void Add(int k)
        {
            this.el.Add(k);
        }

        public void CustomPropertiesFromBinaryStream(System.IO.BinaryReader br, int count)
        {
            for (int i = 0; i < count; i += 1)
            {
                this.el.Add(br.ReadInt32());
            }
        }

        public void AddToBinaryStreamFrom(System.IO.BinaryWriter bw, int pos, int count)
        {
            for (int i = 0; i < count; i++)
            {
                if (pos >= 0 && pos < this.el.Count)
                {
                    bw.Write(this.el[pos]);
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

        public PackageRelationshipsList myClone()
        {
            PackageRelationshipsList list = new PackageRelationshipsList();
            List<int> ret = new List<int>();

            foreach (int value in this.el)
            {
                ret.Add(value);
            }

            list.el = ret;
            return list;
        }


    }
}
