namespace FarPoint.Excel {

	/// <summary>
	/// POINT
	/// 
	/// A pair of 32-bit coordinates used by the metafile header.
	/// </summary>
	/// 
	[System.CLSCompliant(false)]
	public class POINT : IOfficeDrawingStructure, IBiff8StructureOptimizedSupport {
		private int x_ = 0;
		private int y_ = 0;
		public int x {
			get {

				return this.x_;

			}
			set {

				this.x_ = value;

			}
		}
		public int y {
			get {

				return this.y_;

			}
			set {

				this.y_ = value;

			}
		}
		public POINT() {

		}
		public POINT(System.Drawing.Size renderSize)
		{
			this.x = renderSize.Width;
			this.y = renderSize.Height;;
		}
		public OfficeArtRecordType OfficeDrawingType {
			get {
				return OfficeArtRecordType.Unknown;
			}
		}
		public void Read(System.IO.BinaryReader reader) {

			x = reader.ReadInt32();
			y = reader.ReadInt32();
		}
		public int Read(byte[] buffer, int offset)
		{
			this.x = buffer[offset++] | buffer[offset++] << 8 | buffer[offset++] << 16 | buffer[offset++] << 24;
			this.y = buffer[offset++] | buffer[offset++] << 8 | buffer[offset++] << 16 | buffer[offset++] << 24;

			return offset;
		}
		public int Write(byte[] buffer, int offset)
		{
			throw new System.NotSupportedException();
		}
		public void Write(System.IO.BinaryWriter writer) {

			writer.Write(x);
			writer.Write(y);

		}

		/// <summary>
		/// Returns the type of this record as an enum available as a
		/// member of this Record.
		/// </summary>
		///
		/// <returns>Record type enum</returns>
		public BiffRec Type {
			get {
				return BiffRec.NOTAVAILABLE;
			}
		}

		/// <summary>
		/// Returns the size 
		/// </summary>
		public int Size {
			get {

				return 8;
			}
		}
	} // end of POINT class

	/// <summary>
	/// OfficeArtMetaFileHeader
	/// </summary>
	/// 
	[System.CLSCompliant(false)]
	public class OfficeArtMetaFileHeader : IOfficeDrawingStructure, IBiff8StructureOptimizedSupport {
		private uint cbSize_ = 0;  // 32 bits for U32
		private RECT rcBounds_ = null;  // RECT struct
		private POINT ptSize_ = null;  // POINT struct
		private uint cbSave_ = 0; // 32 bits for U32
		private byte compression_ = 0; // byte = U8
		private byte filter_ = 0;   // byte = U8
		public uint cbSize {
			get {

				return this.cbSize_;

			}
			set {

				this.cbSize_ = value;

			}
		}
		public RECT rcBounds {
			get {

				return this.rcBounds_;

			}
			set {

				this.rcBounds_ = value;

			}
		}
		public POINT ptSize {
			get {

				return this.ptSize_;

			}
			set {

				this.ptSize_ = value;

			}
		}
		public uint cbSave {
			get {

				return this.cbSave_;

			}
			set {

				this.cbSave_ = value;

			}
		}
		public byte compression {
			get {

				return this.compression_;

			}
			set {

				this.compression_ = value;

			}
		}
		public byte filter {
			get {

				return this.filter_;

			}
			set {

				this.filter_ = value;

			}
		}
		public OfficeArtRecordType OfficeDrawingType {
			get {
				return OfficeArtRecordType.Unknown;
			}
		}
		public void Read(System.IO.BinaryReader reader) {

			cbSize = reader.ReadUInt32();
			rcBounds = new RECT();
			rcBounds.Read(reader);
			ptSize = new POINT();
			ptSize.Read(reader);
			cbSave = reader.ReadUInt32();
			compression = reader.ReadByte();
			filter = reader.ReadByte();
		}
		public int Read(byte[] buffer, int offset)
		{
			this.cbSize = (uint)(buffer[offset++] | buffer[offset++] << 8 | buffer[offset++] << 16) | (uint)(buffer[offset++] << 24);
			this.rcBounds = new RECT();
			offset = this.rcBounds.Read(buffer, offset);
			this.ptSize = new POINT();
			offset = this.ptSize.Read(buffer, offset);
			this.cbSave = (uint)(buffer[offset++] | buffer[offset++] << 8 | buffer[offset++] << 16) | (uint)(buffer[offset++] << 24);
			this.compression = buffer[offset++];
			this.filter = buffer[offset++];

			return offset;
		}
		public int Write(byte[] buffer, int offset)
		{
			throw new System.NotSupportedException();
		}
		public void Write(System.IO.BinaryWriter writer) {

			writer.Write(cbSize);
			rcBounds.Write(writer);
			ptSize.Write(writer);
			writer.Write(cbSave);
			writer.Write(compression);
			writer.Write(filter);

		}

