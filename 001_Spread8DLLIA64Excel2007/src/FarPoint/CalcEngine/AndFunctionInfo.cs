namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("And")]
	[FpCategory("Mathematical")]
	public class AndFunctionInfo : FunctionInfo {
		public override string Name {
			get {
				return "AND";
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
            return CalcHelper.Logical(args, false);
		}
	}
}
