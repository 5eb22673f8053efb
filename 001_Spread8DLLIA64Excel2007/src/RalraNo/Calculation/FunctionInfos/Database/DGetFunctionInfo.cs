namespace FarPoint.CalcEngine {
	using System;
	using System.Collections.Generic;

	[Serializable]
	[ExcelFunction("DGet")]
	[FpCategory("Database")]
	public class DGetFunctionInfo : FunctionInfo {
		public override string Name { get { return "DGET"; } }
		public override int MinArgs { get { return 3; } }
		public override int MaxArgs { get { return 3; } }
		public override bool AcceptsReference(int i) {
			return i != 1;
		}
		public override object Evaluate(object[] args) {
			return CalcMath.Evaluate(args, () => {
				List<object> values = CalcMath.Database(args);
				CalcMath.Check(values.Count > 0, CalcError.Value);
				CalcMath.Check(values.Count == 1);
				return values[0];
			});
		}
	}
}
