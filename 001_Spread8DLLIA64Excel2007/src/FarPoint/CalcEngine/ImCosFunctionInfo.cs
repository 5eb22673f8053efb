namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("ImCos")]
	[FpCategory("Engineering")]
	public class ImCosFunctionInfo : FunctionInfo {
		public override string Name {
			get {
				return "IMCOS";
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
            return EngineeringHelper.Complex(args, z => new double[] { Math.Cos(z[0][0]) * Math.Cosh(z[0][1]), -Math.Sin(z[0][0]) * Math.Sinh(z[0][1]) });
		}
	}
}
