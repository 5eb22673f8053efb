namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("AccrIntM")]
	[FpCategory("Financial")]
	public class AccrIntMFunctionInfo : FunctionInfo {
		public override string Name { get { return "ACCRINTM"; } }
		public override int MinArgs { get { return 3; } }
		public override int MaxArgs { get { return 5; } }
		public override bool AcceptsMissingArgument(int i) {
			return i >= 3;
		}
		public override object Evaluate(object[] args) {
			return CalcMath.Evaluate(args, () => {
				DateTime issue = CalcMath.Date(args[0]), settlement = CalcMath.Date(args[1]);
				double rate = FunctionHelper.ToDouble(args[2]), par = (e4.a(args, 3) ? FunctionHelper.ToDouble(args[3]) : 1000.0);
				int basis = CalcMath.Basis(args, 4);
				CalcMath.Check(rate > 0.0 && par > 0.0 && issue < settlement);
				return par * rate * CalcMath.YearFraction(issue, settlement, basis);
			});
		}
	}
}
