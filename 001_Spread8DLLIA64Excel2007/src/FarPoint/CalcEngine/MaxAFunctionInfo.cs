namespace FarPoint.CalcEngine {
	using System;
	using System.Linq;

	[Serializable]
	[ExcelFunction("MaxA")]
	[FpCategory("Mathematical")]
	public class MaxAFunctionInfo : FunctionInfo {
		public override string Name {
			get {
				return "MAXA";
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
            return CalcHelper.Aggregate(args, true, v => v.Count == 0 ? 0.0 : v.Max());
		}
	}
}
