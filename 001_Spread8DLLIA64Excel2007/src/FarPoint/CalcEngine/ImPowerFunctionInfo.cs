namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("ImPower")]
	[FpCategory("Engineering")]
	public class ImPowerFunctionInfo : FunctionInfo {
		public override string Name {
			get {
				return "IMPOWER";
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
            return EngineeringHelper.Complex(args, z => z[1][1] != 0.0 ? CalcError.Value : z[0][0] == 0.0 && z[0][1] == 0.0 && z[1][0] <= 0.0 ? CalcError.Number : (object)EngineeringHelper.Power(z[0], z[1][0]));
		}
	}
}
