namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("Complex")]
	[FpCategory("Engineering")]
	public class ComplexFunctionInfo : FunctionInfo {
		public override string Name { get { return "COMPLEX"; } }
		public override int MinArgs { get { return 2; } }
		public override int MaxArgs { get { return 3; } }
		public override bool AcceptsMissingArgument(int i) {
			return i >= 2;
		}
		public override object Evaluate(object[] args) {
			return CalcMath.Evaluate(args, () => {
				string suffix = e4.a(args, 2) ? FunctionHelper.ToText(args[2]) : "i";
				suffix = suffix.Length == 0 ? "i" : suffix;
				CalcMath.Check(suffix == "i" || suffix == "j", CalcError.Value);
				return ComplexConverter.ToResult(new ComplexNumber(FunctionHelper.ToDouble(args[0]), FunctionHelper.ToDouble(args[1])), suffix);
			});
		}
	}
}
