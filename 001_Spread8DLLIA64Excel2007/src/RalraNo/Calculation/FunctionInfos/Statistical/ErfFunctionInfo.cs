namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("Erf")]
	[FpCategory("Engineering")]
	public class ErfFunctionInfo : FunctionInfo {
		public override string Name { get { return "ERF"; } }
		public override int MinArgs { get { return 1; } }
		public override int MaxArgs { get { return 2; } }
		public override bool AcceptsMissingArgument(int i) {
			return i >= 1;
		}
		public override object Evaluate(object[] args) {
			return CalcMath.Evaluate(args, () => {
				return e4.a(args, 1) ? CalcMath.Erf(FunctionHelper.ToDouble(args[1])) - CalcMath.Erf(FunctionHelper.ToDouble(args[0])) : CalcMath.Erf(FunctionHelper.ToDouble(args[0]));
			});
		}
	}
}
