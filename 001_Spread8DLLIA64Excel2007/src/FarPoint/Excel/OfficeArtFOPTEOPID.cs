/*
 * Numbers each OfficeArt shape property as the 16-bit opid stored in a property entry. Several
 * names are aliases that share one value, such as FillPattern and PIC_BLIP_ID or fFilled and
 * FillType. Casting a number back to this enum, or calling ToString, therefore yields only one of
 * the names. A switch cannot list two aliases as separate cases.
 */
namespace FarPoint.Excel
{
  /// <summary>
  /// Property identifiers of OfficeArtFOPTE (opid), MS-ODRAW 2.3. Some properties go by two names.
  /// </summary>
  public enum OfficeArtFOPTEOPID : ushort
  {
    Rotation = 0x0004,
    BoolProperties = 0x00BF,
    GeoTextUnicode = 0x00C0,
    GeoTextSize = 0x00C3,
    GeoTextFont = 0x00C5,
    GeoTextFStyle = 0x00FF,
    PIC_BLIP_ID = 0x0104,
    FillPattern = PIC_BLIP_ID,
    ShapePath = 0x0144,
    GeometryTextUnicode = 0x0145,
    GeometryTextUnicodeLength = 0x0146,
    AdjustValue = 0x0147,
    FillType = 0x0180,
    fFilled = FillType,
    FillColor = 0x0181,
    FillOpacity = 0x0182,
    FillBackColor = 0x0183,
    FillBackOpacity = 0x0184,
    FillBlip = 0x0186,
    BLIP_ID = FillBlip,
    FillAngle = 0x018B,
    FillFocus = 0x018C,
    FillToLeft = 0x018D,
    FillToTop = 0x018E,
    FillToRight = 0x018F,
    FillToBottom = 0x0190,
    FillStyleBooleanProperties = 0x01BF,
    LineColor = 0x01C0,
    LineWidth = 0x01CB,
    LineDashing = 0x01CE,
    LineStartCap = 0x01D0,
    LineEndCap = 0x01D1,
    LineStyleBooleanProperties = 0x01FF,
    ShadowType = 0x0200,
    ShadowColor = 0x0201,
    ShadowOpacity = 0x0204,
    ShadowOffsetX = 0x0205,
    ShadowOffsetY = 0x0206,
    ShadowStyleBooleanProperties = 0x023F,
    ShapeName = 0x0380,
    GroupShapeBooleanProperties = 0x03BF
  }
}
