namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("Euro")]
	[FpCategory("Financial")]
	public class EuroFunctionInfo : FunctionInfo {
		public override string Name { get { return "EURO"; } }
		public override int MinArgs { get { return 1; } }
		public override int MaxArgs { get { return 1; } }
		public override object Evaluate(object[] args) {
			return CalcMath.Evaluate(args, () => {
				string currency = FunctionHelper.ToText(args[0]).ToUpperInvariant();
				double rate = currency.Length == 3 ? FinancialMath.GetEuroRate(currency, 6) : -1.0;
				CalcMath.Check(rate > 0.0, CalcError.Value);
				return rate;
			});
		}
	}
}
