namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("ImSin")]
	[FpCategory("Engineering")]
	public class ImSinFunctionInfo : FunctionInfo {
		public override string Name {
			get {
				return "IMSIN";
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
            return EngineeringHelper.Complex(args, z => new double[] { Math.Sin(z[0][0]) * Math.Cosh(z[0][1]), Math.Cos(z[0][0]) * Math.Sinh(z[0][1]) });
		}
	}
}
