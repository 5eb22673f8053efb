namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("BesselI")]
	[FpCategory("Engineering")]
	public class BesselIFunctionInfo : FunctionInfo {
		public override string Name {
			get {
				return "BESSELI";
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
            return CalcHelper.Number(args, x => Math.Truncate(x[1]) < 0.0 ? CalcError.Number : (object)EngineeringHelper.Bessel('I', x[0], (int)Math.Truncate(x[1])), 0.0, 0.0);
		}
	}
}
