/*
 * Holds page setup settings as attributes. Every attribute except id has a declared default, and a
 * value equal to that default is left out of the output. The constructor presets the non-zero
 * defaults so that an absent attribute reads back as its declared value.
 */
using System;
using System.Xml.Serialization;

namespace FarPoint.Excel.EntityClassLibrary.SpreadsheetML
{
    [Serializable, CLSCompliant(false), XmlType(Namespace="http://schemas.openxmlformats.org/spreadsheetml/2006/main")]
    public class CT_CsPageSetup
    {
        /// <summary>
        /// Mirrors each non-zero DefaultValue below, with blackAndWhite, draft and
        /// useFirstPageNumber already starting at false. Each pair must change together, or a value
        /// equal to the DefaultValue is omitted on write and comes back as the constructor's value
        /// on read.
        /// </summary>
        public CT_CsPageSetup()
        {
            this.paperSize = (uint)1;
            this.firstPageNumber = (uint)1;
            this.orientation = ST_Orientation.@default;
            this.usePrinterDefaults = true;
            this.horizontalDpi = (uint)600;
            this.verticalDpi = (uint)600;
            this.copies = (uint)1;
        }
        [XmlAttribute("paperSize")]
        [System.ComponentModel.DefaultValue(typeof(uint), "1")]
        public uint paperSize { get; set; }
        [XmlAttribute("firstPageNumber")]
        [System.ComponentModel.DefaultValue(typeof(uint), "1")]
        public uint firstPageNumber { get; set; }
        [XmlAttribute("orientation")]
        [System.ComponentModel.DefaultValue(ST_Orientation.@default)]
        public ST_Orientation orientation { get; set; }
        [XmlAttribute("usePrinterDefaults")]
        [System.ComponentModel.DefaultValue(true)]
        public bool usePrinterDefaults { get; set; }
        [XmlAttribute("blackAndWhite")]
        [System.ComponentModel.DefaultValue(false)]
        public bool blackAndWhite { get; set; }
        [XmlAttribute("draft")]
        [System.ComponentModel.DefaultValue(false)]
        public bool draft { get; set; }
        [XmlAttribute("useFirstPageNumber")]
        [System.ComponentModel.DefaultValue(false)]
        public bool useFirstPageNumber { get; set; }
        [XmlAttribute("horizontalDpi")]
        [System.ComponentModel.DefaultValue(typeof(uint), "600")]
        public uint horizontalDpi { get; set; }
        [XmlAttribute("verticalDpi")]
        [System.ComponentModel.DefaultValue(typeof(uint), "600")]
        public uint verticalDpi { get; set; }
        [XmlAttribute("copies")]
        [System.ComponentModel.DefaultValue(typeof(uint), "1")]
        public uint copies { get; set; }
        /// <summary>
        /// Its qualified form makes this attribute carry the relationships namespace prefix. Having
        /// no default, it is written whenever it is not null.
        /// </summary>
        [XmlAttribute("id", Namespace="http://schemas.openxmlformats.org/officeDocument/2006/relationships", Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
        public string id { get; set; }
    }
}
