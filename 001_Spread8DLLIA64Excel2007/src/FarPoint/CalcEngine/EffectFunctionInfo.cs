namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("Effect")]
	[FpCategory("Financial")]
	public class EffectFunctionInfo : FunctionInfo {
		public override string Name {
			get {
				return "EFFECT";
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
		public override object Evaluate(object[] args) {
            return CalcHelper.Number(args, x => x[0] <= 0.0 || Math.Truncate(x[1]) < 1.0 ? CalcError.Number : (object)(Math.Pow(1.0 + x[0] / Math.Truncate(x[1]), Math.Truncate(x[1])) - 1.0), 0.0, 0.0);
		}
	}
}
