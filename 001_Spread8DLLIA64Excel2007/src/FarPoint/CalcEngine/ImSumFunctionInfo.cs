namespace FarPoint.CalcEngine {
	using System;
	using System.Linq;

	[Serializable]
	[ExcelFunction("ImSum")]
	[FpCategory("Engineering")]
	public class ImSumFunctionInfo : FunctionInfo {
		public override string Name {
			get {
				return "IMSUM";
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
            return EngineeringHelper.Complex(args, z => z.Aggregate(new double[] { 0.0, 0.0 }, (s, a) => new double[] { s[0] + a[0], s[1] + a[1] }));
		}
	}
}
