namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("Hex2Dec")]
	[FpCategory("Engineering")]
	public class Hex2DecFunctionInfo : FunctionInfo {
		public override string Name {
			get {
				return "HEX2DEC";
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
            return EngineeringHelper.Base(args, 16, 10);
		}
	}
}
