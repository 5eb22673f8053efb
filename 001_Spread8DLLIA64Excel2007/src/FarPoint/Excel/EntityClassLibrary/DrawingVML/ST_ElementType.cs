using System.Xml.Serialization;

namespace FarPoint.Excel.EntityClassLibrary.DrawingVML {

	/// <remarks/>
	[XmlType(Namespace="http://schemas.openxmlformats.org/drawingml/2006/diagram")]
	[System.SerializableAttribute()]
	public enum ST_ElementType {

		/// <remarks/>
		all,

		/// <remarks/>
		doc,

		/// <remarks/>
		node,

		/// <remarks/>
		norm,

		/// <remarks/>
		nonNorm,

		/// <remarks/>
		asst,

		/// <remarks/>
		nonAsst,

		/// <remarks/>
		parTrans,

		/// <remarks/>
		pres,

		/// <remarks/>
		sibTrans
	}
}
