namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("ImPower")]
	[FpCategory("Engineering")]
	public class ImPowerFunctionInfo : FunctionInfo {
		public override string Name { get { return "IMPOWER"; } }
		public override int MinArgs { get { return 2; } }
		public override int MaxArgs { get { return 2; } }
		public override object Evaluate(object[] args) {
			return CalcMath.Evaluate(args, () => {
				ComplexNumber z = CalcMath.Complex(args[0]);
				double a = z.Real, b = z.Imaginary;
				double n = FunctionHelper.ToDouble(args[1]), r = Math.Pow(Math.Sqrt(a * a + b * b), n), angle = Math.Atan2(b, a) * n;
				CalcMath.Check(a != 0.0 || b != 0.0 || n > 0.0);
				return CalcMath.Complex(r * Math.Cos(angle), r * Math.Sin(angle), args);
			});
		}
	}
}
