namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("ImDiv")]
	[FpCategory("Engineering")]
	public class ImDivFunctionInfo : FunctionInfo {
		public override string Name {
			get {
				return "IMDIV";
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
            return EngineeringHelper.Complex(args, z => z[1][0] == 0.0 && z[1][1] == 0.0 ? CalcError.Number : (object)new double[] { (z[0][0] * z[1][0] + z[0][1] * z[1][1]) / (z[1][0] * z[1][0] + z[1][1] * z[1][1]), (z[0][1] * z[1][0] - z[0][0] * z[1][1]) / (z[1][0] * z[1][0] + z[1][1] * z[1][1]) });
		}
	}
}
