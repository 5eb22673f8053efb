namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("CritBinom")]
	[FpCategory("Statistical")]
	public class CritBinomFunctionInfo : FunctionInfo {
		public override string Name { get { return "CRITBINOM"; } }
		public override int MinArgs { get { return 3; } }
		public override int MaxArgs { get { return 3; } }
		public override object Evaluate(object[] args) {
			return CalcMath.Evaluate(args, () => {
				double n = Math.Truncate(FunctionHelper.ToDouble(args[0])), p = FunctionHelper.ToDouble(args[1]), alpha = FunctionHelper.ToDouble(args[2]);
				CalcMath.Check(n >= 0.0 && p >= 0.0 && p <= 1.0 && alpha >= 0.0 && alpha <= 1.0);
				double sum = 0.0;
				for (double k = 0.0; k < n; k++) {
					sum += CalcMath.BinomialPmf(k, n, p);
					if (sum >= alpha * (1.0 - 1E-15)) {
						return k;
					}
				}
				return n;
			});
		}
	}
}
