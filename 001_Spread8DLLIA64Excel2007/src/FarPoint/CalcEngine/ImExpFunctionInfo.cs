namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("ImExp")]
	[FpCategory("Engineering")]
	public class ImExpFunctionInfo : FunctionInfo {
		public override string Name {
			get {
				return "IMEXP";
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
            return EngineeringHelper.Complex(args, z => new double[] { Math.Exp(z[0][0]) * Math.Cos(z[0][1]), Math.Exp(z[0][0]) * Math.Sin(z[0][1]) });
		}
	}
}
