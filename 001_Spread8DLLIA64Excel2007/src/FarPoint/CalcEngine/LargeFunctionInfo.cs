namespace FarPoint.CalcEngine {
	using System;
	using System.Collections.Generic;
	using System.Linq;

	[Serializable]
	[ExcelFunction("Large")]
	[FpCategory("Statistical")]
	public class LargeFunctionInfo : FunctionInfo {
		public override string Name {
			get {
				return "LARGE";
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
            return error ?? CalcHelper.Result(Math.Ceiling(x[0]) < 1.0 || Math.Ceiling(x[0]) > v.Count ? CalcError.Number : (object)v[v.Count - (int)Math.Ceiling(x[0])]);
		}
	}
}
