namespace FarPoint.CalcEngine {
	using System;
	using System.Linq;

	[Serializable]
	[ExcelFunction("ImProduct")]
	[FpCategory("Engineering")]
	public class ImProductFunctionInfo : FunctionInfo {
		public override string Name {
			get {
				return "IMPRODUCT";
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
            return EngineeringHelper.Complex(args, z => z.Aggregate(new double[] { 1.0, 0.0 }, EngineeringHelper.Multiply));
		}
	}
}
