/*
 * Holds the DATALABEXT record, whose only content is a FrtHeader. Each read method replaces the
 * header with a new FrtHeader and delegates to it. The stream Write emits the header only when it
 * is not null, and the byte-array Write throws NotSupportedException.
 */
using System;
using System.IO;
namespace FarPoint.Excel
{
    /// <summary>
    /// Implements the DATALABEXT BIFF record.
    /// </summary>
    [CLSCompliant(false)]
    public class DataLabExt : IBiff8StructureOptimizedSupport
    {
        FrtHeader mobjfrtHeader;

        public FrtHeader frtHeader
        {
            get { return mobjfrtHeader; }
            set { mobjfrtHeader = value; }
        }

        #region IBiff8Structure
        /// <summary>
        /// Reads the BIFF record.
        /// </summary>
        /// <param name="reader">The binary reader from which to read the record contents.</param>
        public void Read(BinaryReader reader)
        {
            mobjfrtHeader = new FrtHeader();
            mobjfrtHeader.Read(reader);
        }
        public void Write(BinaryWriter writer)
        {
            if (mobjfrtHeader != null)
            {
                mobjfrtHeader.Write(writer);
            }
        }

        public int Read(byte[] buffer, int offset)
        {
            mobjfrtHeader = new FrtHeader();
            // Returns whatever offset FrtHeader.Read reports, so the caller resumes parsing from
            // there.
            return mobjfrtHeader.Read(buffer, offset);
        }
        public int Write(byte[] buffer, int offset)
        {
            throw new System.NotSupportedException();
        }
        public BiffRec Type
        {
            get
            {
                return BiffRec.DATALABEXT;
            }
        }
        public int Size
        {
            get
            {
                // The record's size is exactly the header's size, so frtHeader must be set first,
                // for example by a prior Read.
                return mobjfrtHeader.Size;
            }
        }
        #endregion
    }
}
