namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("Or")]
	[FpCategory("Logical")]
	public class OrFunctionInfo : FunctionInfo {
		public override string Name {
			get {
				return "OR";
			}
		}
		public override int MinArgs {
			get {
				return 1;
			}
		}
		public override int MaxArgs {
			get {
				return 255;
			}
		}
		public override bool AcceptsReference(int i) {
            return true;
		}
		public override object Evaluate(object[] args) {
            return CalcHelper.Logical(args, true);
		}
	}
}
