namespace FarPoint.CalcEngine {
	using System;
	using System.Linq;

	[Serializable]
	[ExcelFunction("DevSq")]
	[FpCategory("Statistical")]
	public class DevSqFunctionInfo : FunctionInfo {
		public override string Name {
			get {
				return "DEVSQ";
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
            return CalcHelper.Aggregate(args, false, v => v.Count == 0 ? CalcError.Number : (object)CalcHelper.SumDeviations(v, x => x * x));
		}
	}
}
