/*
 * Places one drawing object between two cell markers in the spreadsheetDrawing namespace. from and
 * to give the two corners, and Item holds a shape, group, graphic frame, connector or picture.
 * editAs is an attribute that defaults to twoCell.
 */
using System;
using System.Xml.Serialization;

namespace FarPoint.Excel.EntityClassLibrary.DrawingML
{
    [Serializable, CLSCompliant(false), XmlType(Namespace="http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing")]
    public class CT_TwoCellAnchor
    {
        public CT_TwoCellAnchor()
        {
            // twoCell is also the enum's zero value. With DefaultValue, a missing editAs reads as
            // twoCell and twoCell is never written.
            this.editAs = ST_EditAs.twoCell;
        }
        [XmlElement("from")]
        public CT_Marker1 @from { get; set; }
        [XmlElement("to")]
        public CT_Marker1 @to { get; set; }
        /// <summary>
        /// On write, the element name is chosen from Item's runtime type, so a CT_Picture1 is
        /// written as pic. On read, the type is chosen from the element name. Serializing an Item
        /// of any type not listed here fails.
        /// </summary>
        [XmlElement("sp", typeof(CT_Shape1))]
        [XmlElement("grpSp", typeof(CT_GroupShape1))]
        [XmlElement("graphicFrame", typeof(CT_GraphicalObjectFrame))]
        [XmlElement("cxnSp", typeof(CT_Connector1))]
        [XmlElement("pic", typeof(CT_Picture1))]
        public object Item { get; set; }
        [XmlElement("clientData")]
        public CT_AnchorClientData clientData { get; set; }
        [XmlAttribute("editAs")]
        [System.ComponentModel.DefaultValue(ST_EditAs.twoCell)]
        public ST_EditAs editAs { get; set; }
    }
}
