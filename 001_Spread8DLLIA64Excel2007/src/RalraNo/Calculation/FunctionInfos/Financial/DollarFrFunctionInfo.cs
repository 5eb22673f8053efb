namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("DollarFr")]
	[FpCategory("Financial")]
	public class DollarFrFunctionInfo : FunctionInfo {
		public override string Name { get { return "DOLLARFR"; } }
		public override int MinArgs { get { return 2; } }
		public override int MaxArgs { get { return 2; } }
		public override object Evaluate(object[] args) {
			return CalcMath.Evaluate(args, () => {
				double dollar = FunctionHelper.ToDouble(args[0]), fraction = Math.Truncate(FunctionHelper.ToDouble(args[1]));
				CalcMath.Check(fraction >= 0.0);
				CalcMath.Check(fraction != 0.0, CalcError.DivideByZero);
				double whole = Math.Truncate(dollar);
				return whole + (dollar - whole) * fraction / Math.Pow(10.0, Math.Ceiling(Math.Log10(fraction)));
			});
		}
	}
}
