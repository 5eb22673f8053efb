namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("ImLn")]
	[FpCategory("Engineering")]
	public class ImLnFunctionInfo : FunctionInfo {
		public override string Name { get { return "IMLN"; } }
		public override int MinArgs { get { return 1; } }
		public override int MaxArgs { get { return 1; } }
		public override object Evaluate(object[] args) {
			return CalcMath.Evaluate(args, () => {
				ComplexNumber z = CalcMath.Complex(args[0]);
				double a = z.Real, b = z.Imaginary;
				CalcMath.Check(a != 0.0 || b != 0.0);
				return CalcMath.Complex(Math.Log(Math.Sqrt(a * a + b * b)) / 1.0, Math.Atan2(b, a) / 1.0, args);
			});
		}
	}
}
