namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("Oct2Dec")]
	[FpCategory("Engineering")]
	public class Oct2DecFunctionInfo : FunctionInfo {
		public override string Name {
			get {
				return "OCT2DEC";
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
            return EngineeringHelper.Base(args, 8, 10);
		}
	}
}
