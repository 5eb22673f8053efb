namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("Erfc")]
	[FpCategory("Engineering")]
	public class ErfcFunctionInfo : FunctionInfo {
		public override string Name { get { return "ERFC"; } }
		public override int MinArgs { get { return 1; } }
		public override int MaxArgs { get { return 1; } }
		public override object Evaluate(object[] args) {
			return CalcMath.Evaluate(args, () => {
				return CalcMath.Erfc(FunctionHelper.ToDouble(args[0]));
			});
		}
	}
}
