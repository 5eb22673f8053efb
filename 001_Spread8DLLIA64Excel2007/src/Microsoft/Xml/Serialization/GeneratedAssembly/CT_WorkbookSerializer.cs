/*
 * Provides an XmlSerializer for CT_Workbook with the class's own mapping and no overrides, unlike
 * the worksheet serializer.
 */
using System.Xml.Serialization;

namespace Microsoft.Xml.Serialization.GeneratedAssembly
{
    /// <summary>The serializer of the <c>CT_Workbook</c> part root.</summary>
    internal sealed class CT_WorkbookSerializer : XmlSerializer
    {
        public CT_WorkbookSerializer()
            : base(typeof(FarPoint.Excel.EntityClassLibrary.SpreadsheetML.CT_Workbook))
        {
        }
    }
}
