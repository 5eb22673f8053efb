namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("Log")]
	[FpCategory("Mathematical")]
	public class LogFunctionInfo : FunctionInfo {
		public override string Name {
			get {
				return "LOG";
			}
		}
		public override int MinArgs {
			get {
				return 1;
			}
		}
		public override int MaxArgs {
			get {
				return 2;
			}
		}
		public override bool AcceptsMissingArgument(int i) {
            return i == 1;
		}
		public override object Evaluate(object[] args) {
            return CalcHelper.Number(args, x => x[0] <= 0.0 || x[1] <= 0.0 ? CalcError.Number : x[1] == 1.0 ? CalcError.DivideByZero : (object)(Math.Log(x[0]) / Math.Log(x[1])), 0.0, 10.0);
		}
	}
}
