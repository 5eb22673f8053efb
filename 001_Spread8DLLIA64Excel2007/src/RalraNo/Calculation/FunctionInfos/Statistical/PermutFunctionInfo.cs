namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("Permut")]
	[FpCategory("Statistical")]
	public class PermutFunctionInfo : FunctionInfo {
		public override string Name { get { return "PERMUT"; } }
		public override int MinArgs { get { return 2; } }
		public override int MaxArgs { get { return 2; } }
		public override object Evaluate(object[] args) {
			return CalcMath.Evaluate(args, () => {
				double n = Math.Truncate(FunctionHelper.ToDouble(args[0])), k = Math.Truncate(FunctionHelper.ToDouble(args[1]));
				CalcMath.Check(n > 0.0 && k >= 0.0 && n >= k);
				double result = 1.0;
				for (double i = 0.0; i < k && !double.IsInfinity(result); i++) {
					result *= n - i;
				}
				return result;
			});
		}
	}
}
