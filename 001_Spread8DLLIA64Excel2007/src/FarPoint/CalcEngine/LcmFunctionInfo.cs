namespace FarPoint.CalcEngine {
	using System;
	using System.Linq;

	[Serializable]
	[ExcelFunction("Lcm")]
	[FpCategory("Mathematical")]
	public class LcmFunctionInfo : FunctionInfo {
		public override string Name {
			get {
				return "LCM";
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
            return CalcHelper.Aggregate(args, false, v => v.Any(x => x < 0.0 || x >= 9007199254740992.0) ? CalcError.Number : (object)v.Aggregate(1.0, (l, x) => l == 0.0 || Math.Truncate(x) == 0.0 ? 0.0 : l / CalcHelper.Gcd(l, Math.Truncate(x)) * Math.Truncate(x)));
		}
	}
}
