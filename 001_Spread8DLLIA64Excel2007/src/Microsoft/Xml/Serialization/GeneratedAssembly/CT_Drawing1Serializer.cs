/*
 * Binds a plain XmlSerializer to the DrawingML CT_Drawing1 class with no overrides, so its XML
 * follows that class's own attributes.
 */
using System.Xml.Serialization;

namespace Microsoft.Xml.Serialization.GeneratedAssembly
{
    /// <summary>The serializer of the <c>CT_Drawing1</c> part root.</summary>
    internal sealed class CT_Drawing1Serializer : XmlSerializer
    {
        public CT_Drawing1Serializer()
            : base(typeof(FarPoint.Excel.EntityClassLibrary.DrawingML.CT_Drawing1))
        {
        }
    }
}
