namespace FarPoint.CalcEngine {
	using System;
	using System.Collections.Generic;

	[Serializable]
	[ExcelFunction("DProduct")]
	[FpCategory("Database")]
	public class DProductFunctionInfo : FunctionInfo {
		public override string Name { get { return "DPRODUCT"; } }
		public override int MinArgs { get { return 3; } }
		public override int MaxArgs { get { return 3; } }
		public override bool AcceptsReference(int i) {
			return i != 1;
		}
		public override object Evaluate(object[] args) {
			return CalcMath.Evaluate(args, () => {
				List<double> values = CalcMath.Numbers(CalcMath.Database(args));
				double product = values.Count == 0 ? 0.0 : 1.0;
				values.ForEach(v => product *= v);
				return product;
			});
		}
	}
}