		/// <summary>
		/// Returns the type of this record as an enum available as a
		/// member of this Record.
		/// </summary>
		///
		/// <returns>Record type enum</returns>
		public BiffRec Type {
			get {
				return BiffRec.NOTAVAILABLE;
			}
		}

		/// <summary>
		/// Returns the size 
		/// </summary>
		public int Size {
			get {
				return 34;
			}
		}
	} // end of OfficeArtMetaFileHeader class

	/// <summary>
	/// OfficeArtBlipEMF - an enhanced metafile picture
	/// </summary>
	/// 
	[System.CLSCompliant(false)]
	public class OfficeArtBlipEMF : IOfficeDrawingStructure, IBiff8StructureOptimizedSupport {

		// standard office drawing structure
		private OfficeArtRecordHeader rh_ = null;

		// MD4 digest of buffer for enhanced metafiles when fCompression was 0x0
		// when fCompression is 0x1, rgbUid1 is the MD4 of uncompressedBuffer; rgbUid2 is the
		// MD4 of compressedBuffer.
		private byte[] rgbUid1_ = null; // rgbUid1 is either 16 or 32 bytes
		private byte[] rgbUid2_ = null; // if rgbUid1 is 16 bytes, rgbUid2 is not provided

		// metafile header
		private OfficeArtMetaFileHeader metafileHeader_ = null;
		// metafile data containing the image
		private byte[] BLIPFileData_ = null;
		public OfficeArtRecordHeader rh
		{
			get
			{
				return this.rh_;
			}
			set
			{
				this.rh_ = value;
			}
		}
		public byte[] rgbUid1
		{
			get
			{
				return this.rgbUid1_;
			}
			set
			{
				this.rgbUid1_ = value;
			}
		}
		public byte[] rgbUid2
		{
			get
			{
				return this.rgbUid2_;
			}
			set
			{
				this.rgbUid2_ = value;
			}
		}
		public OfficeArtMetaFileHeader metafileHeader
		{
			get
			{
				return this.metafileHeader_;
			}
			set
			{
				this.metafileHeader_ = value;
			}
		}
		public byte[] BLIPFileData
		{
			get
			{
				return this.BLIPFileData_;
			}
			set
			{
				this.BLIPFileData_ = value;
			}
		}
		public OfficeArtRecordType OfficeDrawingType {
			get {
				return OfficeArtRecordType.BlipEMF;
			}
		}
		public void Read(System.IO.BinaryReader reader) {

			rh = new OfficeArtRecordHeader();
			rh.Read(reader);  // handles its own readin
			uint BLIPFileDataLength = 0;
			if (rh.recInstance == (uint)0x3D5) {
				rgbUid1 = reader.ReadBytes(16);
				rgbUid2 = reader.ReadBytes(16);
				BLIPFileDataLength = rh.recLen - 66;
			}
			else if (rh.recInstance == (uint)0x3D4) {
				rgbUid1 = reader.ReadBytes(16);
				BLIPFileDataLength = rh.recLen - 50;
			}
			else {
				// unknown instance
				throw new System.Exception();
			}
			metafileHeader = new OfficeArtMetaFileHeader();
			metafileHeader.Read(reader);

			if (BLIPFileDataLength > int.MaxValue || (reader.BaseStream.CanSeek && BLIPFileDataLength > reader.BaseStream.Length - reader.BaseStream.Position))
				throw new System.Exception();
			BLIPFileData = reader.ReadBytes((int)BLIPFileDataLength);
		}
		int IBiff8StructureOptimizedSupport.Read(byte[] buffer, int offset)
		{

			this.rh = new OfficeArtRecordHeader();
			offset = this.rh.Read(buffer, offset);  // handles its own readin
			uint BLIPFileDataLength = 0;
			if (this.rh.recInstance == (uint)0x3D5)
			{
				this.rgbUid1 = new byte[16];
				System.Array.Copy(buffer, offset, this.rgbUid1, 0, 16);

				offset += 16;
				this.rgbUid2 = new byte[16];
				System.Array.Copy(buffer, offset, this.rgbUid2, 0, 16);

				offset += 16;
				BLIPFileDataLength = this.rh.recLen - 66;
			}
			else if (this.rh.recInstance == (uint)0x3D4)
			{
				this.rgbUid1 = new byte[16];
				System.Array.Copy(buffer, offset, this.rgbUid1, 0, 16);

				offset += 16;
				BLIPFileDataLength = this.rh.recLen - 50;
			}
			else
			{
				// unknown instance
				throw new System.Exception();
			}
			this.metafileHeader = new OfficeArtMetaFileHeader();
			offset = this.metafileHeader.Read(buffer, offset);
			if (BLIPFileDataLength > (uint)(buffer.Length - offset))
				throw new System.Exception();
			int numToRead = (int)BLIPFileDataLength;
			this.BLIPFileData = new byte[numToRead];
			System.Array.Copy(buffer, offset, this.BLIPFileData, 0, numToRead);

			offset += numToRead;

			return offset;
		}
		int IBiff8StructureOptimizedSupport.Write(byte[] buffer, int offset)
		{
			throw new System.NotSupportedException();
		}
		public void Write(System.IO.BinaryWriter writer) {
			rh.recType = this.OfficeDrawingType;
			rh.recLen = (uint)this.Size - 8;
			rh.Write(writer);

			writer.Write(rgbUid1);
			if (rgbUid2 != null)
				writer.Write(rgbUid2);
			metafileHeader.Write(writer);

			writer.Write(BLIPFileData);

		}

