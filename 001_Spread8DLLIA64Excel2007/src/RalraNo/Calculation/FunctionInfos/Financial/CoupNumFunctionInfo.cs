namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("CoupNum")]
	[FpCategory("Financial")]
	public class CoupNumFunctionInfo : FunctionInfo {
		public override string Name { get { return "COUPNUM"; } }
		public override int MinArgs { get { return 3; } }
		public override int MaxArgs { get { return 4; } }
		public override bool AcceptsMissingArgument(int i) {
			return i >= 3;
		}
		public override object Evaluate(object[] args) {
			return CalcMath.Evaluate(args, () => {
				DateTime settlement = CalcMath.Date(args[0]), maturity = CalcMath.Date(args[1]);
				int frequency = CalcMath.Frequency(args[2]), basis = CalcMath.Basis(args, 3);
				CalcMath.Check(settlement < maturity);
				return (double)FinancialMath.CouponCount(settlement, maturity, frequency);
			});
		}
	}
}
