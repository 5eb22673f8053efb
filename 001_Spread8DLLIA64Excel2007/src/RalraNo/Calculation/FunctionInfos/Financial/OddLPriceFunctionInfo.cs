namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("OddLPrice")]
	[FpCategory("Financial")]
	public class OddLPriceFunctionInfo : FunctionInfo {
		public override string Name { get { return "ODDLPRICE"; } }
		public override int MinArgs { get { return 7; } }
		public override int MaxArgs { get { return 8; } }
		public override bool AcceptsMissingArgument(int i) {
			return i >= 7;
		}
		public override object Evaluate(object[] args) {
			return CalcMath.Evaluate(args, () => {
				DateTime settlement = CalcMath.Date(args[0]), maturity = CalcMath.Date(args[1]), last = CalcMath.Date(args[2]);
				double rate = FunctionHelper.ToDouble(args[3]), value = FunctionHelper.ToDouble(args[4]), redemption = FunctionHelper.ToDouble(args[5]);
				int frequency = CalcMath.Frequency(args[6]), basis = CalcMath.Basis(args, 7);
				CalcMath.Check(last < settlement && settlement < maturity && rate >= 0.0 && value >= 0.0 && redemption > 0.0);
				return CalcMath.OddLastPrice(settlement, maturity, last, rate, value, redemption, frequency, basis);
			});
		}
	}
}
