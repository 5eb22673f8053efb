namespace FarPoint.CalcEngine {
	using System;
	using System.Collections.Generic;

	[Serializable]
	[ExcelFunction("TrimMean")]
	[FpCategory("Statistical")]
	public class TrimMeanFunctionInfo : FunctionInfo {
		public override string Name { get { return "TRIMMEAN"; } }
		public override int MinArgs { get { return 2; } }
		public override int MaxArgs { get { return 2; } }
		public override bool AcceptsReference(int i) {
			return i == 0;
		}
		public override object Evaluate(object[] args) {
			return CalcMath.Evaluate(args, () => {
				List<double> values = CalcMath.Numbers(args[0]);
				double percent = FunctionHelper.ToDouble(args[1]);
				CalcMath.Check(percent >= 0.0 && percent < 1.0 && values.Count > 0);
				int drop = (int)Math.Floor(values.Count * percent / 2.0);
				values.Sort();
				return CalcMath.Mean(values.GetRange(drop, values.Count - 2 * drop));
			});
		}
	}
}
