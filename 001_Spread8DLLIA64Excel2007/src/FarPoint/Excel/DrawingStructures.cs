/*
 * Reads, edits and writes Office drawing property tables and colour records for the Excel BIFF8
 * format. OfficeArtRGFOPTE holds a sorted array of 6-byte OfficeArtFOPTE descriptors and one
 * shared byte array. That array holds the data of each complex descriptor, packed back to back in
 * the same order as the descriptors. Get, remove and set walk the descriptors in order and add up
 * the complex sizes to find where a property's bytes start, so descriptor order and byte order
 * must stay in step. The colour containers read a record header followed by 4-byte MSOCR entries.
 */
namespace FarPoint.Excel
{
   using System;
   using System.Collections.Generic;
   using System.Text;
   using System.IO;

   // 2.2.44 OfficeArtRGFOPTE
   [CLSCompliant(false)]
   public class OfficeArtRGFOPTE : IOfficeDrawingStructure, ICloneable, IBiff8StructureOptimizedSupport
   {
      /// <summary>
      /// A detached copy of one table entry: the id, the blip flag, the raw 32-bit value and, for
      /// complex entries, the data bytes.
      /// </summary>
      public class Property
      {
         private OfficeArtFOPTEOPID id;
         private bool blipId;
         private int value;
         private byte[] complexData;

         public byte[] ComplexData { get => this.complexData; }
         public OfficeArtFOPTEOPID Id { get => id; }
         public bool BlipId { get => blipId; }
         public int Value { get => value; }
         /// <summary>
         /// Decodes ComplexData as UTF-16LE and trims NUL characters from both ends; yields the
         /// empty string when there is no data or the id is zero.
         /// </summary>
         public string StringValue
         {
            get
            {
               if (ComplexData != null && (ushort)Id > 0)
               {
                  string strVal = string.Empty;
                  strVal = System.Text.Encoding.Unicode.GetString(ComplexData);
                  return strVal.Trim(new char[] { '\0' });
               }
               return string.Empty;
            }
         }

         public Property(OfficeArtFOPTEOPID id, bool blipId, int value)
         {
            this.id = id;
            this.blipId = blipId;
            this.value = value;
         }
         /// <summary>
         /// Stores the text as UTF-16LE plus a two-byte NUL terminator. For "ab" that is 4 bytes
         /// plus 2, so ComplexData is 6 bytes long. A null string leaves ComplexData null, and the
         /// entry is then treated as a simple one.
         /// </summary>
         public Property(OfficeArtFOPTEOPID id, bool blipId, int value, string stringValue)
         {
            this.id = id;
            this.blipId = blipId;
            this.value = value;
            if (stringValue != null)
            {
               byte[] valuearray = System.Text.Encoding.Unicode.GetBytes(stringValue);
               byte[] complexData = new byte[valuearray.Length + 2];

               Array.Copy(valuearray, 0, complexData, 0, valuearray.Length);
               complexData[valuearray.Length] = 0;
               complexData[valuearray.Length + 1] = 0;

               this.complexData = complexData;
            }
         }

         public Property(OfficeArtFOPTEOPID id, bool blipId, int value, byte[] complexData)
         {
            this.id = id;
            this.blipId = blipId;
            this.value = value;
            this.complexData = complexData;
         }

         public override string ToString()
         {
            StringBuilder sb = new StringBuilder();
            sb.Append("ID: ");
            sb.Append(string.Format("{0}=0x{1:X4}", id.ToString(), (ushort)id));
            sb.Append(", Value: ");
            sb.Append(value.ToString());
            sb.Append(", IsBlipId: ");
            sb.Append(BlipId.ToString());
            if (ComplexData != null)
            {
               sb.Append(", ComplexData: ");
               sb.Append(BitConverter.ToString(ComplexData));
            }
            return sb.ToString();
         }

         public override int GetHashCode()
         {
            return base.GetHashCode();
         }
      }

