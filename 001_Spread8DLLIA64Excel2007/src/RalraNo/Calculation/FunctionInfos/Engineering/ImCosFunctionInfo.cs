namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("ImCos")]
	[FpCategory("Engineering")]
	public class ImCosFunctionInfo : FunctionInfo {
		public override string Name { get { return "IMCOS"; } }
		public override int MinArgs { get { return 1; } }
		public override int MaxArgs { get { return 1; } }
		public override object Evaluate(object[] args) {
			return CalcMath.Evaluate(args, () => {
				ComplexNumber z = CalcMath.Complex(args[0]);
				double a = z.Real, b = z.Imaginary;
				return CalcMath.Complex(Math.Cos(a) * Math.Cosh(b), -Math.Sin(a) * Math.Sinh(b), args);
			});
		}
	}
}
