namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("ImArgument")]
	[FpCategory("Engineering")]
	public class ImArgumentFunctionInfo : FunctionInfo {
		public override string Name { get { return "IMARGUMENT"; } }
		public override int MinArgs { get { return 1; } }
		public override int MaxArgs { get { return 1; } }
		public override object Evaluate(object[] args) {
			return CalcMath.Evaluate(args, () => {
				ComplexNumber z = CalcMath.Complex(args[0]);
				double a = z.Real, b = z.Imaginary;
				CalcMath.Check(a != 0.0 || b != 0.0, CalcError.DivideByZero);
				return Math.Atan2(b, a);
			});
		}
	}
}