      /// <summary>
      /// Descriptors in file order; SetProperty keeps them in increasing opid order.
      /// </summary>
      public OfficeArtFOPTE[] rgfopte { get; set; }

      /// <summary>
      /// Concatenated data of all complex descriptors, in descriptor order; each entry's share is
      /// found by summing the sizes of the earlier complex entries.
      /// </summary>
      public byte[] complexData { get; set; }

      /// <summary>
      /// Entry count and total table byte size; both must be set before either Read method runs,
      /// because Read takes .Value of each.
      /// </summary>
      public uint? PropertyCount { get; set; }

      public uint? PropertyTableSize { get; set; }

      // 2.3.2.4 HasProperty
      public bool HasProperty(OfficeArtFOPTEOPID id)
      {
         // Checked here because GetProperty reads rgfopte.Length without a null check.
         if (this.rgfopte == null)
            return false;

         int actualOp;
         bool fBid;
         byte[] complexData;
         return this.GetProperty(id, out actualOp, out fBid, out complexData);
      }
      // 2.3.2.7 GetProperty
      public bool GetProperty(OfficeArtFOPTEOPID id, out int op, out bool fBid, out byte[] complex)
      {
         // Start of the current entry's bytes within complexData; it only grows past complex
         // entries that come before the match.
         int relativeOffset = 0;
         ushort idValue = (ushort)id;
         // Example: entries A (complex, op 10), B (simple), C (complex, op 4). Looking up C skips
         // A's 10 bytes, so C's 4 bytes are copied from offset 10. Only the first entry with a
         // matching opid is used.
         for (int i = 0, count = rgfopte.Length; i < count; i++)
         {
            OfficeArtFOPTE item = this.rgfopte[i];
            if (item.opid == idValue)
            {
               // property ID found
               op = item.op;
               fBid = item.fBid;
               if (item.fComplex)
               {
                  // opValue specifies the size in bytes of a complex property.
                  int size = GetComplexOpSize(idValue, op, relativeOffset, this.complexData);
                  // returns the complex property.
                  complex = new byte[size];
                  Array.Copy(this.complexData, relativeOffset, complex, 0, size);
               }
               else
               {
                  // not a complex property.
                  complex = null;
               }
               return true;
            }
            else if (item.fComplex)
            {
               int length = GetComplexOpSize(item.opid, item.op, relativeOffset, this.complexData);
               relativeOffset += length;
            }
         }
         // Not-found result: op is -1, no blip flag and no data.
         op = -1;
         fBid = false;
         complex = null;
         return false;
      }
      // Gets value of the property property with ID "id"
      public Property GetProperty(OfficeArtFOPTEOPID id)
      {
         // Returns null when the id is absent; otherwise the Value holds the raw op, which for a
         // complex entry is its declared byte size.
         if (!GetProperty(id, out int op, out bool isBlip, out byte[] complex))
         {
            return null;
         }
         return new Property(id, isBlip, op, complex);
      }

