namespace FarPoint.CalcEngine {
	using System;
	using System.Collections.Generic;

	[Serializable]
	[ExcelFunction("Rank")]
	[FpCategory("Statistical")]
	public class RankFunctionInfo : FunctionInfo {
		public override string Name { get { return "RANK"; } }
		public override int MinArgs { get { return 2; } }
		public override int MaxArgs { get { return 3; } }
		public override bool AcceptsReference(int i) {
			return i == 1;
		}
		public override bool AcceptsMissingArgument(int i) {
			return i >= 2;
		}
		public override object Evaluate(object[] args) {
			return CalcMath.Evaluate(args, () => {
				double x = FunctionHelper.ToDouble(args[0]);
				List<double> values = CalcMath.Numbers(args[1]);
				CalcMath.Check(values.Contains(x), CalcError.NotAvailable);
				bool ascending = e4.a(args, 2) && FunctionHelper.ToDouble(args[2]) != 0.0;
				return 1.0 + values.FindAll(v => ascending ? v < x : v > x).Count;
			});
		}
	}
}
