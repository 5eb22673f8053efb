namespace FarPoint.CalcEngine {
	using System;
	using System.Collections.Generic;
	using System.Linq;

	[Serializable]
	[ExcelFunction("DMin")]
	[FpCategory("Database")]
	public class DMinFunctionInfo : FunctionInfo {
		public override string Name { get { return "DMIN"; } }
		public override int MinArgs { get { return 3; } }
		public override int MaxArgs { get { return 3; } }
		public override bool AcceptsReference(int i) {
			return i != 1;
		}
		public override object Evaluate(object[] args) {
			return CalcMath.Evaluate(args, () => {
				List<double> values = CalcMath.Numbers(CalcMath.Database(args));
				return values.Count == 0 ? 0.0 : values.Min();
			});
		}
	}
}