      // 2.3.2.9 RemoveProperty
      // Removes the opt property with the property ID.
      public bool RemoveProperty(OfficeArtFOPTEOPID id)
      {
         List<OfficeArtFOPTE> newOPT;
         int startOfOp = 0;
         int removeBytesCount = 0;
         int opToRemove;

         // Returns false when the id is absent, and leaves both arrays unchanged.
         if (!HasProperty(id))
         {
            // The member can not be removed because it does not exist.
            return false;
         }

         // remove the property descriptor
         opToRemove = -1;
         newOPT = new List<OfficeArtFOPTE>(rgfopte);
         List<byte> newcomplexData = new List<byte>(this.complexData);

         // Same offset walk as GetProperty, so the byte range removed is the one that GetProperty
         // would have returned for this id.
         int relativeOffset = 0;
         for (int i = 0; i < rgfopte.Length; i++)
         {
            OfficeArtFOPTE item = this.rgfopte[i];
            if (item.opid == (ushort)id)
            {
               opToRemove = i;
               if (item.fComplex == true)
               {
                  startOfOp = relativeOffset;
                  removeBytesCount = this.GetComplexOpSize(item.opid, item.op, relativeOffset, this.complexData);
               }
               break;
            }
            else if (rgfopte[i].fComplex)
            {
               relativeOffset += this.GetComplexOpSize(item.opid, item.op, relativeOffset, this.complexData);
            }

         }

         // The bytes are removed before the descriptor, while opToRemove still indexes the
         // unshifted copy. Only the first matching descriptor is removed.
         if (opToRemove != -1)
         {
            // remove the complex property data first
            if (newOPT[opToRemove].fComplex)
            {
               newcomplexData.RemoveRange(startOfOp, removeBytesCount);
            }
            // then the property descriptor
            newOPT.RemoveAt(opToRemove);
         }
         // Both arrays are replaced together so that the descriptor order and the byte layout stay
         // consistent.
         this.rgfopte = newOPT.ToArray();
         this.complexData = newcomplexData.ToArray();

         return true;
      }

      // 2.3.2.10 SetProperty
      public bool SetProperty(OfficeArtFOPTEOPID id, int op)
      {
         // Adds or replaces a simple property with the blip flag cleared.
         return SetProperty(id, op, false);
      }
      // 2.3.2.10 SetProperty
      public bool SetProperty(OfficeArtFOPTEOPID id, int op, bool fBid)
      {
         // Removing first keeps each opid unique and drops any complex bytes the old entry owned.
         if (HasProperty(id))
         {
            // the property is already set. therefore, remove it first.
            RemoveProperty(id);
         }

         List<OfficeArtFOPTE> items = new List<OfficeArtFOPTE>();
         if (rgfopte != null)
         {
            items.AddRange(rgfopte);
         }

         OfficeArtFOPTE newOPTEItem = new OfficeArtFOPTE();
         newOPTEItem.opid = (ushort)id;
         newOPTEItem.op = op;
         newOPTEItem.fBid = fBid;
         newOPTEItem.fComplex = false;
         // Note: all preserved options are required to be in increasing property ID order. 
         // Sorts inserted properties into the rgfopte array
         // so that the opid appears in which common fields can be found based on the assumption that each of the property IDs is sorted.
         bool inserted = false;
         // Inserts before the first larger opid. Example: opids 0x7F and 0x181 plus new 0x100 give
         // 0x7F, 0x100, 0x181. A new simple entry owns no bytes, so complexData is not touched.
         for (int i = 0; i < items.Count; i++)
         {
            if (items[i].opid > (ushort)id)
            {
               items.Insert(i, newOPTEItem);
               inserted = true;
               break;
            }
         }
         if (!inserted)
         {
            items.Add(newOPTEItem);
         }

         this.rgfopte = items.ToArray();
         return true;
      }

