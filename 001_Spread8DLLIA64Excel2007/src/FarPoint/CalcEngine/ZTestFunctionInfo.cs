namespace FarPoint.CalcEngine {
	using System;
	using System.Collections.Generic;
	using System.Linq;

	[Serializable]
	[ExcelFunction("ZTest")]
	[FpCategory("Statistical")]
	public class ZTestFunctionInfo : FunctionInfo {
		public override string Name {
			get {
				return "ZTEST";
			}
		}
		public override int MinArgs {
			get {
				return 2;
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
		public override bool AcceptsMissingArgument(int i) {
            return i == 2;
		}
		public override object Evaluate(object[] args) {
            List<double> v = new List<double>();
            double[] x = { 0.0, 0.0 };
            CalcError error = CalcHelper.CollectNumbers(new object[] { args[0] }, v, false) ?? CalcHelper.ToNumbers(args, x, 1);
            v.Sort();
            return error ?? CalcHelper.Result(v.Count < (ArgumentHelper.IsGiven(args, 2) ? 1 : 2) || x[1] <= 0.0 && ArgumentHelper.IsGiven(args, 2) ? CalcError.DivideByZero : (object)(1.0 - Distributions.NormS((v.Average() - x[0]) / ((ArgumentHelper.IsGiven(args, 2) ? x[1] : Math.Sqrt((double)CalcHelper.Variance(v, true))) / Math.Sqrt(v.Count)))));
		}
	}
}
