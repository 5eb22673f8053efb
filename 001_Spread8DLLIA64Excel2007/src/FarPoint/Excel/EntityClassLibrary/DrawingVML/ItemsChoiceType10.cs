/*
 * Names the element kinds one VML item can be. Members from other namespaces carry XmlEnum text
 * holding namespace and local name, and the rest use their bare member name.
 */
using System;
using System.Xml.Serialization;

namespace FarPoint.Excel.EntityClassLibrary.DrawingVML
{
    [Serializable, XmlType(Namespace="urn:schemas-microsoft-com:vml")]
    public enum ItemsChoiceType10
    {
        /// <summary>
        /// The XmlEnum text is the namespace URI, a colon, then the local name, so ClientData
        /// stands for the element ClientData in the namespace before the last colon.
        /// </summary>
        [XmlEnum("urn:schemas-microsoft-com:office:excel:ClientData")] ClientData,
        [XmlEnum("urn:schemas-microsoft-com:office:office:callout")] callout,
        [XmlEnum("urn:schemas-microsoft-com:office:office:clippath")] clippath,
        [XmlEnum("urn:schemas-microsoft-com:office:office:extrusion")] extrusion,
        [XmlEnum("urn:schemas-microsoft-com:office:office:lock")] @lock,
        [XmlEnum("urn:schemas-microsoft-com:office:office:signatureline")] signatureline,
        [XmlEnum("urn:schemas-microsoft-com:office:office:skew")] skew,
        [XmlEnum("urn:schemas-microsoft-com:office:powerpoint:textdata")] textdata,
        [XmlEnum("urn:schemas-microsoft-com:office:word:anchorlock")] anchorlock,
        [XmlEnum("urn:schemas-microsoft-com:office:word:borderbottom")] borderbottom,
        [XmlEnum("urn:schemas-microsoft-com:office:word:borderleft")] borderleft,
        [XmlEnum("urn:schemas-microsoft-com:office:word:borderright")] borderright,
        [XmlEnum("urn:schemas-microsoft-com:office:word:bordertop")] bordertop,
        [XmlEnum("urn:schemas-microsoft-com:office:word:wrap")] wrap,
        /// <summary>
        /// From here on no XmlEnum is given, so the serialized text is just the member name, with
        /// no namespace part.
        /// </summary>
        fill,
        formulas,
        handles,
        imagedata,
        path,
        shadow,
        stroke,
        textbox,
        textpath
    }
}