      // 2.3.2.10 SetProperty
      public bool SetProperty(OfficeArtFOPTEOPID id, byte[] complex)
      {
         if (HasProperty(id))
         {
            // the property is already set. therefore, remove it first.
            RemoveProperty(id);
         }

         List<OfficeArtFOPTE> items = new List<OfficeArtFOPTE>();
         if (rgfopte != null)
         {
            items.AddRange(rgfopte);
         }

         List<byte> newcomplexData = new List<byte>();
         if (complexData != null)
         {
            newcomplexData.AddRange(complexData);
         }

         OfficeArtFOPTE newOPTEItem = new OfficeArtFOPTE();
         newOPTEItem.opid = (ushort)id;
         // For a complex entry, op is the byte count of its data.
         newOPTEItem.op = complex.Length;
         newOPTEItem.fBid = false;
         newOPTEItem.fComplex = true;
         // Note: all preserved options are required to be in increasing property ID order. 
         // Sorts inserted properties into the rgfopte array
         // so that the opid appears in which common fields can be found based on the assumption that each of the property IDs is sorted.
         bool inserted = false;
         int startOfOp = 0;
         // startOfOp adds up the op values of the complex entries before the insertion point. That
         // sum is where the new bytes go, so they keep descriptor order. Example: earlier complex
         // entries with op 10 and 4 put the new data at byte 14.
         for (int i = 0; i < items.Count; i++)
         {
            if (items[i].opid > (ushort)id)
            {
               items.Insert(i, newOPTEItem);
               // The index is clamped into 0..Count so that an op larger than the stored bytes
               // cannot push the insert past the end of the list.
               newcomplexData.InsertRange(Math.Max(0, Math.Min(startOfOp, newcomplexData.Count)), complex);
               inserted = true;
               break;
            }
            else if (items[i].fComplex)
            {
               startOfOp += Math.Max(0, (int)items[i].op);
            }
         }
         // No larger opid was found, so both the descriptor and its bytes go at the end.
         if (!inserted)
         {
            items.Add(newOPTEItem);
            newcomplexData.AddRange(complex);
         }

         this.rgfopte = items.ToArray();
         this.complexData = newcomplexData.ToArray();

         return true;
      }

      /// <summary>
      /// Null text is stored as an empty string, which still gets the two-byte terminator. The
      /// value argument is not what gets stored: because ComplexData is set, SetProperty(Property)
      /// routes to the byte overload, which takes op from the array length. For UTF-16 that length
      /// is again text.Length*2+2.
      /// </summary>
      public bool SetProperty(OfficeArtFOPTEOPID id, string text)
      {
         if (text == null)
         {
            text = string.Empty;
         }
         return SetProperty(new Property(id, false, text.Length * 2 + 2, text));
      }

      /// <summary>
      /// A null property returns false. Otherwise, whether ComplexData is present decides if the
      /// property is stored as complex or simple.
      /// </summary>
      public bool SetProperty(Property property)
      {
         if (property != null)
         {
            if (property.ComplexData != null)
            {
               return SetProperty(property.Id, property.ComplexData);
            }
            else
            {
               return SetProperty(property.Id, property.Value, property.BlipId);
            }
         }
         return false;
      }

      /// <summary>
      /// Gives one Property per descriptor in table order. Because lookup is by id, repeated opids
      /// would each resolve to the first one.
      /// </summary>
      public Property[] GetProperties()
      {
         List<Property> p = new List<Property>();
         if (rgfopte != null && rgfopte.Length > 0)
         {
            for (int i = 0; i < rgfopte.Length; i++)
            {
               p.Add(GetProperty((OfficeArtFOPTEOPID)rgfopte[i].opid));
            }
         }
         return p.ToArray();
      }

      /// <summary>
      /// One property per line, each ending in CRLF.
      /// </summary>
      public override string ToString()
      {
         StringBuilder sb = new StringBuilder();
         Property[] properties = GetProperties();
         for (int i = 0; i < properties.Length; i++)
         {
            sb.Append(properties[i].ToString());
            sb.Append("\r\n");
         }
         return sb.ToString();
      }

      public override int GetHashCode()
      {
         return base.GetHashCode();
      }

      #region IOfficeDrawingStructure メンバ

