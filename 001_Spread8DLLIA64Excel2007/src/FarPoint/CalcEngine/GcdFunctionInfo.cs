namespace FarPoint.CalcEngine {
	using System;
	using System.Linq;

	[Serializable]
	[ExcelFunction("Gcd")]
	[FpCategory("Mathematical")]
	public class GcdFunctionInfo : FunctionInfo {
		public override string Name {
			get {
				return "GCD";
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
            return CalcHelper.Aggregate(args, false, v => v.Any(x => x < 0.0 || x >= 9007199254740992.0) ? CalcError.Number : (object)v.Aggregate(0.0, (g, x) => CalcHelper.Gcd(g, Math.Truncate(x))));
		}
	}
}
