namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("ImSub")]
	[FpCategory("Engineering")]
	public class ImSubFunctionInfo : FunctionInfo {
		public override string Name { get { return "IMSUB"; } }
		public override int MinArgs { get { return 2; } }
		public override int MaxArgs { get { return 2; } }
		public override object Evaluate(object[] args) {
			return CalcMath.Evaluate(args, () => {
				ComplexNumber x = CalcMath.Complex(args[0]), y = CalcMath.Complex(args[1]);
				return CalcMath.Complex(x.Real - y.Real, x.Imaginary - y.Imaginary, args);
			});
		}
	}
}
