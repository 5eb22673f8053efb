namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("Dec2Hex")]
	[FpCategory("Engineering")]
	public class Dec2HexFunctionInfo : FunctionInfo {
		public override string Name {
			get {
				return "DEC2HEX";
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
            return EngineeringHelper.Base(args, 10, 16);
		}
	}
}
