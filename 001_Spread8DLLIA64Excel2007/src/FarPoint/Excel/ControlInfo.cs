/*
 * Describes the six-byte control-info block through UndefinedBiff8Structure, tagged
 * BiffRec.NOTAVAILABLE.
 */
namespace FarPoint.Excel
{
    public class ControlInfo : UndefinedBiff8Structure
    {
        public ControlInfo() : base(6, BiffRec.NOTAVAILABLE) { }
    }
}
