namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("Price")]
	[FpCategory("Financial")]
	public class PriceFunctionInfo : FunctionInfo {
		public override string Name { get { return "PRICE"; } }
		public override int MinArgs { get { return 6; } }
		public override int MaxArgs { get { return 7; } }
		public override bool AcceptsMissingArgument(int i) {
			return i >= 6;
		}
		public override object Evaluate(object[] args) {
			return CalcMath.Evaluate(args, () => {
				DateTime settlement = CalcMath.Date(args[0]), maturity = CalcMath.Date(args[1]);
				double rate = FunctionHelper.ToDouble(args[2]), value = FunctionHelper.ToDouble(args[3]), redemption = FunctionHelper.ToDouble(args[4]);
				int frequency = CalcMath.Frequency(args[5]), basis = CalcMath.Basis(args, 6);
				CalcMath.Check(settlement < maturity && rate >= 0.0 && value >= 0.0 && redemption > 0.0);
				return FinancialMath.Price(settlement, maturity, rate, value, redemption, frequency, basis);
			});
		}
	}
}
