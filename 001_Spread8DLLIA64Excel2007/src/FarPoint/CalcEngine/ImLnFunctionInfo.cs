namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("ImLn")]
	[FpCategory("Engineering")]
	public class ImLnFunctionInfo : FunctionInfo {
		public override string Name {
			get {
				return "IMLN";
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
            return EngineeringHelper.Complex(args, z => EngineeringHelper.Log(z[0], 1.0));
		}
	}
}