		/// <summary>
		/// Returns the type of this record as an enum available as a
		/// member of this Record.
		/// </summary>
		///
		/// <returns>Record type enum</returns>
		public BiffRec Type {
			get {
				return BiffRec.NOTAVAILABLE;
			}
		}

		/// <summary>
		/// Returns the size 
		/// </summary>
		public int Size {
			get {
				if (rgbUid2 == null) {
					return (int)58 + BLIPFileData.Length;
				}
				else {
					return (int)74 + BLIPFileData.Length;
				}
			}
		}
	} // end of OfficeArtBlipEMF class

	/// <summary>
	/// OfficeArtBlipWMF - a Windows metafile picture
	/// </summary>
	/// 
	[System.CLSCompliant(false)]
	public class OfficeArtBlipWMF : IOfficeDrawingStructure, IBiff8StructureOptimizedSupport {

		// standard office drawing structure
		private OfficeArtRecordHeader rh_ = null;

		// MD4 digest of buffer for metafiles when fCompression was 0x0
		// when fCompression is 0x1, rgbUid1 is the MD4 of uncompressedBuffer; rgbUid2 is the
		// MD4 of compressedBuffer.
		private byte[] rgbUid1_ = null; // rgbUid1 is either 16 or 32 bytes
		private byte[] rgbUid2_ = null; // if rgbUid1 is 16 bytes, rgbUid2 is not provided

