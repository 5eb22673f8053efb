namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("HypGeomDist")]
	[FpCategory("Statistical")]
	public class HypGeomDistFunctionInfo : FunctionInfo {
		public override string Name {
			get {
				return "HYPGEOMDIST";
			}
		}
		public override int MinArgs {
			get {
				return 4;
			}
		}
		public override int MaxArgs {
			get {
				return 4;
			}
		}
		public override object Evaluate(object[] args) {
            return CalcHelper.Number(args, x => Distributions.HypGeom(Math.Truncate(x[0]), Math.Truncate(x[1]), Math.Truncate(x[2]), Math.Truncate(x[3])), 0.0, 0.0, 0.0, 0.0);
		}
	}
}
