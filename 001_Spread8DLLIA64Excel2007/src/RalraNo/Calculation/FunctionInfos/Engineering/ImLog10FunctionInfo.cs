namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("ImLog10")]
	[FpCategory("Engineering")]
	public class ImLog10FunctionInfo : FunctionInfo {
		public override string Name { get { return "IMLOG10"; } }
		public override int MinArgs { get { return 1; } }
		public override int MaxArgs { get { return 1; } }
		public override object Evaluate(object[] args) {
			return CalcMath.Evaluate(args, () => {
				ComplexNumber z = CalcMath.Complex(args[0]);
				double a = z.Real, b = z.Imaginary;
				CalcMath.Check(a != 0.0 || b != 0.0);
				return CalcMath.Complex(Math.Log(Math.Sqrt(a * a + b * b)) / Math.Log(10.0), Math.Atan2(b, a) / Math.Log(10.0), args);
			});
		}
	}
}
