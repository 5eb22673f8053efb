/*
 * Holds how a value axis crosses between categories as the val attribute; with no default it is
 * always written.
 */
using System;
using System.Xml.Serialization;

namespace FarPoint.Excel.EntityClassLibrary.DrawingML
{
    [Serializable, CLSCompliant(false), XmlType(Namespace="http://schemas.openxmlformats.org/drawingml/2006/chart")]
    public class CT_CrossBetween
    {
        [XmlAttribute("val")]
        public ST_CrossBetween val { get; set; }
    }
}
