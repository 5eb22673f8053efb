namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("Not")]
	[FpCategory("Logical")]
	public class NotFunctionInfo : FunctionInfo {
		public override string Name {
			get {
				return "NOT";
			}
		}
		public override int MinArgs {
			get {
				return 1;
			}
		}
		public override int MaxArgs {
			get {
				return 1;
			}
		}
		public override object Evaluate(object[] args) {
            bool value;
            CalcError error = CalcHelper.ToBool(args[0], out value);
            return error ?? (object)!value;
		}
	}
}
