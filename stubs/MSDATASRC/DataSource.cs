// Stand-in for the OLE DB data source interop assembly (MSDATASRC, imported from msdatasrc.tlb).
// It declares only what this repository uses: the DataSource interface (the data source of a bound ActiveX control).
namespace MSDATASRC
{
    /// <summary>A data source that a data-bound control binds to.</summary>
    public interface DataSource { }
}
