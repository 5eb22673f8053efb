namespace FarPoint.CalcEngine {
	using System;
	using System.Collections.Generic;
	using System.Linq;

	[Serializable]
	[ExcelFunction("MIrr")]
	[FpCategory("Financial")]
	public class MIrrFunctionInfo : FunctionInfo {
		public override string Name {
			get {
				return "MIRR";
			}
		}
		public override int MinArgs {
			get {
				return 3;
			}
		}
		public override int MaxArgs {
			get {
				return 3;
			}
		}
		public override bool AcceptsReference(int i) {
            return i == 0;
		}
		public override object Evaluate(object[] args) {
            List<double> flows = new List<double>();
            double[] rates = { 0.0, 0.0 };
            CalcError error = CalcHelper.CollectNumbers(new object[] { args[0] }, flows, false) ?? CalcHelper.ToNumbers(args, rates, 1);
            double positive = flows.Select((v, i) => v > 0.0 ? v / Math.Pow(1.0 + rates[1], i) : 0.0).Sum();
            double negative = flows.Select((v, i) => v < 0.0 ? v / Math.Pow(1.0 + rates[0], i) : 0.0).Sum();
            return error ?? (positive == 0.0 || negative == 0.0 ? CalcError.DivideByZero : CalcHelper.Result(Math.Pow(-positive * Math.Pow(1.0 + rates[1], flows.Count - 1.0) / negative, 1.0 / (flows.Count - 1.0)) - 1.0));
		}
	}
}
