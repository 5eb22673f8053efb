namespace FarPoint.CalcEngine {
	using System;
	using System.Collections.Generic;
	using System.Linq;

	[Serializable]
	[ExcelFunction("Quartile")]
	[FpCategory("Statistical")]
	public class QuartileFunctionInfo : FunctionInfo {
		public override string Name {
			get {
				return "QUARTILE";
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
            return error ?? CalcHelper.Result(v.Count == 0 || x[0] < 0.0 || x[0] >= 5.0 ? CalcError.Number : (object)CalcHelper.Percentile(v, Math.Truncate(x[0]) / 4.0));
		}
	}
}
