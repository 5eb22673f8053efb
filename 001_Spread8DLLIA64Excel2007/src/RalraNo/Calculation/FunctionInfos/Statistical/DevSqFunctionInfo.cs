namespace FarPoint.CalcEngine {
	using System;
	using System.Collections.Generic;

	[Serializable]
	[ExcelFunction("DevSq")]
	[FpCategory("Statistical")]
	public class DevSqFunctionInfo : FunctionInfo {
		public override string Name { get { return "DEVSQ"; } }
		public override int MinArgs { get { return 1; } }
		public override int MaxArgs { get { return 255; } }
		public override bool AcceptsReference(int i) {
			return true;
		}
		public override object Evaluate(object[] args) {
			return CalcMath.Evaluate(args, () => {
				List<double> values = CalcMath.Numbers(args, 0, false);
				CalcMath.Check(values.Count > 0);
				return CalcMath.Moment(values, 2);
			});
		}
	}
}
