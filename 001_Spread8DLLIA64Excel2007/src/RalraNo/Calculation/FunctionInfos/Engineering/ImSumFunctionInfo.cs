namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("ImSum")]
	[FpCategory("Engineering")]
	public class ImSumFunctionInfo : FunctionInfo {
		public override string Name { get { return "IMSUM"; } }
		public override int MinArgs { get { return 1; } }
		public override int MaxArgs { get { return 255; } }
		public override bool AcceptsReference(int i) {
			return true;
		}
		public override object Evaluate(object[] args) {
			return CalcMath.Evaluate(args, () => {
				double a = 0.0, b = 0.0;
				foreach (object arg in args) {
					for (int i = 0; i < CalcHelper.GetCount(arg); i++) {
						object value = CalcHelper.IsArray(arg) ? CalcHelper.GetValueAt(arg, i) : arg;
						if (value != null || !CalcHelper.IsArray(arg)) {
							ComplexNumber z = CalcMath.Complex(value);
							double real = a + z.Real, imaginary = b + z.Imaginary;
							a = real;
							b = imaginary;
						}
					}
				}
				return CalcMath.Complex(a, b, args);
			});
		}
	}
}
