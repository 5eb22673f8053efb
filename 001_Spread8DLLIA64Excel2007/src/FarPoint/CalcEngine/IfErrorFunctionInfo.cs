namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("IfError")]
	[FpCategory("Logical")]
	public class IfErrorFunctionInfo : FunctionInfo {
		public override string Name {
			get {
				return "IFERROR";
			}
		}
		public override int MinArgs {
			get {
				return 2;
			}
		}
		public override int MaxArgs {
			get {
				return 2;
			}
		}
		public override bool AcceptsReference(int i) {
            return true;
		}
		public override bool AcceptsError(int i) {
            return i == 0;
		}
		public override object Evaluate(object[] args) {
            return CalcHelper.ToScalar(args[0]) is CalcError ? args[1] : args[0];
		}
	}
}
