namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("CoupPcd")]
	[FpCategory("Financial")]
	public class CoupPcdFunctionInfo : FunctionInfo {
		public override string Name { get { return "COUPPCD"; } }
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
				return FinancialMath.PreviousCouponDate(settlement, maturity, frequency);
			});
		}
	}
}
