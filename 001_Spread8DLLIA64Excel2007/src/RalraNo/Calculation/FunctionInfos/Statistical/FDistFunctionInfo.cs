namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("FDist")]
	[FpCategory("Statistical")]
	public class FDistFunctionInfo : FunctionInfo {
		public override string Name { get { return "FDIST"; } }
		public override int MinArgs { get { return 3; } }
		public override int MaxArgs { get { return 3; } }
		public override object Evaluate(object[] args) {
			return CalcMath.Evaluate(args, () => {
				double x = FunctionHelper.ToDouble(args[0]), df1 = Math.Truncate(FunctionHelper.ToDouble(args[1])), df2 = Math.Truncate(FunctionHelper.ToDouble(args[2]));
				CalcMath.Check(x >= 0.0 && df1 >= 1.0 && df2 >= 1.0 && df1 < 1E10 && df2 < 1E10);
				return CalcMath.FTail(x, df1, df2);
			});
		}
	}
}
