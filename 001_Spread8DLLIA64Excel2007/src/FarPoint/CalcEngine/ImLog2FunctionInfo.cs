namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("ImLog2")]
	[FpCategory("Engineering")]
	public class ImLog2FunctionInfo : FunctionInfo {
		public override string Name {
			get {
				return "IMLOG2";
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
            return EngineeringHelper.Complex(args, z => EngineeringHelper.Log(z[0], Math.Log(2.0)));
		}
	}
}
