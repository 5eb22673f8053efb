namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("Dec2Oct")]
	[FpCategory("Engineering")]
	public class Dec2OctFunctionInfo : FunctionInfo {
		public override string Name {
			get {
				return "DEC2OCT";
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
            return EngineeringHelper.Base(args, 10, 8);
		}
	}
}
