namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("Dec2Bin")]
	[FpCategory("Engineering")]
	public class Dec2BinFunctionInfo : FunctionInfo {
		public override string Name {
			get {
				return "DEC2BIN";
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
            return EngineeringHelper.Base(args, 10, 2);
		}
	}
}
