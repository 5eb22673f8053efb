// Stand-in for the Spread ActiveX control's COM interop assembly (the RalraNoADO type library, imported by tlbimp).
// It declares only what the AxralraNo wrapper (003_AxInteropRalraNoADO) uses.
namespace RalraNoADO
{
    /// <summary>The data object of the control's OLE drag-and-drop events.</summary>
    public interface fpDataObject { }

    /// <summary>The cell appearance passed to the custom cell type events.</summary>
    public interface CTAppearance { }
}
