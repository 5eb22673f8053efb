namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("AccrInt")]
	[FpCategory("Financial")]
	public class AccrIntFunctionInfo : FunctionInfo {
		public override string Name { get { return "ACCRINT"; } }
		public override int MinArgs { get { return 6; } }
		public override int MaxArgs { get { return 8; } }
		public override bool AcceptsMissingArgument(int i) {
			return i >= 6;
		}
		public override object Evaluate(object[] args) {
			return CalcMath.Evaluate(args, () => {
				DateTime issue = CalcMath.Date(args[0]), first = CalcMath.Date(args[1]), settlement = CalcMath.Date(args[2]);
				double rate = FunctionHelper.ToDouble(args[3]), par = FunctionHelper.ToDouble(args[4]);
				CalcMath.Frequency(args[5]);
				int basis = CalcMath.Basis(args, 6);
				CalcMath.Check(rate > 0.0 && par > 0.0 && issue < settlement);
				bool fromIssue = !e4.a(args, 7) || FunctionHelper.ToBool(args[7]) || settlement <= first;
				return par * rate * CalcMath.YearFraction(fromIssue ? issue : first, settlement, basis);
			});
		}
	}
}
