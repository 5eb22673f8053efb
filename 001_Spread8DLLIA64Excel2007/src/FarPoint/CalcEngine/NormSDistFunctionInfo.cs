namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("NormSDist")]
	[FpCategory("Statistical")]
	public class NormSDistFunctionInfo : FunctionInfo {
		public override string Name {
			get {
				return "NORMSDIST";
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
            return CalcHelper.Number(args, x => Distributions.NormS(x[0]), 0.0);
		}
	}
}
