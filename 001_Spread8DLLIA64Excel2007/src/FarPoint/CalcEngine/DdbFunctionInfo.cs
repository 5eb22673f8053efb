namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("Ddb")]
	[FpCategory("Financial")]
	public class DdbFunctionInfo : FunctionInfo {
		public override string Name {
			get {
				return "DDB";
			}
		}
		public override int MinArgs {
			get {
				return 4;
			}
		}
		public override int MaxArgs {
			get {
				return 5;
			}
		}
		public override bool AcceptsMissingArgument(int i) {
            return i >= 4;
		}
		public override object Evaluate(object[] args) {
            return CalcHelper.Number(args, x => x[0] < 0.0 || x[1] < 0.0 || x[2] <= 0.0 || x[3] <= 0.0 || x[4] <= 0.0 || x[3] > x[2] ? CalcError.Number : (object)((VdbFunctionInfo)FunctionInfo.VdbFunction).DecliningBalance(x[0], x[1], x[2], x[3], x[4]), 0.0, 0.0, 0.0, 0.0, 2.0);
		}
	}
}
