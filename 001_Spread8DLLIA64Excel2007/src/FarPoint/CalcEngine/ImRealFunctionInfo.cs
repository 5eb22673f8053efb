namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("ImReal")]
	[FpCategory("Engineering")]
	public class ImRealFunctionInfo : FunctionInfo {
		public override string Name {
			get {
				return "IMREAL";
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
            return EngineeringHelper.Complex(args, z => z[0][0]);
		}
	}
}
