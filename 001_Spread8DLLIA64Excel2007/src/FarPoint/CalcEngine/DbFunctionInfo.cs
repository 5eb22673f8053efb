namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("Db")]
	[FpCategory("Financial")]
	public class DbFunctionInfo : FunctionInfo {
		public override string Name {
			get {
				return "DB";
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
            return CalcHelper.Number(args, x => x[0] < 0.0 || x[1] < 0.0 || x[2] <= 0.0 || Math.Truncate(x[3]) < 1.0 || x[4] < 1.0 || x[4] > 12.0 || Math.Truncate(x[3]) > x[2] + (x[4] < 12.0 ? 1.0 : 0.0) ? CalcError.Number : (object)FinancialHelper.FixedDeclining(x[0], x[1], x[2], Math.Truncate(x[3]), Math.Truncate(x[4])), 0.0, 0.0, 0.0, 0.0, 12.0);
		}
	}
}
