/*
 * Numbers the OfficeArt record types as the 16-bit recType of a record header. OfficeArtHelper
 * compares the next header's type against these values, and containers use them to choose which
 * child to read. Aliases share a value, so a cast or ToString shows only one name. Unknown is
 * zero, the type that a bare OfficeArtRecordHeader reports.
 */
namespace FarPoint.Excel
{
  /// <summary>
  /// OfficeArt record types (rh.recType), MS-ODRAW 2.2. Some records go by two names.
  /// </summary>
  public enum OfficeArtRecordType : ushort
  {
    Unknown = 0,
    DrawingGroupContainer = 0xF000,
    BStoreContainer = 0xF001,
    BlipStoreEntryContainer = BStoreContainer,
    DrawingContainer = 0xF002,
    ShapeGroupContainer = 0xF003,
    ShapeContainer = 0xF004,
    SolverContainer = 0xF005,
    DrawingGroup = 0xF006,
    BlipStoreEntry = 0xF007,
    Drawing = 0xF008,
    ShapeGroup = 0xF009,
    Shape = 0xF00A,
    ShapeProp = Shape,
    OPT = 0xF00B,
    ShapeProperties = OPT,
    ClientTextbox = 0xF00D,
    ChildAnchor = 0xF00F,
    ClientAnchor = 0xF010,
    ClientData = 0xF011,
    ConnectorRule = 0xF012,
    ArcRule = 0xF014,
    CalloutRule = 0xF017,
    BlipEMF = 0xF01A,
    BlipWMF = 0xF01B,
    BlipPICT = 0xF01C,
    BlipJPEG = 0xF01D,
    BlipPNG = 0xF01E,
    BlipDIB = 0xF01F,
    BlipTIFF = 0xF029,
    BlipCMYKJPEG = 0xF02A,
    RegroupItem = 0xF118,
    ColorMRUContainer = 0xF11A,
    ColorMru = ColorMRUContainer,
    DeletedPsl = 0xF11D,
    DeletedShape = DeletedPsl,
    SplitMenuColorContainer = 0xF11E,
    SplitMenuColor = SplitMenuColorContainer,
    Secondary = 0xF121,
    ShapeSecondaryProperties = Secondary,
    Tertiary = 0xF122,
    TertiaryOPT = Tertiary,
    ShapeTertiaryProperties = Tertiary
  }
}
