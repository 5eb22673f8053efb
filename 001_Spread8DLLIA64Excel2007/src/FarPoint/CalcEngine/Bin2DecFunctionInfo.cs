namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("Bin2Dec")]
	[FpCategory("Engineering")]
	public class Bin2DecFunctionInfo : FunctionInfo {
		public override string Name {
			get {
				return "BIN2DEC";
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
            return EngineeringHelper.Base(args, 2, 10);
		}
	}
}