		// metafile header
		private OfficeArtMetaFileHeader metafileHeader_ = null;
		// metafile data containing the image
		private byte[] BLIPFileData_ = null;
		public OfficeArtRecordHeader rh
		{
			get
			{
				return this.rh_;
			}
			set
			{
				this.rh_ = value;
			}
		}
		public byte[] rgbUid1
		{
			get
			{
				return this.rgbUid1_;
			}
			set
			{
				this.rgbUid1_ = value;
			}
		}
		public byte[] rgbUid2
		{
			get
			{
				return this.rgbUid2_;
			}
			set
			{
				this.rgbUid2_ = value;
			}
		}
		public OfficeArtMetaFileHeader metafileHeader
		{
			get
			{
				return this.metafileHeader_;
			}
			set
			{
				this.metafileHeader_ = value;
			}
		}
		public byte[] BLIPFileData
		{
			get
			{
				return this.BLIPFileData_;
			}
			set
			{
				this.BLIPFileData_ = value;
			}
		}
		public OfficeArtRecordType OfficeDrawingType {
			get {
				return OfficeArtRecordType.BlipWMF;
			}
		}
		public void Read(System.IO.BinaryReader reader) {

			rh = new OfficeArtRecordHeader();
			rh.Read(reader);  // handles its own readin
			uint BLIPFileDataLength = 0;
			if (rh.recInstance == (uint)0x217) {
				rgbUid1 = reader.ReadBytes(16);
				rgbUid2 = reader.ReadBytes(16);
				BLIPFileDataLength = rh.recLen - 66;
			}
			else if (rh.recInstance == (uint)0x216) {
				rgbUid1 = reader.ReadBytes(16);
				BLIPFileDataLength = rh.recLen - 50;
			}
			else {
				// unknown instance
				throw new System.Exception();
			}
			metafileHeader = new OfficeArtMetaFileHeader();
			metafileHeader.Read(reader);

			if (BLIPFileDataLength > int.MaxValue || (reader.BaseStream.CanSeek && BLIPFileDataLength > reader.BaseStream.Length - reader.BaseStream.Position))
				throw new System.Exception();
			BLIPFileData = reader.ReadBytes((int)BLIPFileDataLength);
		}
		int IBiff8StructureOptimizedSupport.Read(byte[] buffer, int offset)
		{

			this.rh = new OfficeArtRecordHeader();
			offset = this.rh.Read(buffer, offset);  // handles its own readin
			uint BLIPFileDataLength = 0;
			if (this.rh.recInstance == (uint)0x217)
			{
				this.rgbUid1 = new byte[16];
				System.Array.Copy(buffer, offset, this.rgbUid1, 0, 16);

				offset += 16;
				this.rgbUid2 = new byte[16];
				System.Array.Copy(buffer, offset, this.rgbUid2, 0, 16);

				offset += 16;
				BLIPFileDataLength = this.rh.recLen - 66;
			}
			else if (this.rh.recInstance == (uint)0x216)
			{
				this.rgbUid1 = new byte[16];
				System.Array.Copy(buffer, offset, this.rgbUid1, 0, 16);

				offset += 16;
				BLIPFileDataLength = this.rh.recLen - 50;
			}
			else
			{
				// unknown instance
				throw new System.Exception();
			}
			this.metafileHeader = new OfficeArtMetaFileHeader();
			offset = this.metafileHeader.Read(buffer, offset);
			if (BLIPFileDataLength > (uint)(buffer.Length - offset))
				throw new System.Exception();
			int numToRead = (int)BLIPFileDataLength;
			this.BLIPFileData = new byte[numToRead];
			System.Array.Copy(buffer, offset, this.BLIPFileData, 0, numToRead);

			offset += numToRead;

			return offset;
		}
		int IBiff8StructureOptimizedSupport.Write(byte[] buffer, int offset)
		{
			throw new System.NotSupportedException();
		}
		public void Write(System.IO.BinaryWriter writer) {
			rh.recType = this.OfficeDrawingType;
			rh.recLen = (uint)this.Size - 8;
			rh.Write(writer);

			writer.Write(rgbUid1);
			if (rgbUid2 != null)
				writer.Write(rgbUid2);
			metafileHeader.Write(writer);

			writer.Write(BLIPFileData);

		}

		/// <summary>
		/// Returns the type of this record as an enum available as a
		/// member of this Record.
		/// </summary>
		///
		/// <returns>Record type enum</returns>
		public BiffRec Type {
			get {
				return BiffRec.NOTAVAILABLE;
			}
		}

