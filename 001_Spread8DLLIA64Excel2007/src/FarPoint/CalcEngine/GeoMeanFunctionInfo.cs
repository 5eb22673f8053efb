namespace FarPoint.CalcEngine {
	using System;
	using System.Linq;

	[Serializable]
	[ExcelFunction("GeoMean")]
	[FpCategory("Mathematical")]
	public class GeoMeanFunctionInfo : FunctionInfo {
		public override string Name {
			get {
				return "GEOMEAN";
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
            return CalcHelper.Aggregate(args, false, v => v.Count == 0 || v.Any(x => x <= 0.0) ? CalcError.Number : (object)Math.Exp(v.Average(x => Math.Log(x))));
		}
	}
}
