namespace FarPoint.CalcEngine {
	using System;
	using System.Collections.Generic;

	[Serializable]
	[ExcelFunction("DCount")]
	[FpCategory("Database")]
	public class DCountFunctionInfo : FunctionInfo {
		public override string Name { get { return "DCOUNT"; } }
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
				return (double)(e4.a(args, 1) ? CalcMath.Numbers(values).Count : values.Count);
			});
		}
	}
}
