/*
 * Root of a comments part: an authors wrapper of author strings, a commentList wrapper of comment
 * entries, and an optional extLst. A null array writes no wrapper element, and nothing here checks
 * a comment's authorId against the authors array.
 */
using System;
using System.Xml.Serialization;

namespace FarPoint.Excel.EntityClassLibrary.SpreadsheetML
{
    [Serializable, CLSCompliant(false), XmlType(Namespace="http://schemas.openxmlformats.org/spreadsheetml/2006/main")]
    [XmlRoot("comments", Namespace="http://schemas.openxmlformats.org/spreadsheetml/2006/main", IsNullable=false)]
    public class CT_Comments
    {
        [XmlArray("authors")]
        [XmlArrayItem("author", IsNullable=false)]
        public string[] authors { get; set; }
        [XmlArray("commentList")]
        [XmlArrayItem("comment", IsNullable=false)]
        public CT_Comment[] commentList { get; set; }
        [XmlElement("extLst")]
        public CT_ExtensionList extLst { get; set; }
    }
}
