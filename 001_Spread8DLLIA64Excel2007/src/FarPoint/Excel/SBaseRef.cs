/*
 * Wraps a single Ref8 reference as a BIFF8 structure and hands Read, Write and Size to that Ref8.
 */
using System;
using System.IO;
using System.Drawing;

namespace FarPoint.Excel
{
    [System.CLSCompliant(false)]
    public class SBaseRef : IBiff8Structure
    {
        private Ref8 msbaseref;//8 bytes

public Ref8 Ref
{
get { return msbaseref; }
set { msbaseref = value; }
}



        /// <summary>
        /// Allocates a new Ref8 on each call, which replaces any reference set through the Ref
        /// property.
        /// </summary>
        public void Read(System.IO.BinaryReader reader)
        {
            msbaseref = new Ref8();
            msbaseref.Read(reader);
        }

        public void Write(System.IO.BinaryWriter writer)
        {
            if (msbaseref!=null)
            msbaseref.Write(writer);
        }

        public BiffRec Type
        {
            get { return BiffRec.SBASEREF; }
        }

        public int Size
        {
            // Measured on a fresh Ref8, so the size is known even when no reference has been set.
            get { return new Ref8().Size; }
        }

    }
}
