using System.Xml.Serialization;

namespace Microsoft.Xml.Serialization.GeneratedAssembly
{
    /// <summary>The serializer of the <c>CT_Sst</c> part root.</summary>
    internal sealed class CT_SstSerializer : XmlSerializer
    {
        public CT_SstSerializer()
            : base(typeof(FarPoint.Excel.EntityClassLibrary.SpreadsheetML.CT_Sst))
        {
        }
    }
}
