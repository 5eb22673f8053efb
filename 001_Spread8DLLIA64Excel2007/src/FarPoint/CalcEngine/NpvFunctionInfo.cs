namespace FarPoint.CalcEngine {
	using System;
	using System.Collections.Generic;
	using System.Linq;

	[Serializable]
	[ExcelFunction("Npv")]
	[FpCategory("Financial")]
	public class NpvFunctionInfo : FunctionInfo {
		public override string Name {
			get {
				return "NPV";
			}
		}
		public override int MinArgs {
			get {
				return 2;
			}
		}
		public override int MaxArgs {
			get {
				return 255;
			}
		}
		public override bool AcceptsReference(int i) {
            return i > 0;
		}
		public override object Evaluate(object[] args) {
            List<double> values = new List<double>();
            double rate;
            CalcError error = CalcHelper.ToNumber(args[0], out rate) ?? CalcHelper.CollectNumbers(args, 1, values, false, false);
            return error ?? (rate == -1.0 ? CalcError.DivideByZero : CalcHelper.Result(values.Select((v, i) => v / Math.Pow(1.0 + rate, i + 1.0)).Sum()));
		}
	}
}
