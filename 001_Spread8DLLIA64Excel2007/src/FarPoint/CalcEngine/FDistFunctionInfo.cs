namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("FDist")]
	[FpCategory("Statistical")]
	public class FDistFunctionInfo : FunctionInfo {
		public override string Name {
			get {
				return "FDIST";
			}
		}
		public override int MinArgs {
			get {
				return 3;
			}
		}
		public override int MaxArgs {
			get {
				return 3;
			}
		}
		public override object Evaluate(object[] args) {
            return CalcHelper.Number(args, x => x[0] < 0.0 || Math.Truncate(x[1]) < 1.0 || Math.Truncate(x[2]) < 1.0 ? CalcError.Number : (object)Distributions.FDist(x[0], Math.Truncate(x[1]), Math.Truncate(x[2])), 0.0, 0.0, 0.0);
		}
	}
}
