namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("TDist")]
	[FpCategory("Statistical")]
	public class TDistFunctionInfo : FunctionInfo {
		public override string Name { get { return "TDIST"; } }
		public override int MinArgs { get { return 3; } }
		public override int MaxArgs { get { return 3; } }
		public override object Evaluate(object[] args) {
			return CalcMath.Evaluate(args, () => {
				double x = FunctionHelper.ToDouble(args[0]), df = Math.Truncate(FunctionHelper.ToDouble(args[1])), tails = Math.Truncate(FunctionHelper.ToDouble(args[2]));
				CalcMath.Check(x >= 0.0 && df >= 1.0 && df < 1E10 && (tails == 1.0 || tails == 2.0));
				return CalcMath.StudentTail(x, df, (int)tails);
			});
		}
	}
}
