/*
 * Single-member note style; default(SpreadNoteStyle) is 0, which names no member.
 */
namespace FarPoint.Com.Excel
{
    internal enum SpreadNoteStyle : int
    {
        SS_TT_STATUS_FIXED = 1,
    }
}
