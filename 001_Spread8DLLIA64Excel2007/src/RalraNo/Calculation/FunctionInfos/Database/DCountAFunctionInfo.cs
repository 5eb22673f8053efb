namespace FarPoint.CalcEngine {
	using System;
	using System.Collections.Generic;

	[Serializable]
	[ExcelFunction("DCountA")]
	[FpCategory("Database")]
	public class DCountAFunctionInfo : FunctionInfo {
		public override string Name { get { return "DCOUNTA"; } }
		public override int MinArgs { get { return 3; } }
		public override int MaxArgs { get { return 3; } }
		public override bool AcceptsReference(int i) {
			return i != 1;
		}
		public override bool AcceptsMissingArgument(int i) {
			return i == 1;
		}
		public override object Evaluate(object[] args) {
			return CalcMath.Evaluate(args, () => {
				List<object> values = CalcMath.Database(args);
				return (double)(e4.a(args, 1) ? values.FindAll(v => v != null).Count : values.Count);
			});
		}
	}
}
