namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("MRound")]
	[FpCategory("Mathematical")]
	public class MRoundFunctionInfo : FunctionInfo {
		public override string Name {
			get {
				return "MROUND";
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
            return CalcHelper.Number(args, x => x[1] == 0.0 ? 0.0 : x[0] * x[1] < 0.0 ? CalcError.Number : (object)CalcHelper.Multiple(x[0], x[1], q => Math.Round(q, MidpointRounding.AwayFromZero)), 0.0, 0.0);
		}
	}
}