		/// <summary>
		/// Returns the size 
		/// </summary>
		public int Size {
			get {
				if (rgbUid2 == null) {
					return (int)58 + BLIPFileData.Length;
				}
				else {
					return (int)74 + BLIPFileData.Length;
				}
			}
		}
	} // end of OfficeArtBlipWMF class

	/// <summary>
	/// OfficeArtBlipPICT - a Macintosh PICT picture
	/// </summary>
	/// 
	[System.CLSCompliant(false)]
	public class OfficeArtBlipPICT : IOfficeDrawingStructure, IBiff8StructureOptimizedSupport {

		// standard office drawing structure
		private OfficeArtRecordHeader rh_ = null;
		// MD4 digest of buffer for metafiles when fCompression was 0x0
		// when fCompression is 0x1, rgbUid1 is the MD4 of uncompressedBuffer; rgbUid2 is the
		// MD4 of compressedBuffer.
		private byte[] rgbUid1_ = null; // rgbUid is either 16 or 32 bytes
		private byte[] rgbUid2_ = null; // if rgbUid1 is 16 bytes, rgbUid2 is not provided

		// metafile header
		private OfficeArtMetaFileHeader metafileHeader_ = null;

		// Compressed image data from a PICT file when fCompression is 0x0; otherwise it is raw image data
		private byte[] BLIPFileData_ = null;
		public OfficeArtRecordHeader rh
		{
			get
			{
				return this.rh_;
			}
			set
			{
				this.rh_ = value;
			}
		}
		public byte[] rgbUid1
		{
			get
			{
				return this.rgbUid1_;
			}
			set
			{
				this.rgbUid1_ = value;
			}
		}
		public byte[] rgbUid2
		{
			get
			{
				return this.rgbUid2_;
			}
			set
			{
				this.rgbUid2_ = value;
			}
		}
		public OfficeArtMetaFileHeader metafileHeader
		{
			get
			{
				return this.metafileHeader_;
			}
			set
			{
				this.metafileHeader_ = value;
			}
		}
		public byte[] BLIPFileData
		{
			get
			{
				return this.BLIPFileData_;
			}
			set
			{
				this.BLIPFileData_ = value;
			}
		}
		public OfficeArtRecordType OfficeDrawingType {
			get {
				return OfficeArtRecordType.BlipPICT;
			}
		}
		public void Read(System.IO.BinaryReader reader) {

			rh = new OfficeArtRecordHeader();
			rh.Read(reader);  // handles its own readin
			uint BLIPFileDataLength = 0;
			if (rh.recInstance == (uint)0x543) {
				rgbUid1 = reader.ReadBytes(16);
				rgbUid2 = reader.ReadBytes(16);
				BLIPFileDataLength = rh.recLen - 66;
			}
			else if (rh.recInstance == (uint)0x542) {
				rgbUid1 = reader.ReadBytes(16);
				BLIPFileDataLength = rh.recLen - 50;
			}
			else {
				// unknown instance
				throw new System.Exception();
			}
			metafileHeader = new OfficeArtMetaFileHeader();
			metafileHeader.Read(reader);

			if (BLIPFileDataLength > int.MaxValue || (reader.BaseStream.CanSeek && BLIPFileDataLength > reader.BaseStream.Length - reader.BaseStream.Position))
				throw new System.Exception();
			BLIPFileData = reader.ReadBytes((int)BLIPFileDataLength);
		}
		int IBiff8StructureOptimizedSupport.Read(byte[] buffer, int offset)
		{

			this.rh = new OfficeArtRecordHeader();
			offset = this.rh.Read(buffer, offset);  // handles its own readin
			uint BLIPFileDataLength = 0;
			if (this.rh.recInstance == (uint)0x543)
			{
				this.rgbUid1 = new byte[16];
				System.Array.Copy(buffer, offset, this.rgbUid1, 0, 16);

				offset += 16;
				this.rgbUid2 = new byte[16];
				System.Array.Copy(buffer, offset, this.rgbUid2, 0, 16);

				offset += 16;
				BLIPFileDataLength = this.rh.recLen - 66;
			}
			else if (this.rh.recInstance == (uint)0x542)
			{
				this.rgbUid1 = new byte[16];
				System.Array.Copy(buffer, offset, this.rgbUid1, 0, 16);

				offset += 16;
				BLIPFileDataLength = this.rh.recLen - 50;
			}
			else
			{
				// unknown instance
				throw new System.Exception();
			}
			this.metafileHeader = new OfficeArtMetaFileHeader();
			offset = this.metafileHeader.Read(buffer, offset);
			if (BLIPFileDataLength > (uint)(buffer.Length - offset))
				throw new System.Exception();
			int numToRead = (int)BLIPFileDataLength;
			this.BLIPFileData = new byte[numToRead];
			System.Array.Copy(buffer, offset, this.BLIPFileData, 0, numToRead);

			offset += numToRead;

			return offset;
		}
		int IBiff8StructureOptimizedSupport.Write(byte[] buffer, int offset)
		{
			throw new System.NotSupportedException();
		}
		public void Write(System.IO.BinaryWriter writer) {
			rh.recType = this.OfficeDrawingType;
			rh.recLen = (uint)this.Size - 8;
			rh.Write(writer);

			writer.Write(rgbUid1);
			if (rgbUid2 != null)
				writer.Write(rgbUid2);
			metafileHeader.Write(writer);

			writer.Write(BLIPFileData);

		}

