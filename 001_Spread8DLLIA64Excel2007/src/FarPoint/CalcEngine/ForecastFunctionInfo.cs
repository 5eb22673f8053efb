namespace FarPoint.CalcEngine {
	using System;
	using System.Linq;

	[Serializable]
	[ExcelFunction("Forecast")]
	[FpCategory("Statistical")]
	public class ForecastFunctionInfo : FunctionInfo {
		public override string Name {
			get {
				return "FORECAST";
			}
		}
		public override int MinArgs {
			get {
				return 3;
			}
		}
		public override int MaxArgs {
			get {
				return 3;
			}
		}
		public override bool AcceptsReference(int i) {
            return i > 0;
		}
		public override object Evaluate(object[] args) {
            double target;
            CalcError error = CalcHelper.ToNumber(args[0], out target);
            return error ?? CalcHelper.Pairs(new object[] { args[1], args[2] }, (y, x) => CalcHelper.Deviations(x, x) == 0.0 ? CalcError.DivideByZero : (object)(y.Average() + CalcHelper.Deviations(x, y) / CalcHelper.Deviations(x, x) * (target - x.Average())));
		}
	}
}
