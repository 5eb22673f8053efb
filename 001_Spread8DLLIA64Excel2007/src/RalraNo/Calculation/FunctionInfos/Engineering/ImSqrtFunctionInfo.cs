namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("ImSqrt")]
	[FpCategory("Engineering")]
	public class ImSqrtFunctionInfo : FunctionInfo {
		public override string Name { get { return "IMSQRT"; } }
		public override int MinArgs { get { return 1; } }
		public override int MaxArgs { get { return 1; } }
		public override object Evaluate(object[] args) {
			return CalcMath.Evaluate(args, () => {
				ComplexNumber z = CalcMath.Complex(args[0]);
				double a = z.Real, b = z.Imaginary;
				double r = Math.Sqrt(Math.Sqrt(a * a + b * b)), angle = Math.Atan2(b, a) / 2.0;
				return CalcMath.Complex(r * Math.Cos(angle), r * Math.Sin(angle), args);
			});
		}
	}
}
