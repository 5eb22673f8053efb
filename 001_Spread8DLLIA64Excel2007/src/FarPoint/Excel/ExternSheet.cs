/*
 * Keeps the XTI entries of an EXTERNSHEET record in an array that grows by one element per AddXti
 * call. It reads and writes that array as a 16-bit count followed by the entries.
 */
using System;
using System.IO;

namespace FarPoint.Excel
{
    /// <summary>
    /// EXTERNSHEET record body (MS-XLS 2.4.106): the XTI array that 3-D references index with ixti.
    /// </summary>
    public class ExternSheet : IBiff8Structure
    {
        public XTI[] rgXTI;

        /// <summary>
        /// Allocates a copy one element longer on each call, so adding n entries copies about n²/2
        /// elements; each new entry's index is its position in call order.
        /// </summary>
        public void AddXti(XTI xti)
        {
            XTI[] list = new XTI[this.rgXTI == null ? 1 : this.rgXTI.Length + 1];
            if (this.rgXTI != null)
                Array.Copy(this.rgXTI, list, this.rgXTI.Length);
            list[list.Length - 1] = xti;
            this.rgXTI = list;
        }

        public void Read(BinaryReader reader)
        {
            int count = reader.ReadUInt16();
            this.rgXTI = new XTI[count];
            for (int i = 0; i < count; i++)
            {
                this.rgXTI[i] = new XTI();
                this.rgXTI[i].Read(reader);
            }
        }

        public void Write(BinaryWriter writer)
        {
            // A null array writes a count of 0, and Size then gives 2 bytes.
            int count = this.rgXTI == null ? 0 : this.rgXTI.Length;
            writer.Write((ushort) count);
            for (int i = 0; i < count; i++)
                this.rgXTI[i].Write(writer);
        }

        public BiffRec Type
        {
            get { return BiffRec.EXTERNSHEET; }
        }

        public int Size
        {
            get { return 2 + 6 * (this.rgXTI == null ? 0 : this.rgXTI.Length); }
        }
    }
}
