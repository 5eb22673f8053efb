namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("ImSub")]
	[FpCategory("Engineering")]
	public class ImSubFunctionInfo : FunctionInfo {
		public override string Name {
			get {
				return "IMSUB";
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
            return EngineeringHelper.Complex(args, z => new double[] { z[0][0] - z[1][0], z[0][1] - z[1][1] });
		}
	}
}
