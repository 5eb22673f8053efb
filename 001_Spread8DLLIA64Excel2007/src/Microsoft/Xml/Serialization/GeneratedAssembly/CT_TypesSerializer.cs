using System.Xml.Serialization;

namespace Microsoft.Xml.Serialization.GeneratedAssembly
{
    /// <summary>The serializer of the <c>CT_Types</c> part root.</summary>
    internal sealed class CT_TypesSerializer : XmlSerializer
    {
        public CT_TypesSerializer()
            : base(typeof(FarPoint.Excel.EntityClassLibrary.Package.CT_Types))
        {
        }
    }
}
