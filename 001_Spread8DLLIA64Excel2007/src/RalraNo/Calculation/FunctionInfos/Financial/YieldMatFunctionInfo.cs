namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("YieldMat")]
	[FpCategory("Financial")]
	public class YieldMatFunctionInfo : FunctionInfo {
		public override string Name { get { return "YIELDMAT"; } }
		public override int MinArgs { get { return 5; } }
		public override int MaxArgs { get { return 6; } }
		public override bool AcceptsMissingArgument(int i) {
			return i >= 5;
		}
		public override object Evaluate(object[] args) {
			return CalcMath.Evaluate(args, () => {
				DateTime settlement = CalcMath.Date(args[0]), maturity = CalcMath.Date(args[1]), issue = CalcMath.Date(args[2]);
				double rate = FunctionHelper.ToDouble(args[3]), value = FunctionHelper.ToDouble(args[4]);
				int basis = CalcMath.Basis(args, 5);
				CalcMath.Check(settlement < maturity && rate >= 0.0 && value >= 0.0 && issue < settlement);
				double issueToMaturity = CalcMath.YearFraction(issue, maturity, basis), accrued = CalcMath.YearFraction(issue, settlement, basis), remaining = CalcMath.YearFraction(settlement, maturity, basis);
				double paid = value / 100.0 + accrued * rate;
				return (1.0 + issueToMaturity * rate - paid) / paid / remaining;
			});
		}
	}
}
