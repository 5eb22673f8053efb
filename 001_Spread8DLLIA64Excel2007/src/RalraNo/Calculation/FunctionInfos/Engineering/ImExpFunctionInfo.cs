namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("ImExp")]
	[FpCategory("Engineering")]
	public class ImExpFunctionInfo : FunctionInfo {
		public override string Name { get { return "IMEXP"; } }
		public override int MinArgs { get { return 1; } }
		public override int MaxArgs { get { return 1; } }
		public override object Evaluate(object[] args) {
			return CalcMath.Evaluate(args, () => {
				ComplexNumber z = CalcMath.Complex(args[0]);
				double a = z.Real, b = z.Imaginary;
				return CalcMath.Complex(Math.Exp(a) * Math.Cos(b), Math.Exp(a) * Math.Sin(b), args);
			});
		}
	}
}
