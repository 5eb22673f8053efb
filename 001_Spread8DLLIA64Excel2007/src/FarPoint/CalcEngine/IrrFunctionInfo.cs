namespace FarPoint.CalcEngine {
	using System;
	using System.Collections.Generic;
	using System.Linq;

	[Serializable]
	[ExcelFunction("Irr")]
	[FpCategory("Financial")]
	public class IrrFunctionInfo : FunctionInfo {
		public override string Name {
			get {
				return "IRR";
			}
		}
		public override int MinArgs {
			get {
				return 1;
			}
		}
		public override int MaxArgs {
			get {
				return 2;
			}
		}
		public override bool AcceptsReference(int i) {
            return i == 0;
		}
		public override bool AcceptsMissingArgument(int i) {
            return i == 1;
		}
		public override object Evaluate(object[] args) {
            List<double> flows = new List<double>();
            double[] guess = { 0.1 };
            CalcError error = FinancialHelper.CashFlows(args[0], flows) ?? CalcHelper.ToNumbers(args, guess, 1);
            return error ?? CalcHelper.Result(FinancialHelper.Solve(rate => flows.Select((v, i) => v / Math.Pow(1.0 + rate, i)).Sum(), guess[0]));
		}
	}
}
