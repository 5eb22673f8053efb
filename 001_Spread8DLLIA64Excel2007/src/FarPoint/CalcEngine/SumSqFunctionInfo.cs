/*
 * Implements SUMSQ. CalcHelper.Aggregate collects the numbers from up to 255 arguments, with
 * references allowed, and the lambda adds their squares, so 3 and 4 give 25.
 */
namespace FarPoint.CalcEngine {
	using System;
	using System.Linq;

	[Serializable]
	[ExcelFunction("SumSq")]
	[FpCategory("Mathematical")]
	public class SumSqFunctionInfo : FunctionInfo {
		public override string Name {
			get {
				return "SUMSQ";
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
            return CalcHelper.Aggregate(args, false, v => v.Sum(x => x * x));
		}
	}
}
