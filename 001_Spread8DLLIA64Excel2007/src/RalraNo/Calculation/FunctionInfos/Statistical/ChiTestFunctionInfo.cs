namespace FarPoint.CalcEngine {
	using System;
	using System.Collections.Generic;

	[Serializable]
	[ExcelFunction("ChiTest")]
	[FpCategory("Statistical")]
	public class ChiTestFunctionInfo : FunctionInfo {
		public override string Name { get { return "CHITEST"; } }
		public override int MinArgs { get { return 2; } }
		public override int MaxArgs { get { return 2; } }
		public override bool AcceptsReference(int i) {
			return true;
		}
		public override object Evaluate(object[] args) {
			return CalcMath.Evaluate(args, () => {
				int rows = CalcHelper.GetRowCount(args[0]), columns = CalcHelper.GetColumnCount(args[0]);
				CalcMath.Check(rows == CalcHelper.GetRowCount(args[1]) && columns == CalcHelper.GetColumnCount(args[1]) && rows * columns > 1, CalcError.NotAvailable);
				List<double> actual = new List<double>(), expected = new List<double>();
				CalcMath.Pairs(args[0], args[1], actual, expected);
				double chi = 0.0;
				for (int i = 0; i < actual.Count; i++) {
					CalcMath.Check(expected[i] != 0.0, CalcError.DivideByZero);
					chi += (actual[i] - expected[i]) * (actual[i] - expected[i]) / expected[i];
				}
				double df = rows > 1 && columns > 1 ? (rows - 1) * (columns - 1) : rows * columns - 1;
				return CalcMath.GammaRegularized(df / 2.0, chi / 2.0, true);
			});
		}
	}
}