		/// <summary>
		/// Returns the type of this record as an enum available as a
		/// member of this Record.
		/// </summary>
		///
		/// <returns>Record type enum</returns>
		public BiffRec Type {
			get {
				return BiffRec.NOTAVAILABLE;
			}
		}

		/// <summary>
		/// Returns the size 
		/// </summary>
		public int Size {
			get {
				if (rgbUid2 == null) {
					return (int)58 + BLIPFileData.Length;
				}
				else {
					return (int)74 + BLIPFileData.Length;
				}
			}
		}
	} // end of OfficeArtBlipPICT class

	/// <summary>
	/// OfficeArtBlipJPEG - a JPEG picture
	/// </summary>
	/// 
	[System.CLSCompliant(false)]
	public class OfficeArtBlipJPEG : IOfficeDrawingStructure, IBiff8StructureOptimizedSupport {

		// standard office drawing structure
		private OfficeArtRecordHeader rh_ = null;
		// MD4 digest of the image data
		// rgbUid2 is a second digest when present.
		private byte[] rgbUid1_ = null; // rgbUid1 is either 16 or 32 bytes
		private byte[] rgbUid2_ = null; // if rgbUid1 is 16 bytes, rgbUid2 is not provided

		private byte tag_ = 0; // tag to identify colors in the JPEG

