namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("ImArgument")]
	[FpCategory("Engineering")]
	public class ImArgumentFunctionInfo : FunctionInfo {
		public override string Name {
			get {
				return "IMARGUMENT";
			}
		}
		public override int MinArgs {
			get {
				return 1;
			}
		}
		public override int MaxArgs {
			get {
				return 1;
			}
		}
		public override object Evaluate(object[] args) {
            return EngineeringHelper.Complex(args, z => z[0][0] == 0.0 && z[0][1] == 0.0 ? CalcError.DivideByZero : (object)Math.Atan2(z[0][1], z[0][0]));
		}
	}
}
