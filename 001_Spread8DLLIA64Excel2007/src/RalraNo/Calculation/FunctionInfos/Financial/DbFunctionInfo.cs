namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("Db")]
	[FpCategory("Financial")]
	public class DbFunctionInfo : FunctionInfo {
		public override string Name { get { return "DB"; } }
		public override int MinArgs { get { return 4; } }
		public override int MaxArgs { get { return 5; } }
		public override bool AcceptsMissingArgument(int i) {
			return i >= 4;
		}
		public override object Evaluate(object[] args) {
			return CalcMath.Evaluate(args, () => {
				double cost = FunctionHelper.ToDouble(args[0]), salvage = FunctionHelper.ToDouble(args[1]), life = FunctionHelper.ToDouble(args[2]), period = Math.Truncate(FunctionHelper.ToDouble(args[3])), months = Math.Truncate((e4.a(args, 4) ? FunctionHelper.ToDouble(args[4]) : 12.0));
				CalcMath.Check(cost >= 0.0 && salvage >= 0.0 && life > 0.0 && period >= 1.0 && months >= 1.0 && months <= 12.0 && period <= life + (months < 12.0 ? 1.0 : 0.0));
				if (cost == 0.0) {
					return 0.0;
				}
				double rate = Math.Round(1.0 - Math.Pow(salvage / cost, 1.0 / life), 3, MidpointRounding.AwayFromZero);
				double depreciation = cost * rate * months / 12.0, total = depreciation;
				for (double i = 2.0; i <= period; i++) {
					depreciation = (cost - total) * rate * (i == life + 1.0 ? (12.0 - months) / 12.0 : 1.0);
					total += depreciation;
				}
				return depreciation;
			});
		}
	}
}
