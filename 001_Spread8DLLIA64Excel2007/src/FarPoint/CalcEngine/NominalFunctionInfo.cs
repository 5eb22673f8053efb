namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("Nominal")]
	[FpCategory("Financial")]
	public class NominalFunctionInfo : FunctionInfo {
		public override string Name {
			get {
				return "NOMINAL";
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
		public override object Evaluate(object[] args) {
            return CalcHelper.Number(args, x => x[0] <= 0.0 || Math.Truncate(x[1]) < 1.0 ? CalcError.Number : (object)((Math.Pow(x[0] + 1.0, 1.0 / Math.Truncate(x[1])) - 1.0) * Math.Truncate(x[1])), 0.0, 0.0);
		}
	}
}
