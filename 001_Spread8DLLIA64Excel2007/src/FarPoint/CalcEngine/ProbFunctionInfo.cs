namespace FarPoint.CalcEngine {
	using System;
	using System.Linq;

	[Serializable]
	[ExcelFunction("Prob")]
	[FpCategory("Statistical")]
	public class ProbFunctionInfo : FunctionInfo {
		public override string Name {
			get {
				return "PROB";
			}
		}
		public override int MinArgs {
			get {
				return 3;
			}
		}
		public override int MaxArgs {
			get {
				return 4;
			}
		}
		public override bool AcceptsReference(int i) {
            return i < 2;
		}
		public override bool AcceptsMissingArgument(int i) {
            return i == 3;
		}
		public override object Evaluate(object[] args) {
            double[] limits = { 0.0, 0.0 };
            CalcError error = CalcHelper.ToNumbers(args, limits, 2);
            limits[1] = ArgumentHelper.IsGiven(args, 3) ? limits[1] : limits[0];
            return error ?? CalcHelper.Pairs(args, (x, p) => p.Any(a => a < 0.0 || a > 1.0) || Math.Abs(p.Sum() - 1.0) > 1E-9 ? CalcError.Number : (object)p.Where((a, i) => x[i] >= limits[0] && x[i] <= limits[1]).Sum());
		}
	}
}
