namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("Euro")]
	[FpCategory("Financial")]
	public class EuroFunctionInfo : FunctionInfo {
		public override string Name {
			get {
				return "EURO";
			}
		}
		public override int MinArgs {
			get {
				return 1;
			}
		}
		public override int MaxArgs {
			get {
				return 1;
			}
		}
		public override object Evaluate(object[] args) {
            string code;
            CalcError error = CalcHelper.ToText(args[0], out code);
            double rate = error == null && code.Length == 3 ? FinancialMath.GetEuroRate(code.ToUpperInvariant(), 15) : -1.0;
            return error ?? (rate < 0.0 ? CalcError.Value : (object)rate);
		}
	}
}
