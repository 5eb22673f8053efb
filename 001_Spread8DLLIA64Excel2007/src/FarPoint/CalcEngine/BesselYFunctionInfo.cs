namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("BesselY")]
	[FpCategory("Engineering")]
	public class BesselYFunctionInfo : FunctionInfo {
		public override string Name {
			get {
				return "BESSELY";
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
            return CalcHelper.Number(args, x => x[0] <= 0.0 || Math.Truncate(x[1]) < 0.0 ? CalcError.Number : (object)EngineeringHelper.Bessel('Y', x[0], (int)Math.Truncate(x[1])), 0.0, 0.0);
		}
	}
}
