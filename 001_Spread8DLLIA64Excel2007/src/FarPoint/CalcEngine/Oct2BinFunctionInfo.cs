namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("Oct2Bin")]
	[FpCategory("Engineering")]
	public class Oct2BinFunctionInfo : FunctionInfo {
		public override string Name {
			get {
				return "OCT2BIN";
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
            return EngineeringHelper.Base(args, 8, 2);
		}
	}
}
