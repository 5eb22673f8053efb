namespace FarPoint.CalcEngine {
	using System;
	using System.Linq;

	[Serializable]
	[ExcelFunction("AveDev")]
	[FpCategory("Mathematical")]
	public class AveDevFunctionInfo : FunctionInfo {
		public override string Name {
			get {
				return "AVEDEV";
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
            return CalcHelper.Aggregate(args, false, v => v.Count == 0 ? CalcError.Number : (object)(CalcHelper.SumDeviations(v, Math.Abs) / v.Count));
		}
	}
}
