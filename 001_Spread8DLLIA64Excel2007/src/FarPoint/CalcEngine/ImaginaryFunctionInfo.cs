namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("Imaginary")]
	[FpCategory("Engineering")]
	public class ImaginaryFunctionInfo : FunctionInfo {
		public override string Name {
			get {
				return "IMAGINARY";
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
            return EngineeringHelper.Complex(args, z => z[0][1]);
		}
	}
}