		private byte[] BLIPFileData_ = null;  // Compressed JPEG file
		public OfficeArtRecordHeader rh
		{
			get
			{
				return this.rh_;
			}
			set
			{
				this.rh_ = value;
			}
		}
		public byte[] rgbUid1
		{
			get
			{
				return this.rgbUid1_;
			}
			set
			{
				this.rgbUid1_ = value;
			}
		}
		public byte[] rgbUid2
		{
			get
			{
				return this.rgbUid2_;
			}
			set
			{
				this.rgbUid2_ = value;
			}
		}
		public byte tag
		{
			get
			{
				return this.tag_;
			}
			set
			{
				this.tag_ = value;
			}
		}
		public byte[] BLIPFileData
		{
			get
			{
				return this.BLIPFileData_;
			}
			set
			{
				this.BLIPFileData_ = value;
			}
		}
		public OfficeArtRecordType OfficeDrawingType {
			get {
				return OfficeArtRecordType.BlipJPEG;
			}
		}
		public void Read(System.IO.BinaryReader reader) {

			rh = new OfficeArtRecordHeader();
			rh.Read(reader);  // handles its own readin
			uint BLIPFileDataLength = 0;
			if (rh.recInstance == (uint)0x46B) {
				rgbUid1 = reader.ReadBytes(16);
				rgbUid2 = reader.ReadBytes(16);
				BLIPFileDataLength = rh.recLen - 33;
			}
			else if (rh.recInstance == (uint)0x46A) {
				rgbUid1 = reader.ReadBytes(16);
				BLIPFileDataLength = rh.recLen - 17;
			}
			else {
				// unknown instance
				throw new System.Exception();
			}
			tag = reader.ReadByte();

			if (BLIPFileDataLength > int.MaxValue || (reader.BaseStream.CanSeek && BLIPFileDataLength > reader.BaseStream.Length - reader.BaseStream.Position))
				throw new System.Exception();
			BLIPFileData = reader.ReadBytes((int)BLIPFileDataLength);
		}
		int IBiff8StructureOptimizedSupport.Read(byte[] buffer, int offset)
		{

			this.rh = new OfficeArtRecordHeader();
			offset = this.rh.Read(buffer, offset);  // handles its own readin
			uint BLIPFileDataLength = 0;
			if (this.rh.recInstance == (uint)0x46B)
			{
				this.rgbUid1 = new byte[16];
				System.Array.Copy(buffer, offset, this.rgbUid1, 0, 16);

				offset += 16;
				this.rgbUid2 = new byte[16];
				System.Array.Copy(buffer, offset, this.rgbUid2, 0, 16);

				offset += 16;
				BLIPFileDataLength = this.rh.recLen - 33;
			}
			else if (this.rh.recInstance == (uint)0x46A)
			{
				this.rgbUid1 = new byte[16];
				System.Array.Copy(buffer, offset, this.rgbUid1, 0, 16);

				offset += 16;
				BLIPFileDataLength = this.rh.recLen - 17;
			}
			else
			{
				// unknown instance
				throw new System.Exception();
			}
			this.tag = buffer[offset++];
			if (BLIPFileDataLength > (uint)(buffer.Length - offset))
				throw new System.Exception();
			int numToRead = (int)BLIPFileDataLength;
			this.BLIPFileData = new byte[numToRead];
			System.Array.Copy(buffer, offset, this.BLIPFileData, 0, numToRead);

			offset += numToRead;

			return offset;
		}
		int IBiff8StructureOptimizedSupport.Write(byte[] buffer, int offset)
		{
			throw new System.NotSupportedException();
		}
		public void Write(System.IO.BinaryWriter writer) {
			rh.recType = this.OfficeDrawingType;
			rh.Write(writer);

			writer.Write(rgbUid1);
			if (rgbUid2 != null)
				writer.Write(rgbUid2);
			writer.Write(tag);

			writer.Write(BLIPFileData);

		}

		/// <summary>
		/// Returns the type of this record as an enum available as a
		/// member of this Record.
		/// </summary>
		///
		/// <returns>Record type enum</returns>
		public BiffRec Type {
			get {
				return BiffRec.NOTAVAILABLE;
			}
		}

		/// <summary>
		/// Returns the size 
		/// </summary>
		public int Size {
			get {
				if (rgbUid2 == null) {
					return (int)25 + BLIPFileData.Length;
				}
				else {
					return (int)41 + BLIPFileData.Length;
				}
			}
		}
	} // end of OfficeArtBlipJPEG class

	/// <summary>
	/// OfficeArtBlipCMYKJPEG - a JPEG picture in the CMYK color space
	/// </summary>
	/// 
	[System.CLSCompliant(false)]
	public class OfficeArtBlipCMYKJPEG : IOfficeDrawingStructure, IBiff8StructureOptimizedSupport {

		// standard office drawing structure
		private OfficeArtRecordHeader rh_ = null;
		// MD4 digest of the image data
		// rgbUid2 is a second digest when present.
		private byte[] rgbUid1_ = null; // rgbUid1 is either 16 or 32 bytes
		private byte[] rgbUid2_ = null; // if rgbUid1 is 16 bytes, rgbUid2 is not provided

		private byte tag_ = 0; // tag to identify colors in the JPEG

