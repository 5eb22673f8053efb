namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("FvSchedule")]
	[FpCategory("Financial")]
	public class FvScheduleFunctionInfo : FunctionInfo {
		public override string Name { get { return "FVSCHEDULE"; } }
		public override int MinArgs { get { return 2; } }
		public override int MaxArgs { get { return 2; } }
		public override bool AcceptsReference(int i) {
			return i == 1;
		}
		public override object Evaluate(object[] args) {
			return CalcMath.Evaluate(args, () => {
				double result = FunctionHelper.ToDouble(args[0]);
				for (int i = 0; i < CalcHelper.GetCount(args[1]); i++) {
					object rate = CalcHelper.GetValueAt(args[1], i);
					CalcMath.Check(!(rate is CalcError), rate as CalcError);
					result *= 1.0 + FunctionHelper.ToDouble(rate);
				}
				return result;
			});
		}
	}
}
