namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("ImConjugate")]
	[FpCategory("Engineering")]
	public class ImConjugateFunctionInfo : FunctionInfo {
		public override string Name { get { return "IMCONJUGATE"; } }
		public override int MinArgs { get { return 1; } }
		public override int MaxArgs { get { return 1; } }
		public override object Evaluate(object[] args) {
			return CalcMath.Evaluate(args, () => {
				ComplexNumber z = CalcMath.Complex(args[0]);
				double a = z.Real, b = z.Imaginary;
				return CalcMath.Complex(a, -b, args);
			});
		}
	}
}
