namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("Disc")]
	[FpCategory("Financial")]
	public class DiscFunctionInfo : FunctionInfo {
		public override string Name { get { return "DISC"; } }
		public override int MinArgs { get { return 4; } }
		public override int MaxArgs { get { return 5; } }
		public override bool AcceptsMissingArgument(int i) {
			return i >= 4;
		}
		public override object Evaluate(object[] args) {
			return CalcMath.Evaluate(args, () => {
				DateTime settlement = CalcMath.Date(args[0]), maturity = CalcMath.Date(args[1]);
				double a = FunctionHelper.ToDouble(args[2]), b = FunctionHelper.ToDouble(args[3]);
				double years = CalcMath.YearFraction(settlement, maturity, CalcMath.Basis(args, 4));
				CalcMath.Check(settlement < maturity && a > 0.0 && b > 0.0);
				return (b - a) / b / years;
			});
		}
	}
}