		private byte[] BLIPFileData_ = null;  // Compressed JPEG file
		public OfficeArtRecordHeader rh
		{
			get
			{
				return this.rh_;
			}
			set
			{
				this.rh_ = value;
			}
		}
		public byte[] rgbUid1
		{
			get
			{
				return this.rgbUid1_;
			}
			set
			{
				this.rgbUid1_ = value;
			}
		}
		public byte[] rgbUid2
		{
			get
			{
				return this.rgbUid2_;
			}
			set
			{
				this.rgbUid2_ = value;
			}
		}
		public byte tag
		{
			get
			{
				return this.tag_;
			}
			set
			{
				this.tag_ = value;
			}
		}
		public byte[] BLIPFileData
		{
			get
			{
				return this.BLIPFileData_;
			}
			set
			{
				this.BLIPFileData_ = value;
			}
		}
		public OfficeArtRecordType OfficeDrawingType {
			get {
				return OfficeArtRecordType.BlipCMYKJPEG;
			}
		}
		public void Read(System.IO.BinaryReader reader) {

			rh = new OfficeArtRecordHeader();
			rh.Read(reader);  // handles its own readin
			uint BLIPFileDataLength = 0;
			if (rh.recInstance == (uint)0x6E3) {
				rgbUid1 = reader.ReadBytes(16);
				rgbUid2 = reader.ReadBytes(16);
				BLIPFileDataLength = rh.recLen - 33;
			}
			else if (rh.recInstance == (uint)0x6E2) {
				rgbUid1 = reader.ReadBytes(16);
				BLIPFileDataLength = rh.recLen - 17;
			}
			else {
				// unknown instance
				throw new System.Exception();
			}
			tag = reader.ReadByte();

			if (BLIPFileDataLength > int.MaxValue || (reader.BaseStream.CanSeek && BLIPFileDataLength > reader.BaseStream.Length - reader.BaseStream.Position))
				throw new System.Exception();
			BLIPFileData = reader.ReadBytes((int)BLIPFileDataLength);
		}
		int IBiff8StructureOptimizedSupport.Read(byte[] buffer, int offset)
		{

			this.rh = new OfficeArtRecordHeader();
			offset = this.rh.Read(buffer, offset);  // handles its own readin
			uint BLIPFileDataLength = 0;
			if (this.rh.recInstance == (uint)0x6E3)
			{
				this.rgbUid1 = new byte[16];
				System.Array.Copy(buffer, offset, this.rgbUid1, 0, 16);

				offset += 16;
				this.rgbUid2 = new byte[16];
				System.Array.Copy(buffer, offset, this.rgbUid2, 0, 16);

				offset += 16;
				BLIPFileDataLength = this.rh.recLen - 33;
			}
			else if (this.rh.recInstance == (uint)0x6E2)
			{
				this.rgbUid1 = new byte[16];
				System.Array.Copy(buffer, offset, this.rgbUid1, 0, 16);

				offset += 16;
				BLIPFileDataLength = this.rh.recLen - 17;
			}
			else
			{
				// unknown instance
				throw new System.Exception();
			}
			this.tag = buffer[offset++];
			if (BLIPFileDataLength > (uint)(buffer.Length - offset))
				throw new System.Exception();
			int numToRead = (int)BLIPFileDataLength;
			this.BLIPFileData = new byte[numToRead];
			System.Array.Copy(buffer, offset, this.BLIPFileData, 0, numToRead);

			offset += numToRead;

			return offset;
		}
		int IBiff8StructureOptimizedSupport.Write(byte[] buffer, int offset)
		{
			throw new System.NotSupportedException();
		}
		public void Write(System.IO.BinaryWriter writer) {
			rh.recType = this.OfficeDrawingType;
			rh.recLen = (uint)this.Size - 8;
			rh.Write(writer);

			writer.Write(rgbUid1);
			if (rgbUid2 != null)
				writer.Write(rgbUid2);
			writer.Write(tag);

			writer.Write(BLIPFileData);

		}

		/// <summary>
		/// Returns the type of this record as an enum available as a
		/// member of this Record.
		/// </summary>
		///
		/// <returns>Record type enum</returns>
		public BiffRec Type {
			get {
				return BiffRec.NOTAVAILABLE;
			}
		}

		/// <summary>
		/// Returns the size 
		/// </summary>
		public int Size {
			get {
				if (rgbUid2 == null) {
					return (int)25 + BLIPFileData.Length;
				}
				else {
					return (int)41 + BLIPFileData.Length;
				}
			}
		}
	} // end of OfficeArtBlipCMYKJPEG class
} // end of namespace
