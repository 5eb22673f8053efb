namespace FarPoint.CalcEngine {
	using System;
	using System.Collections.Generic;
	using System.Linq;

	[Serializable]
	[ExcelFunction("Percentile")]
	[FpCategory("Statistical")]
	public class PercentileFunctionInfo : FunctionInfo {
		public override string Name {
			get {
				return "PERCENTILE";
			}
		}
		public override int MinArgs {
			get {
				return 2;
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
		public override object Evaluate(object[] args) {
            List<double> v = new List<double>();
            double[] x = { 0.0 };
            CalcError error = CalcHelper.CollectNumbers(new object[] { args[0] }, v, false) ?? CalcHelper.ToNumbers(args, x, 1);
            v.Sort();
            return error ?? CalcHelper.Result(v.Count == 0 || x[0] < 0.0 || x[0] > 1.0 ? CalcError.Number : (object)CalcHelper.Percentile(v, x[0]));
		}
	}
}
