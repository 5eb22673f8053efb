namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("ImSin")]
	[FpCategory("Engineering")]
	public class ImSinFunctionInfo : FunctionInfo {
		public override string Name { get { return "IMSIN"; } }
		public override int MinArgs { get { return 1; } }
		public override int MaxArgs { get { return 1; } }
		public override object Evaluate(object[] args) {
			return CalcMath.Evaluate(args, () => {
				ComplexNumber z = CalcMath.Complex(args[0]);
				double a = z.Real, b = z.Imaginary;
				return CalcMath.Complex(Math.Sin(a) * Math.Cosh(b), Math.Cos(a) * Math.Sinh(b), args);
			});
		}
	}
}
