/*
 * Tab strip policy; ASNEEDED is 0, so it is the default value.
 */
namespace FarPoint.Com.Excel
{
    internal enum SpreadTabStripPolicy : int
    {
        SS_TABSTRIPPOLICY_ASNEEDED = 0,
        SS_TABSTRIPPOLICY_ALWAYS = 1,
        SS_TABSTRIPPOLICY_NEVER = 2,
    }
}
