namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("If")]
	[FpCategory("Logical")]
	public class IfFunctionInfo : FunctionInfo {
		public override string Name {
			get {
				return "IF";
			}
		}
		public override int MinArgs {
			get {
				return 2;
			}
		}
		public override int MaxArgs {
			get {
				return 3;
			}
		}
		public override bool AcceptsReference(int i) {
            return i > 0;
		}
		public override bool AcceptsMissingArgument(int i) {
            return i > 0;
		}
		public override bool AcceptsError(int i) {
            return i > 0;
		}
		public override object Evaluate(object[] args) {
            bool condition;
            CalcError error = CalcHelper.ToBool(args[0], out condition);
            int index = condition ? 1 : 2;
            if (error != null)
            {
                return error;
            }
            return index < args.Length ? (args[index] is CalcMissingArgument ? 0.0 : args[index]) : (object)false;
		}
	}
}
