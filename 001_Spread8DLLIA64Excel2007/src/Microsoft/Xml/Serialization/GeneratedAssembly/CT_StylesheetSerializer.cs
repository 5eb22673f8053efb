/*
 * Wraps an XmlSerializer for CT_Stylesheet that is created from the type alone, with no attribute
 * overrides or extra types.
 */
using System.Xml.Serialization;

namespace Microsoft.Xml.Serialization.GeneratedAssembly
{
    /// <summary>The serializer of the <c>CT_Stylesheet</c> part root.</summary>
    internal sealed class CT_StylesheetSerializer : XmlSerializer
    {
        public CT_StylesheetSerializer()
            : base(typeof(FarPoint.Excel.EntityClassLibrary.SpreadsheetML.CT_Stylesheet))
        {
        }
    }
}