      public OfficeArtRecordType OfficeDrawingType
      {
         get { return OfficeArtRecordType.Unknown; }
      }
      /// <summary>
      /// Needs PropertyCount and PropertyTableSize already set. On a seekable stream the entry
      /// count is capped at the remaining bytes divided by 6, so a corrupt count cannot allocate
      /// more descriptors than the stream could hold.
      /// </summary>
      public void Read(BinaryReader reader)
      {
         uint? count = this.PropertyCount;
         long entryCount = count.Value;
         Stream stream = reader.BaseStream;
         long remaining = (stream != null && stream.CanSeek) ? Math.Max(0L, stream.Length - stream.Position) : long.MaxValue;
         entryCount = Math.Min(entryCount, Math.Min(remaining / 6, (long)int.MaxValue));
         this.rgfopte = new OfficeArtFOPTE[(int)entryCount];
         uint sizePropertyIdentifiers = 0;
         for (int i = 0; i < this.rgfopte.Length; i++)
         {
            this.rgfopte[i] = new OfficeArtFOPTE();
            this.rgfopte[i].Read(reader);
            sizePropertyIdentifiers += (uint)this.rgfopte[i].Size;
         }
         // The complex bytes are what is left of the table after the descriptors. Example: table
         // size 30 with 3 descriptors of 6 bytes leaves 12 bytes. The length is clamped to the
         // stream's remaining bytes and kept non-negative.
         long length = (long)this.PropertyTableSize.Value - sizePropertyIdentifiers;
         if (stream != null && stream.CanSeek)
         {
            length = Math.Min(length, stream.Length - stream.Position);
         }
         length = Math.Max(0L, Math.Min(length, (long)int.MaxValue));
         this.complexData = reader.ReadBytes((int)length);
      }
      /// <summary>
      /// Buffer form of Read: the counts are clamped against the bytes left in the buffer, and it
      /// returns the offset just past the complex data.
      /// </summary>
      public int Read(byte[] buffer, int offset)
      {
         uint? count = this.PropertyCount;
         long entryCount = Math.Min((long)count.Value, Math.Max(0L, (long)buffer.Length - offset) / 6);
         this.rgfopte = new OfficeArtFOPTE[(int)entryCount];
         uint sizePropertyIdentifiers = 0;
         for (int i = 0, c = this.rgfopte.Length; i < c; i++)
         {
            this.rgfopte[i] = new OfficeArtFOPTE();
            offset = this.rgfopte[i].Read(buffer, offset);
            sizePropertyIdentifiers += (uint)this.rgfopte[i].Size;
         }
         long tableLength = (long)this.PropertyTableSize.Value - sizePropertyIdentifiers;
         // A table size smaller than the descriptor total gives a length of 0 instead of a
         // negative allocation.
         int length = (int)Math.Max(0L, Math.Min(tableLength, (long)buffer.Length - offset));
         this.complexData = new byte[length];
         Array.Copy(buffer, offset, this.complexData, 0, length);
         offset += length;
         return offset;
      }
      public int Write(byte[] buffer, int offset)
      {
         throw new NotSupportedException();
      }
      /// <summary>
      /// Writes only the descriptors followed by the complex bytes; it writes no header and does
      /// not update PropertyCount or PropertyTableSize.
      /// </summary>
      public void Write(BinaryWriter writer)
      {
         for (int i = 0; i < this.rgfopte.Length; i++)
         {
            this.rgfopte[i].Write(writer);
         }
         if (this.complexData != null)
            writer.Write(this.complexData);
      }
      public BiffRec Type
      {
         get { return BiffRec.NOTAVAILABLE; }
      }
      /// <summary>
      /// Six bytes per descriptor plus the complex byte count; for 3 descriptors and 12 bytes that
      /// is 30, matching what Write emits.
      /// </summary>
      public int Size
      {
         get
         {
            int size = 0;
            for (int i = 0; i < this.rgfopte.Length; i++)
            {
               size += this.rgfopte[i].Size;
            }
            if (complexData != null)
               size += complexData.Length;
            return size;
         }
      }

