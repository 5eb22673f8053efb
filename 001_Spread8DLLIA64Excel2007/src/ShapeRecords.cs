/*
 * Groups the BIFF records of one drawing object: the OfficeArt shape container, its OBJ record,
 * and the TXO record with its continuation and text runs. Every slot starts null and changes only
 * through its setter, and nothing here checks that the records belong together.
 */
using FarPoint.Excel;

internal class ShapeRecords
{
    private OfficeArtSpContainer shapeContainer = null;
    private OBJ obj = null;
    private TXO txo = null;
    private TXO_Continue1 txoContinue = null;
    private TxORuns txoRuns = null;

    public OfficeArtSpContainer GetShape() { return shapeContainer; }
    public void SetShape(OfficeArtSpContainer value) { shapeContainer = value; }
    public OBJ GetObj() { return obj; }
    public void SetObj(OBJ value) { obj = value; }
    public TXO GetTxo() { return txo; }
    public void SetTxo(TXO value) { txo = value; }
    public TXO_Continue1 GetTxoContinue() { return txoContinue; }
    public void SetTxoContinue(TXO_Continue1 value) { txoContinue = value; }
    public TxORuns GetTxoRuns() { return txoRuns; }
    public void SetTxoRuns(TxORuns value) { txoRuns = value; }
}
