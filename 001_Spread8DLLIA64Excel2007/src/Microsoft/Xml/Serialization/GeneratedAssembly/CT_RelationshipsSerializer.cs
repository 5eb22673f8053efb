/*
 * Serializes CT_Relationships, the object PackageRelationships turns into .rels parts, through a
 * plain XmlSerializer that takes its whole mapping from the class.
 */
using System.Xml.Serialization;

namespace Microsoft.Xml.Serialization.GeneratedAssembly
{
    /// <summary>The serializer of the <c>CT_Relationships</c> part root.</summary>
    internal sealed class CT_RelationshipsSerializer : XmlSerializer
    {
        public CT_RelationshipsSerializer()
            : base(typeof(FarPoint.Excel.EntityClassLibrary.Package.CT_Relationships))
        {
        }
    }
}
