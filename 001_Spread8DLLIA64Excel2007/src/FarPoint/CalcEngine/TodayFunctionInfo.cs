/*
 * Implements TODAY: it returns the current local date as an OLE Automation date serial, and is
 * marked volatile.
 */
namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("Today")]
	[FpCategory("DateandTime")]
	public class TodayFunctionInfo : FunctionInfo {
		public override string Name { get { return "TODAY"; } }
		public override int MinArgs { get { return 0; } }
		public override int MaxArgs { get { return 0; } }
		public override bool IsVolatile() {
			return true;
		}
		public override object Evaluate(object[] args) {
			// DateTime.Today is midnight, so the serial has no fractional time part.
			return DateTime.Today.ToOADate();
		}
	}
}
