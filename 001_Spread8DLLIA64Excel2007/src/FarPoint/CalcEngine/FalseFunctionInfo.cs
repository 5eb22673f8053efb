namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("False")]
	[FpCategory("Logical")]
	public class FalseFunctionInfo : FunctionInfo {
		public override string Name {
			get {
				return "FALSE";
			}
		}
		public override int MinArgs {
			get {
				return 0;
			}
		}
		public override int MaxArgs {
			get {
				return 0;
			}
		}
		public override object Evaluate(object[] args) {
            return false;
		}
	}
}
