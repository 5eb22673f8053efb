namespace FarPoint.CalcEngine {
	using System;
	using System.Collections.Generic;

	[Serializable]
	[ExcelFunction("Mode")]
	[FpCategory("Statistical")]
	public class ModeFunctionInfo : FunctionInfo {
		public override string Name { get { return "MODE"; } }
		public override int MinArgs { get { return 1; } }
		public override int MaxArgs { get { return 255; } }
		public override bool AcceptsReference(int i) {
			return true;
		}
		public override object Evaluate(object[] args) {
			return CalcMath.Evaluate(args, () => {
				List<double> values = CalcMath.Numbers(args, 0, false);
				double mode = 0.0;
				int best = 1;
				foreach (double value in values) {
					int count = values.FindAll(x => x == value).Count;
					if (count > best) {
						best = count;
						mode = value;
					}
				}
				CalcMath.Check(best > 1, CalcError.NotAvailable);
				return mode;
			});
		}
	}
}
