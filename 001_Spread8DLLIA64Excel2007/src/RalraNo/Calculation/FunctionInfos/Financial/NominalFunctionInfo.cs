namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("Nominal")]
	[FpCategory("Financial")]
	public class NominalFunctionInfo : FunctionInfo {
		public override string Name { get { return "NOMINAL"; } }
		public override int MinArgs { get { return 2; } }
		public override int MaxArgs { get { return 2; } }
		public override object Evaluate(object[] args) {
			return CalcMath.Evaluate(args, () => {
				double rate = FunctionHelper.ToDouble(args[0]), periods = Math.Truncate(FunctionHelper.ToDouble(args[1]));
				CalcMath.Check(rate > 0.0 && periods >= 1.0);
				return periods * (Math.Pow(1.0 + rate, 1.0 / periods) - 1.0);
			});
		}
	}
}
