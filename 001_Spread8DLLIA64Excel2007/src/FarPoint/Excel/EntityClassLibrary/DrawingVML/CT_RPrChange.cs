/*
 * Extends CT_TrackChange with one child element, rPr, which holds a CT_RPrOriginal in the
 * WordprocessingML namespace. The serializer emits whatever CT_TrackChange contributes plus that
 * child, and a null rPr writes no child.
 */
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace FarPoint.Excel.EntityClassLibrary.DrawingVML
{
	[Serializable, DesignerCategory("code"), XmlType(Namespace="http://schemas.openxmlformats.org/wordprocessingml/2006/main"), DebuggerStepThrough, GeneratedCode("xsd", "2.0.50727.1432"), CLSCompliant(false)]
	public class CT_RPrChange : CT_TrackChange
	{


        private CT_RPrOriginal	rPrField;

		public CT_RPrOriginal rPr
		{
			get
			{
				return this.rPrField;
			}
			set
			{
				this.rPrField = value;
			}
		}

		public CT_RPrChange()
		{
		}
	}
}
