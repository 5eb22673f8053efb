namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("Ddb")]
	[FpCategory("Financial")]
	public class DdbFunctionInfo : FunctionInfo {
		public override string Name { get { return "DDB"; } }
		public override int MinArgs { get { return 4; } }
		public override int MaxArgs { get { return 5; } }
		public override bool AcceptsMissingArgument(int i) {
			return i >= 4;
		}
		public override object Evaluate(object[] args) {
			return CalcMath.Evaluate(args, () => {
				double cost = FunctionHelper.ToDouble(args[0]), salvage = FunctionHelper.ToDouble(args[1]), life = FunctionHelper.ToDouble(args[2]), period = FunctionHelper.ToDouble(args[3]), factor = (e4.a(args, 4) ? FunctionHelper.ToDouble(args[4]) : 2.0);
				CalcMath.Check(cost >= 0.0 && salvage >= 0.0 && life > 0.0 && period > 0.0 && period <= life && factor > 0.0);
				return ((VdbFunctionInfo)FunctionInfo.VdbFunction).DecliningBalance(cost, salvage, life, period, factor);
			});
		}
	}
}
