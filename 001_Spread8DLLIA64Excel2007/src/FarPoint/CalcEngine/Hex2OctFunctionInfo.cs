namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("Hex2Oct")]
	[FpCategory("Engineering")]
	public class Hex2OctFunctionInfo : FunctionInfo {
		public override string Name {
			get {
				return "HEX2OCT";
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
            return EngineeringHelper.Base(args, 16, 8);
		}
	}
}
