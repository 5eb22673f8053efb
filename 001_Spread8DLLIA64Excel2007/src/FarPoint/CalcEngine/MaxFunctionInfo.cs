namespace FarPoint.CalcEngine {
	using System;
	using System.Linq;

	[Serializable]
	[ExcelFunction("Max")]
	[FpCategory("Mathematical")]
	public class MaxFunctionInfo : FunctionInfo {
		public override string Name {
			get {
				return "MAX";
			}
		}
		public override int MinArgs {
			get {
				return 1;
			}
		}
		public override int MaxArgs {
			get {
				return 255;
			}
		}
		public override bool AcceptsReference(int i) {
            return true;
		}
		public override object Evaluate(object[] args) {
            return CalcHelper.Aggregate(args, false, v => v.Count == 0 ? 0.0 : v.Max());
		}
	}
}
