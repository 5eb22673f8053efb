/*
 * Supplies an XmlSerializer for CT_OfficeStyleSheet built from the type alone, so element names,
 * namespaces and order come from that class's serialization attributes.
 */
using System.Xml.Serialization;

namespace Microsoft.Xml.Serialization.GeneratedAssembly
{
    /// <summary>The serializer of the <c>CT_OfficeStyleSheet</c> part root.</summary>
    internal sealed class CT_OfficeStyleSheetSerializer : XmlSerializer
    {
        public CT_OfficeStyleSheetSerializer()
            : base(typeof(FarPoint.Excel.EntityClassLibrary.DrawingML.CT_OfficeStyleSheet))
        {
        }
    }
}
