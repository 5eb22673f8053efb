namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("ImAbs")]
	[FpCategory("Engineering")]
	public class ImAbsFunctionInfo : FunctionInfo {
		public override string Name { get { return "IMABS"; } }
		public override int MinArgs { get { return 1; } }
		public override int MaxArgs { get { return 1; } }
		public override object Evaluate(object[] args) {
			return CalcMath.Evaluate(args, () => {
				ComplexNumber z = CalcMath.Complex(args[0]);
				double a = z.Real, b = z.Imaginary;
				return Math.Sqrt(a * a + b * b);
			});
		}
	}
}
