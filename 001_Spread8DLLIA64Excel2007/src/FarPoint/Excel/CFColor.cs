using System.IO;
using System;
using System.Drawing;

namespace FarPoint.Excel
{
	/// <summary>
	/// A color (MS-XLS 2.5.30 CFColor): its kind (XColorType), an index, an RGBA value or a theme index by that kind,
	/// and a tint.
	/// </summary>
	public class CFColor : IBiff8Structure
	{
		private int xclrTypeRecord;
		private int xclrValueRecord;
		private double numTintRecord;

		/// <summary>
		/// The kind of color: 0 automatic, 1 indexed, 2 RGB, 3 theme, 4 not set.
		/// </summary>
		public int xclrType
		{
			get {return xclrTypeRecord;}
			set {xclrTypeRecord = value;}
		}
		/// <summary>
		/// The palette index, the RGBA value (red in the low byte) or the theme index, by xclrType.
		/// </summary>
		public int xclrValue
		{
			get {return xclrValueRecord;}
			set {xclrValueRecord = value;}
		}
		/// <summary>
		/// The tint, from -1.0 (darkest) to 1.0 (lightest).
		/// </summary>
		public double numTint
		{
			get {return numTintRecord;}
			set {numTintRecord = value;}
		}
		/// <summary>
		/// The color of an indexed or RGB value; Color.Empty for automatic, not set, or a theme color (the theme is
		/// not part of the record).
		/// </summary>
		public Color Color
		{
			get
			{
				switch (xclrTypeRecord)
				{
					case 1:
						return Biff8Palette.GetColor(xclrValueRecord);
					case 2:
						return Color.FromArgb(xclrValueRecord & 0xFF, (xclrValueRecord >> 8) & 0xFF, (xclrValueRecord >> 16) & 0xFF);
					default:
						return Color.Empty;
				}
			}
		}

		#region IBiff8Structure Members

		/// <summary>
		/// Reads bytes from a stream and create the object
		/// </summary>
		/// <param name="reader"></param>
		public void Read(BinaryReader reader)
		{
			this.xclrTypeRecord = reader.ReadInt32();
			this.xclrValueRecord = reader.ReadInt32();
			this.numTintRecord = reader.ReadDouble();
		}

		/// <summary>
		/// Writes record to stream
		/// </summary>
		/// <param name="writer"></param>
		public void Write(BinaryWriter writer)
		{
			writer.Write(this.xclrTypeRecord);
			writer.Write(this.xclrValueRecord);
			writer.Write(this.numTintRecord);
		}

		/// <summary>
		/// Get BIFF record type
		/// </summary>
		public BiffRec Type
		{
			get {return BiffRec.NOTAVAILABLE;}
		}

		/// <summary>
		/// Gets the worst case amount of bytes needed to write the record
		/// </summary>
		public int Size
		{
			get {return 16;}
		}
		#endregion
	}
}
