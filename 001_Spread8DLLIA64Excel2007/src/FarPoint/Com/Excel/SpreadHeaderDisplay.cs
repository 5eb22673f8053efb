/*
 * Header display choice: NUMBERS is 1, LETTERS is 2, 0 unnamed.
 */
namespace FarPoint.Com.Excel
{
    internal enum SpreadHeaderDisplay : int
    {
        SS_HEADERDISPLAY_NUMBERS = 1,
        SS_HEADERDISPLAY_LETTERS = 2,
    }
}
