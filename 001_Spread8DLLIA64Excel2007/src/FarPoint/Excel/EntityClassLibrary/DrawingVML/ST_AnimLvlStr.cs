using System.Xml.Serialization;

namespace FarPoint.Excel.EntityClassLibrary.DrawingVML {

	/// <remarks/>
	[XmlType(Namespace="http://schemas.openxmlformats.org/drawingml/2006/diagram")]
	[System.SerializableAttribute()]
	public enum ST_AnimLvlStr {

		/// <remarks/>
		none,

		/// <remarks/>
		lvl,

		/// <remarks/>
		ctr
	}
}
