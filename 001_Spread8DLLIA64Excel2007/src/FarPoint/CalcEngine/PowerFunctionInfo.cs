namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("Power")]
	[FpCategory("Mathematical")]
	public class PowerFunctionInfo : FunctionInfo {
		public override string Name {
			get {
				return "POWER";
			}
		}
		public override int MinArgs {
			get {
				return 2;
			}
		}
		public override int MaxArgs {
			get {
				return 2;
			}
		}
		public override object Evaluate(object[] args) {
            return BinaryOperatorInfo.ExponentOperator.Evaluate(args[0], args[1]);
		}
	}
}
