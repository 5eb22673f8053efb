using System;
using System.IO;

namespace FarPoint.Excel
{
    /// <summary> Describes an individual chart group entry in a combination chart.</summary>
    [CLSCompliant(false)]
    public class CrtLink : IBiff8Structure
    {
        /// <summary>
        /// Reads from binaryReader stream
        /// </summary>
        /// <param name="reader">binary reader</param>
        public void Read(BinaryReader reader)
        {
            reader.ReadBytes( this.Size );  
        }

        /// <summary>
        /// Writes to binaryWriter stream
        /// </summary>
        /// <param name="writer">binary writer</param>
        public void Write( BinaryWriter writer ) 
        {
            byte[] bits = new byte[this.Size];
            writer.Write( bits );
        }

        /// <summary> Getting the biff type</summary>
        public BiffRec Type
        {
            get { return BiffRec.CRTLINK; }
        }

        /// <summary> Getting the crt link size </summary>
        public int Size
        {
            get { return 10; }
        }

    } // end class CrtLink
} // end namespace FarPoint.Excel
