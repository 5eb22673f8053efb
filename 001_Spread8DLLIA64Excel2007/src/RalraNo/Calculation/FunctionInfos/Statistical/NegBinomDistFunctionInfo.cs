namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("NegBinomDist")]
	[FpCategory("Statistical")]
	public class NegBinomDistFunctionInfo : FunctionInfo {
		public override string Name { get { return "NEGBINOMDIST"; } }
		public override int MinArgs { get { return 3; } }
		public override int MaxArgs { get { return 3; } }
		public override object Evaluate(object[] args) {
			return CalcMath.Evaluate(args, () => {
				double failures = Math.Truncate(FunctionHelper.ToDouble(args[0])), successes = Math.Truncate(FunctionHelper.ToDouble(args[1])), p = FunctionHelper.ToDouble(args[2]);
				CalcMath.Check(failures >= 0.0 && successes >= 1.0 && p >= 0.0 && p <= 1.0);
				return Math.Exp(CalcMath.BinomialLn(failures + successes - 1.0, successes - 1.0)) * Math.Pow(p, successes) * Math.Pow(1.0 - p, failures);
			});
		}
	}
}
