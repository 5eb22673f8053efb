namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("Bin2Oct")]
	[FpCategory("Engineering")]
	public class Bin2OctFunctionInfo : FunctionInfo {
		public override string Name {
			get {
				return "BIN2OCT";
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
            return EngineeringHelper.Base(args, 2, 8);
		}
	}
}
