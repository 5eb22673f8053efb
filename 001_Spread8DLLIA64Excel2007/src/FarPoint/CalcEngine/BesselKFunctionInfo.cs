namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("BesselK")]
	[FpCategory("Engineering")]
	public class BesselKFunctionInfo : FunctionInfo {
		public override string Name {
			get {
				return "BESSELK";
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
            return CalcHelper.Number(args, x => x[0] <= 0.0 || Math.Truncate(x[1]) < 0.0 ? CalcError.Number : (object)EngineeringHelper.Bessel('K', x[0], (int)Math.Truncate(x[1])), 0.0, 0.0);
		}
	}
}
