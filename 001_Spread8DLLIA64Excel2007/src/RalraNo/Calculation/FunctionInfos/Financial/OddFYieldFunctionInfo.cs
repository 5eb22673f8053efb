namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("OddFYield")]
	[FpCategory("Financial")]
	public class OddFYieldFunctionInfo : FunctionInfo {
		public override string Name { get { return "ODDFYIELD"; } }
		public override int MinArgs { get { return 8; } }
		public override int MaxArgs { get { return 9; } }
		public override bool AcceptsMissingArgument(int i) {
			return i >= 8;
		}
		public override object Evaluate(object[] args) {
			return CalcMath.Evaluate(args, () => {
				DateTime settlement = CalcMath.Date(args[0]), maturity = CalcMath.Date(args[1]), issue = CalcMath.Date(args[2]), first = CalcMath.Date(args[3]);
				double rate = FunctionHelper.ToDouble(args[4]), value = FunctionHelper.ToDouble(args[5]), redemption = FunctionHelper.ToDouble(args[6]);
				int frequency = CalcMath.Frequency(args[7]), basis = CalcMath.Basis(args, 8);
				CalcMath.Check(issue < settlement && settlement < first && first < maturity && rate >= 0.0 && value >= 0.0 && redemption > 0.0);
				return CalcMath.Root(y => FinancialMath.OddFirstPrice(settlement, maturity, issue, first, rate, y, redemption, frequency, basis) - value, 0.1);
			});
		}
	}
}
