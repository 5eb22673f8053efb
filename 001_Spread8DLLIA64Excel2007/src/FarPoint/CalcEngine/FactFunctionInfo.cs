namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("Fact")]
	[FpCategory("Mathematical")]
	public class FactFunctionInfo : FunctionInfo {
		public override string Name {
			get {
				return "FACT";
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
            return CalcHelper.Number(args, x => x[0] < 0.0 ? CalcError.Number : (object)CalcHelper.Product(1.0, Math.Truncate(x[0]), 1.0), 0.0);
		}
	}
}