      /// <summary>
      /// Returns the byte span of a complex entry starting at startOfOp, limited to what the array
      /// holds from there. For opcode 0x0145, when bytes 4 and 5 of the data are 0xF0 and 0xFF, six
      /// bytes are added to the declared size. Example: array length 20, start 16, opsize 10 gives
      /// available 4, so the result is 4.
      /// </summary>
      int GetComplexOpSize(ushort opcode, int opsize, int startOfOp, byte[] complexData)
      {
         long available = (complexData == null || startOfOp < 0 || startOfOp > complexData.Length)
            ? 0 : complexData.Length - startOfOp;
         long size = opsize;
         if (opcode == 0x0145)
         {
            // available > 5 makes sure that indices startOfOp+4 and startOfOp+5 exist before they
            // are read.
            if (available > 5 && complexData[startOfOp + 4] == 0xF0 && complexData[startOfOp + 5] == 0xFF)
            { size = (long)opsize + 6; }
         }
         return (int)Math.Max(0L, Math.Min(size, available));
      }
      #endregion

      #region ICloneable メンバ

      /// <summary>
      /// Deep copy: the byte array and every descriptor are duplicated, so editing the clone leaves
      /// this table untouched.
      /// </summary>
      public object Clone()
      {
         OfficeArtRGFOPTE trgt = new OfficeArtRGFOPTE();
         trgt.complexData =
             (this.complexData == null) ? null : (byte[])this.complexData.Clone();
         trgt.PropertyCount = this.PropertyCount;
         trgt.PropertyTableSize = this.PropertyTableSize;
         if (this.rgfopte != null)
         {
            trgt.rgfopte = new OfficeArtFOPTE[this.rgfopte.Length];
            for (int i = 0; i < this.rgfopte.Length; i++)
            {
               trgt.rgfopte[i] = (OfficeArtFOPTE)this.rgfopte[i].Clone();
            }
         }
         else
         {
            trgt.rgfopte = null;
         }
         return trgt;
      }

      #endregion
   }

   // 2.2.45 OfficeArtFOPTE
   [CLSCompliant(false)]
   public class OfficeArtFOPTE : IOfficeDrawingStructure, ICloneable
   {
      private ushort opidvalue;
      public ushort opid { get => opidvalue; set => opidvalue = value; }

      private bool fBidvalue;
      public bool fBid { get => fBidvalue; set => fBidvalue = value; }

      private bool fComplexvalue;
      public bool fComplex { get => fComplexvalue; set => fComplexvalue = value; }

      private int opvalue;
      public int op { get => opvalue; set => opvalue = value; }

      public OfficeArtRecordType OfficeDrawingType
      {
         get { return OfficeArtRecordType.Unknown; }
      }
      /// <summary>
      /// Reads a little-endian 16-bit word (bits 0-13 opid, bit 14 fBid, bit 15 fComplex) and then
      /// the signed 32-bit op.
      /// </summary>
      public void Read(BinaryReader reader)
      {
         short tmp = reader.ReadInt16();

         this.opid = (ushort)(tmp & 0X3FFF); // opid is bit 0-13 of tmp (tmp  & 0B0011 1111 1111 1111)
         this.fBid = (tmp & 0X4000) == 0X4000; // fBid is bit 14 of tmp   (tmp  & 0B0100 0000 0000 0000)
         this.fComplex = (tmp & 0X8000) == 0X8000; // fComplex is bit 15 of tmp (tmp  & 0B1000 0000 0000 0000)

         this.op = reader.ReadInt32();
      }

