/*
 * Implements SUMXMY2 over two arrays. CalcHelper.SumPairs applies (x - y)² to each pair of values
 * and sums the results, so x {2,3} and y {1,1} give 1 + 4 = 5.
 */
namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("SumXMY2")]
	[FpCategory("Mathematical")]
	public class SumXMY2FunctionInfo : FunctionInfo {
		public override string Name {
			get {
				return "SUMXMY2";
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
		public override bool AcceptsReference(int i) {
            return true;
		}
		public override object Evaluate(object[] args) {
            return CalcHelper.SumPairs(args, (x, y) => (x - y) * (x - y));
		}
	}
}
