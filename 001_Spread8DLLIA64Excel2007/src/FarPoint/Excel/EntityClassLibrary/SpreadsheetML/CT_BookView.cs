/*
 * Maps a workbook view element's attributes onto typed properties. Attributes with a declared
 * default are left out of the output when they equal it, and the constructor presets the same
 * values so that a missing attribute reads back as that default. The window position and size
 * attributes have no default. Instead they use paired Specified flags to record whether they are
 * present.
 */
using System;
using System.Xml.Serialization;

namespace FarPoint.Excel.EntityClassLibrary.SpreadsheetML
{
    [Serializable, CLSCompliant(false), XmlType(Namespace="http://schemas.openxmlformats.org/spreadsheetml/2006/main")]
    public class CT_BookView
    {
        /// <summary>
        /// Presets visibility and the true and 600 defaults so an absent attribute deserializes to
        /// its declared default rather than false or 0. Each pair must change together with its
        /// DefaultValue, or a value equal to the DefaultValue is omitted on write and comes back as
        /// the constructor's value on read. minimized, firstSheet and activeTab need no line
        /// because their defaults already equal the zero value.
        /// </summary>
        public CT_BookView()
        {
            this.visibility = ST_Visibility.visible;
            this.showHorizontalScroll = true;
            this.showVerticalScroll = true;
            this.showSheetTabs = true;
            this.tabRatio = (uint)600;
            this.autoFilterDateGrouping = true;
        }
        [XmlAttribute("visibility")]
        [System.ComponentModel.DefaultValue(ST_Visibility.visible)]
        public ST_Visibility visibility { get; set; }
        [XmlAttribute("minimized")]
        [System.ComponentModel.DefaultValue(false)]
        public bool minimized { get; set; }
        [XmlAttribute("showHorizontalScroll")]
        [System.ComponentModel.DefaultValue(true)]
        public bool showHorizontalScroll { get; set; }
        [XmlAttribute("showVerticalScroll")]
        [System.ComponentModel.DefaultValue(true)]
        public bool showVerticalScroll { get; set; }
        [XmlAttribute("showSheetTabs")]
        [System.ComponentModel.DefaultValue(true)]
        public bool showSheetTabs { get; set; }
        [XmlAttribute("xWindow")]
        public int xWindow { get; set; }
        /// <summary>
        /// Controls whether xWindow is written, and reading sets it when the attribute is present.
        /// An xWindow of 0 with this flag false therefore means the attribute was absent, not that
        /// it was zero. yWindow, windowWidth and windowHeight pair with their flags in the same
        /// way.
        /// </summary>
        [XmlIgnore]
        public bool xWindowSpecified { get; set; }
        [XmlAttribute("yWindow")]
        public int yWindow { get; set; }
        [XmlIgnore]
        public bool yWindowSpecified { get; set; }
        [XmlAttribute("windowWidth")]
        public uint windowWidth { get; set; }
        [XmlIgnore]
        public bool windowWidthSpecified { get; set; }
        [XmlAttribute("windowHeight")]
        public uint windowHeight { get; set; }
        [XmlIgnore]
        public bool windowHeightSpecified { get; set; }
        [XmlAttribute("tabRatio")]
        [System.ComponentModel.DefaultValue(typeof(uint), "600")]
        public uint tabRatio { get; set; }
        [XmlAttribute("firstSheet")]
        [System.ComponentModel.DefaultValue(typeof(uint), "0")]
        public uint firstSheet { get; set; }
        [XmlAttribute("activeTab")]
        [System.ComponentModel.DefaultValue(typeof(uint), "0")]
        public uint activeTab { get; set; }
        [XmlAttribute("autoFilterDateGrouping")]
        [System.ComponentModel.DefaultValue(true)]
        public bool autoFilterDateGrouping { get; set; }
    }
}
