namespace FarPoint.CalcEngine {
	using System;
	using System.Collections.Generic;

	[Serializable]
	[ExcelFunction("FTest")]
	[FpCategory("Statistical")]
	public class FTestFunctionInfo : FunctionInfo {
		public override string Name {
			get {
				return "FTEST";
			}
		}
		public override int MinArgs {
			get {
				return 2;
			}
		}
		public override int MaxArgs {
			get {
				return 2;
			}
		}
		public override bool AcceptsReference(int i) {
            return true;
		}
		public override object Evaluate(object[] args) {
            List<double> first = new List<double>();
            List<double> second = new List<double>();
            CalcError error = CalcHelper.CollectNumbers(new object[] { args[0] }, first, false) ?? CalcHelper.CollectNumbers(new object[] { args[1] }, second, false);
            if (error != null || first.Count < 2 || second.Count < 2 || (double)CalcHelper.Variance(first, true) == 0.0 || (double)CalcHelper.Variance(second, true) == 0.0)
            {
                return error ?? CalcError.DivideByZero;
            }
            double p = Distributions.FDist((double)CalcHelper.Variance(first, true) / (double)CalcHelper.Variance(second, true), first.Count - 1.0, second.Count - 1.0);
            return 2.0 * Math.Min(p, 1.0 - p);
		}
	}
}
