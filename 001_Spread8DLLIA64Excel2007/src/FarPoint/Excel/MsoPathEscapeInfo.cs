namespace FarPoint.Excel
{
  using System.IO;

  /// <summary>
  /// This structure specifies path escape information.
  /// </summary>
  public class MsoPathEscapeInfo : IBiff8Structure
  {
    #region Properties

    /// <summary>
    /// An MsoPathType enumeration that specifies the type of structured record.
    /// </summary>
    public MsoPathType pathType { get; set; }

    /// <summary>
    /// An MsoPathEscape enumeration that specifies the type of escape record.
    /// This value MUST be ignored if pathType is not zero.
    /// </summary>
    public MsoPathEscape escape { get; set; }
    /// <summary>
    /// An unsigned integer that specifies the number of included segments.
    /// </summary>
    public short segments { get; set; }

    #endregion Properties

    #region Methods

    /// <summary>
    /// Read an MsoPathEscapeInfo.
    /// </summary>
    /// <param name="reader">The reader.</param>
    public void Read(BinaryReader reader)
    {
      ushort value = reader.ReadUInt16();
      pathType = (MsoPathType)(byte)(value >> 13);
      if (pathType == MsoPathType.Escape || pathType == MsoPathType.ClientEscape)
      {
        escape = (MsoPathEscape)(byte)((value >> 8) & 0x1f);
        segments = (short)(value & 0xff);
      }
      else
      {
        segments = (short)(value & 0x1fff);
      }
    }

    /// <summary>
    /// Write an MsoPathEscapeInfo.
    /// </summary>
    /// <param name="writer">The writer.</param>
    public void Write(BinaryWriter writer)
    {
      ushort value = 0;

      value |= (ushort)(((byte)pathType) << 13);
      if (pathType == MsoPathType.Escape || pathType == MsoPathType.ClientEscape)
      {
        value |= (ushort)((byte)escape << 8);
        value |= (ushort)segments;
      }
      else
      {
        value |= (ushort)segments;
      }

      writer.Write(value);
    }

    /// <summary>
    /// Not available.
    /// </summary>
    public BiffRec Type
    {
      get { return BiffRec.NOTAVAILABLE; }
    }

    /// <summary>
    /// Return the size in byte.
    /// </summary>
    public int Size
    {
      get { return 0x02; }
    }
    #endregion Methods
  }
}
