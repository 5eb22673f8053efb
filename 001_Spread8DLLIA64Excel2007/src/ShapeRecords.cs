using FarPoint.Excel;

internal class ShapeRecords
{
    private OfficeArtSpContainer shapeContainer = null;
    private OBJ obj = null;
    private TXO txo = null;
    private TXO_Continue1 txoContinue = null;
    private TxORuns txoRuns = null;

    public OfficeArtSpContainer d() { return shapeContainer; }
    public void a(OfficeArtSpContainer value) { shapeContainer = value; }
    public OBJ a() { return obj; }
    public void a(OBJ value) { obj = value; }
    public TXO e() { return txo; }
    public void a(TXO value) { txo = value; }
    public TXO_Continue1 c() { return txoContinue; }
    public void a(TXO_Continue1 value) { txoContinue = value; }
    public TxORuns b() { return txoRuns; }
    public void a(TxORuns value) { txoRuns = value; }
}
