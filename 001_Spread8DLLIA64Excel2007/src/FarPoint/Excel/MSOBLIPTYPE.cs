namespace FarPoint.Excel
{
  /// <summary>
  /// Blip types of OfficeArtFBSE (btWin32, btMacOS), MS-ODRAW 2.4.1.
  /// </summary>
  public enum MSOBLIPTYPE : byte
  {
    msoblipERROR = 0x00,
    msoblipUNKNOWN = 0x01,
    msoblipEMF = 0x02,
    msoblipWMF = 0x03,
    msoblipPICT = 0x04,
    msoblipJPEG = 0x05,
    msoblipPNG = 0x06,
    msoblipDIB = 0x07,
    msoblipTIFF = 0x11,
    msoblipCMYKJPEG = 0x12
  }
}
