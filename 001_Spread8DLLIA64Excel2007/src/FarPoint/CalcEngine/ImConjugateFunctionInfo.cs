namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("ImConjugate")]
	[FpCategory("Engineering")]
	public class ImConjugateFunctionInfo : FunctionInfo {
		public override string Name {
			get {
				return "IMCONJUGATE";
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
            return EngineeringHelper.Complex(args, z => new double[] { z[0][0], -z[0][1] });
		}
	}
}
