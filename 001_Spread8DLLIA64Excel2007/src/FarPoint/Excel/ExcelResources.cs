/*
 * Gives lazy access to the library's message strings: Manager creates one ResourceManager for the
 * embedded FarPoint.Excel.ExcelResources resources on first use, and ResourceManager hands back
 * that same instance.
 */
using System.Resources;

namespace FarPoint.Excel
{
    /// <summary>The library's own messages (<c>FarPoint.Excel.ExcelResources.resources</c>).</summary>
    internal static class ExcelResources
    {
        private static ResourceManager manager;

        public static ResourceManager Manager
        {
            get
            {
                if (manager == null)
                    manager = new ResourceManager("FarPoint.Excel.ExcelResources", typeof(ExcelResources).Assembly);
                return manager;
            }
        }

        public static ResourceManager ResourceManager
        {
            get { return Manager; }
        }
    }
}
