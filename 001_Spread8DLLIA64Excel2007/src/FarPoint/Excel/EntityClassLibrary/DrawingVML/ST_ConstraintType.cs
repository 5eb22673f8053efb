using System.Xml.Serialization;

namespace FarPoint.Excel.EntityClassLibrary.DrawingVML {

	/// <remarks/>
	[XmlType(Namespace="http://schemas.openxmlformats.org/drawingml/2006/diagram")]
	[System.SerializableAttribute()]
	public enum ST_ConstraintType {

		/// <remarks/>
		none,

		/// <remarks/>
		alignOff,

		/// <remarks/>
		begMarg,

		/// <remarks/>
		bendDist,

		/// <remarks/>
		begPad,

		/// <remarks/>
		b,

		/// <remarks/>
		bMarg,

		/// <remarks/>
		bOff,

		/// <remarks/>
		ctrX,

		/// <remarks/>
		ctrXOff,

		/// <remarks/>
		ctrY,

		/// <remarks/>
		ctrYOff,

		/// <remarks/>
		connDist,

		/// <remarks/>
		diam,

		/// <remarks/>
		endMarg,

		/// <remarks/>
		endPad,

		/// <remarks/>
		h,

		/// <remarks/>
		hArH,

		/// <remarks/>
		hOff,

		/// <remarks/>
		l,

		/// <remarks/>
		lMarg,

		/// <remarks/>
		lOff,

		/// <remarks/>
		r,

		/// <remarks/>
		rMarg,

		/// <remarks/>
		rOff,

		/// <remarks/>
		primFontSz,

		/// <remarks/>
		pyraAcctRatio,

		/// <remarks/>
		secFontSz,

		/// <remarks/>
		sibSp,

		/// <remarks/>
		secSibSp,

		/// <remarks/>
		sp,

		/// <remarks/>
		stemThick,

		/// <remarks/>
		t,

		/// <remarks/>
		tMarg,

		/// <remarks/>
		tOff,

		/// <remarks/>
		userA,

		/// <remarks/>
		userB,

		/// <remarks/>
		userC,

		/// <remarks/>
		userD,

		/// <remarks/>
		userE,

		/// <remarks/>
		userF,

		/// <remarks/>
		userG,

		/// <remarks/>
		userH,

		/// <remarks/>
		userI,

		/// <remarks/>
		userJ,

		/// <remarks/>
		userK,

		/// <remarks/>
		userL,

		/// <remarks/>
		userM,

		/// <remarks/>
		userN,

		/// <remarks/>
		userO,

		/// <remarks/>
		userP,

		/// <remarks/>
		userQ,

		/// <remarks/>
		userR,

		/// <remarks/>
		userS,

		/// <remarks/>
		userT,

		/// <remarks/>
		userU,

		/// <remarks/>
		userV,

		/// <remarks/>
		userW,

		/// <remarks/>
		userX,

		/// <remarks/>
		userY,

		/// <remarks/>
		userZ,

		/// <remarks/>
		w,

		/// <remarks/>
		wArH,

		/// <remarks/>
		wOff
	}
}
