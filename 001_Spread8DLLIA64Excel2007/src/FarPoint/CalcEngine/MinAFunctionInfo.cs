namespace FarPoint.CalcEngine {
	using System;
	using System.Linq;

	[Serializable]
	[ExcelFunction("MinA")]
	[FpCategory("Mathematical")]
	public class MinAFunctionInfo : FunctionInfo {
		public override string Name {
			get {
				return "MINA";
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
            return CalcHelper.Aggregate(args, true, v => v.Count == 0 ? 0.0 : v.Min());
		}
	}
}
