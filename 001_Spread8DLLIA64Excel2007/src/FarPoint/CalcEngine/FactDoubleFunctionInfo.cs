namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("FactDouble")]
	[FpCategory("Mathematical")]
	public class FactDoubleFunctionInfo : FunctionInfo {
		public override string Name {
			get {
				return "FACTDOUBLE";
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
            return CalcHelper.Number(args, x => x[0] < -1.0 ? CalcError.Number : (object)CalcHelper.Product(2.0 - Math.Truncate(x[0]) % 2.0, Math.Truncate(x[0]), 2.0), 0.0);
		}
	}
}
