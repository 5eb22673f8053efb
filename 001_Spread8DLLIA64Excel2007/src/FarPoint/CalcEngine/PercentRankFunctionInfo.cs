namespace FarPoint.CalcEngine {
	using System;
	using System.Collections.Generic;
	using System.Linq;

	[Serializable]
	[ExcelFunction("PercentRank")]
	[FpCategory("Statistical")]
	public class PercentRankFunctionInfo : FunctionInfo {
		public override string Name {
			get {
				return "PERCENTRANK";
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
            double[] x = { 0.0, 3.0 };
            CalcError error = CalcHelper.CollectNumbers(new object[] { args[0] }, v, false) ?? CalcHelper.ToNumbers(args, x, 1);
            v.Sort();
            return error ?? CalcHelper.Result(CalcHelper.PercentRank(v, x[0], x[1]));
		}
	}
}