      internal int Read(byte[] buffer, int offset) // internal for performance reasons.
      {
         // Builds the same word by hand from two bytes, low byte first.
         short tmp = (short)(buffer[offset++] | (buffer[offset++] << 8));

         this.opid = (ushort)(tmp & 0X3FFF); // opid is bit 0-13 of tmp (tmp  & 0B0011 1111 1111 1111)
         this.fBid = (tmp & 0X4000) == 0X4000; // fBid is bit 14 of tmp   (tmp  & 0B0100 0000 0000 0000)
         this.fComplex = (tmp & 0X8000) == 0X8000; // fComplex is bit 15 of tmp (tmp  & 0B1000 0000 0000 0000)

         // Little-endian assembly of the 32-bit op from four bytes; advances offset by 6 in total.
         this.op = buffer[offset++] | (buffer[offset++] << 8) | (buffer[offset++] << 16) | (buffer[offset++] << 24);

         return offset;
      }
      public void Write(BinaryWriter writer)
      {
         // The opid is OR-ed in unmasked, so it must fit in 14 bits or it would set the flag bits.
         // Values produced by Read always fit.
         ushort tmp = this.opid;
         if (this.fBid)
         {
            tmp |= 0x4000;
         }
         if (this.fComplex)
         {
            tmp |= 0x8000;
         }
         writer.Write(tmp);
         writer.Write(this.op);
      }
      public BiffRec Type
      {
         get { return BiffRec.NOTAVAILABLE; }
      }
      public int Size
      {
         get { return 6; }
      }

      #region ICloneable メンバ

      /// <summary>
      /// Every field is a value type, so a memberwise copy is fully independent.
      /// </summary>
      public object Clone()
      {
         return this.MemberwiseClone();
      }

      #endregion
   }

   // 2.2.41 OfficeArtColorMRUContainer
   [CLSCompliant(false)]
   public class OfficeArtColorMRUContainer : IOfficeDrawingStructure, IBiff8StructureOptimizedSupport
   {
      public OfficeArtRecordHeader rh { get; set; }

      /// <summary>
      /// Colour entries; their count comes from the header's recInstance, not from recLen.
      /// </summary>
      public MSOCR[] rgmsocr { get; set; }

      #region IOfficeDrawingStructure メンバ

      public OfficeArtRecordType OfficeDrawingType
      {
         get { return OfficeArtRecordType.ColorMru; }
      }
      public void Read(BinaryReader reader)
      {
         this.rh = new OfficeArtRecordHeader();
         this.rh.Read(reader);
         // Allocates one 4-byte MSOCR per recInstance; recLen is not checked against that count.
         this.rgmsocr = new MSOCR[(int)this.rh.recInstance];
         for (int i = 0; i < this.rgmsocr.Length; i++)
         {
            this.rgmsocr[i] = new MSOCR();
            this.rgmsocr[i].Read(reader);
         }
      }
      public int Read(byte[] buffer, int offset)
      {
         this.rh = new OfficeArtRecordHeader();
         offset = this.rh.Read(buffer, offset);
         this.rgmsocr = new MSOCR[(int)this.rh.recInstance];
         for (int i = 0, c = this.rgmsocr.Length; i < c; i++)
         {
            MSOCR sr = new MSOCR();
            offset = sr.Read(buffer, offset);
            this.rgmsocr[i] = sr;
         }
         return offset;
      }
      public int Write(byte[] buffer, int offset)
      {
         throw new NotSupportedException();
      }
      /// <summary>
      /// Before writing, recInstance is set to the array length and recLen to the payload after the
      /// 8-byte header. Example: 3 colours give Size 20 and recLen 12.
      /// </summary>
      public void Write(BinaryWriter writer)
      {
         this.rh.recInstance = (ushort)this.rgmsocr.Length;
         this.rh.recLen = (uint)(this.Size - 8);
         this.rh.Write(writer);
         for (int i = 0; i < this.rgmsocr.Length; i++)
         {
            this.rgmsocr[i].Write(writer);
         }
      }
      public BiffRec Type
      {
         get { return BiffRec.NOTAVAILABLE; }
      }
      public int Size
      {
         // An 8-byte header plus 4 bytes per colour.
         get { return 8 + 4 * this.rgmsocr.Length; }
      }
      #endregion
   }

   // 2.2.42 MSOCR
   [CLSCompliant(false)]
   public class MSOCR : IOfficeDrawingStructure, IBiff8StructureOptimizedSupport
   {
      public byte red { get; set; }

      public byte green { get; set; }

      public byte blue { get; set; }

      public bool fSchemeIndex { get; set; }

