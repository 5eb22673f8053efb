/*
 * Binds an XmlSerializer to CT_Worksheet with SchemaOrder overrides, rebuilt on each construction,
 * so reachable entity classes declared out of order write their elements in backing-field order.
 */
using System.Xml.Serialization;

namespace Microsoft.Xml.Serialization.GeneratedAssembly
{
    /// <summary>The serializer of the <c>CT_Worksheet</c> part root.</summary>
    internal sealed class CT_WorksheetSerializer : XmlSerializer
    {
        public CT_WorksheetSerializer()
            : base(typeof(FarPoint.Excel.EntityClassLibrary.SpreadsheetML.CT_Worksheet), SchemaOrder.Overrides(typeof(FarPoint.Excel.EntityClassLibrary.SpreadsheetML.CT_Worksheet)))
        {
        }
    }
}
