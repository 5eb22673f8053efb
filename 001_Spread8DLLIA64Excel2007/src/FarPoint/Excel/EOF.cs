/*
 * Models the end-of-file record. It carries type BiffRec.EOF but has no body, so Read and Write
 * move no bytes and Size reports zero.
 */
using System;
using System.IO;

namespace FarPoint.Excel
{
    [CLSCompliant(false)]
    public class EOF : IBiff8Structure
    {
        public void Read(System.IO.BinaryReader reader)
        {
        }

        public void Write(System.IO.BinaryWriter writer)
        {
        }

        #region IBiff8Structure Members

        public BiffRec Type
        {
            get { return BiffRec.EOF; }
        }

        public int Size
        {
            get { return 0; }
        }

        #endregion
    }
}
