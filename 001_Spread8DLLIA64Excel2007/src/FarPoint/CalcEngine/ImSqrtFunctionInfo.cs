namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("ImSqrt")]
	[FpCategory("Engineering")]
	public class ImSqrtFunctionInfo : FunctionInfo {
		public override string Name {
			get {
				return "IMSQRT";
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
            return EngineeringHelper.Complex(args, z => EngineeringHelper.Power(z[0], 0.5));
		}
	}
}
