/*
 * Holds header and footer text as six optional string elements plus four page-variant flags; a
 * null string leaves its element out.
 */
using System;
using System.Xml.Serialization;

namespace FarPoint.Excel.EntityClassLibrary.SpreadsheetML
{
    [Serializable, CLSCompliant(false), XmlType(Namespace="http://schemas.openxmlformats.org/spreadsheetml/2006/main")]
    public class CT_HeaderFooter
    {
        /// <summary>
        /// scaleWithDoc and alignWithMargins carry DefaultValue true, so XmlSerializer omits them
        /// when true; setting them true here makes an absent attribute read back as true instead of
        /// false.
        /// </summary>
        public CT_HeaderFooter()
        {
            this.scaleWithDoc = true;
            this.alignWithMargins = true;
        }
        [XmlElement("oddHeader")]
        public string oddHeader { get; set; }
        [XmlElement("oddFooter")]
        public string oddFooter { get; set; }
        [XmlElement("evenHeader")]
        public string evenHeader { get; set; }
        [XmlElement("evenFooter")]
        public string evenFooter { get; set; }
        [XmlElement("firstHeader")]
        public string firstHeader { get; set; }
        [XmlElement("firstFooter")]
        public string firstFooter { get; set; }
        /// <summary>
        /// differentOddEven and differentFirst default to false, the same as the CLR default, so
        /// they are omitted when false and read as false when absent without constructor setup.
        /// </summary>
        [XmlAttribute("differentOddEven")]
        [System.ComponentModel.DefaultValue(false)]
        public bool differentOddEven { get; set; }
        [XmlAttribute("differentFirst")]
        [System.ComponentModel.DefaultValue(false)]
        public bool differentFirst { get; set; }
        [XmlAttribute("scaleWithDoc")]
        [System.ComponentModel.DefaultValue(true)]
        public bool scaleWithDoc { get; set; }
        [XmlAttribute("alignWithMargins")]
        [System.ComponentModel.DefaultValue(true)]
        public bool alignWithMargins { get; set; }
    }
}