      public byte unused2 { get; set; }

      public OfficeArtRecordType OfficeDrawingType
      {
         get { return OfficeArtRecordType.Unknown; }
      }
      /// <summary>
      /// The fourth byte keeps only bit 3 as fSchemeIndex and bits 4-7 as unused2. Bits 0-2 are
      /// dropped, and Write emits them as zero.
      /// </summary>
      public void Read(BinaryReader reader)
      {
         this.red = reader.ReadByte();
         this.green = reader.ReadByte();
         this.blue = reader.ReadByte();
         byte c = reader.ReadByte();
         this.fSchemeIndex = (c & 0x8) == 0x8;
         this.unused2 = (byte)((c >> 4) & 0xF);
      }
      public int Read(byte[] buffer, int offset)
      {
         this.red = buffer[offset++];
         this.green = buffer[offset++];
         this.blue = buffer[offset++];
         byte c = buffer[offset++];
         this.fSchemeIndex = (c & 0x8) == 0x8;
         this.unused2 = (byte)((c >> 4) & 0xF);
         return offset;
      }
      public int Write(byte[] buffer, int offset)
      {
         throw new NotSupportedException();
      }
      public void Write(BinaryWriter writer)
      {
         writer.Write(this.red);
         writer.Write(this.green);
         writer.Write(this.blue);
         byte c = (byte)((this.fSchemeIndex ? 0x8 : 0x0));
         // Shifting into the top nibble and casting to byte drops any bits of unused2 above the
         // low four.
         c |= (byte)(this.unused2 << 4);
         writer.Write(c);
      }
      public BiffRec Type
      {
         get { return BiffRec.NOTAVAILABLE; }
      }
      public int Size
      {
         get { return 4; }
      }
   }
   // 2.2.43 OfficeArtSplitMenuColorContainer
   [CLSCompliant(false)]
   public class OfficeArtSplitMenuColorContainer : IOfficeDrawingStructure, IBiff8StructureOptimizedSupport
   {
      public OfficeArtRecordHeader rh { get; set; }

      /// <summary>
      /// Always four colours; the count is fixed, not taken from the header.
      /// </summary>
      public MSOCR[] smca { get; set; }

      public OfficeArtRecordType OfficeDrawingType
      {
         get { return OfficeArtRecordType.SplitMenuColor; }
      }
      public void Read(BinaryReader reader)
      {
         this.rh = new OfficeArtRecordHeader();
         this.rh.Read(reader);
         // Reads exactly four entries whatever the header holds.
         this.smca = new MSOCR[4];
         for (int i = 0; i < this.smca.Length; i++)
         {
            this.smca[i] = new MSOCR();
            this.smca[i].Read(reader);
         }
      }

      public int Read(byte[] buffer, int offset)
      {
         rh = new OfficeArtRecordHeader();

         offset = rh.Read(buffer, offset);

         smca = new MSOCR[4];
         for (int i = 0, loopTo = 4 - 1; i <= loopTo; i++)
         {
            smca[i] = new MSOCR();
            offset = smca[i].Read(buffer, offset);
         }

         return offset;
      }

      public int Write(byte[] buffer, int offset)
      {
         throw new NotSupportedException();
      }

      /// <summary>
      /// The record type and a 16-byte payload (four 4-byte colours) are set on the header before
      /// it is written.
      /// </summary>
      public void Write(BinaryWriter writer)
      {
         this.rh.recType = this.OfficeDrawingType;
         this.rh.recLen = 4 * 4;
         this.rh.Write(writer);
         for (int i = 0; i < this.smca.Length; i++)
         {
            this.smca[i].Write(writer);
         }
      }
      public BiffRec Type
      {
         get { return BiffRec.NOTAVAILABLE; }
      }
      public int Size
      {
         // An 8-byte header plus four 4-byte colours, 24 bytes in all.
         get { return 8 + 4 * 4; }
      }
   }
}
