/*
 * Implements SUMX2MY2 over two arrays. CalcHelper.SumPairs applies x² - y² to each pair of values
 * and sums the results, so x {2,3} and y {1,1} give 3 + 8 = 11.
 */
namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("SumX2MY2")]
	[FpCategory("Mathematical")]
	public class SumX2MY2FunctionInfo : FunctionInfo {
		public override string Name {
			get {
				return "SUMX2MY2";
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
            return CalcHelper.SumPairs(args, (x, y) => x * x - y * y);
		}
	}
}
