namespace FarPoint.CalcEngine {
	using System;
	using System.Linq;

	[Serializable]
	[ExcelFunction("Product")]
	[FpCategory("Mathematical")]
	public class ProductFunctionInfo : FunctionInfo {
		public override string Name {
			get {
				return "PRODUCT";
			}
		}
		public override int MinArgs {
			get {
				return 1;
			}
		}
		public override int MaxArgs {
			get {
				return 255;
			}
		}
		public override bool AcceptsReference(int i) {
            return true;
		}
		public override object Evaluate(object[] args) {
            return CalcHelper.Aggregate(args, false, v => v.Count == 0 ? 0.0 : v.Aggregate(1.0, (p, x) => p * x));
		}
	}
}
