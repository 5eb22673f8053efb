namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("ImAbs")]
	[FpCategory("Engineering")]
	public class ImAbsFunctionInfo : FunctionInfo {
		public override string Name {
			get {
				return "IMABS";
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
            return EngineeringHelper.Complex(args, z => Math.Sqrt(z[0][0] * z[0][0] + z[0][1] * z[0][1]));
		}
	}
}
