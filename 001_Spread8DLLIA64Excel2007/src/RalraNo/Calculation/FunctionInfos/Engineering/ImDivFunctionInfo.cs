namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("ImDiv")]
	[FpCategory("Engineering")]
	public class ImDivFunctionInfo : FunctionInfo {
		public override string Name { get { return "IMDIV"; } }
		public override int MinArgs { get { return 2; } }
		public override int MaxArgs { get { return 2; } }
		public override object Evaluate(object[] args) {
			return CalcMath.Evaluate(args, () => {
				ComplexNumber x = CalcMath.Complex(args[0]), y = CalcMath.Complex(args[1]);
				double d = y.Real * y.Real + y.Imaginary * y.Imaginary;
				CalcMath.Check(d != 0.0);
				return CalcMath.Complex((x.Real * y.Real + x.Imaginary * y.Imaginary) / d, (x.Imaginary * y.Real - x.Real * y.Imaginary) / d, args);
			});
		}
	}
}
