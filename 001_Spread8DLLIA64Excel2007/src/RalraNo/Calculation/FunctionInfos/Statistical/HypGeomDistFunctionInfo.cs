namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("HypGeomDist")]
	[FpCategory("Statistical")]
	public class HypGeomDistFunctionInfo : FunctionInfo {
		public override string Name { get { return "HYPGEOMDIST"; } }
		public override int MinArgs { get { return 4; } }
		public override int MaxArgs { get { return 4; } }
		public override object Evaluate(object[] args) {
			return CalcMath.Evaluate(args, () => {
				double k = Math.Truncate(FunctionHelper.ToDouble(args[0])), n = Math.Truncate(FunctionHelper.ToDouble(args[1])), successes = Math.Truncate(FunctionHelper.ToDouble(args[2])), population = Math.Truncate(FunctionHelper.ToDouble(args[3]));
				CalcMath.Check(k >= 0.0 && k <= Math.Min(n, successes) && k >= Math.Max(0.0, n - population + successes) && n > 0.0 && n <= population && successes > 0.0 && successes <= population);
				return Math.Exp(CalcMath.BinomialLn(successes, k) + CalcMath.BinomialLn(population - successes, n - k) - CalcMath.BinomialLn(population, n));
			});
		}
	}
}
