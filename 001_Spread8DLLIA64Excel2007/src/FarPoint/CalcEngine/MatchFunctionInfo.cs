namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("Match")]
	[FpCategory("LookupandReference")]
	public class MatchFunctionInfo : FunctionInfo {
		public override string Name { get { return "MATCH"; } }
		public override int MinArgs { get { return 2; } }
		public override int MaxArgs { get { return 3; } }
		public override bool AcceptsReference(int i) {
			return i == 1;
		}
		public override bool AcceptsMissingArgument(int i) {
			return i == 2;
		}
		public override object Evaluate(object[] args) {
			object error = FunctionHelper.Error(args);
			if (error != null) {
				return error;
			}
			try {
				int type = ArgumentHelper.IsGiven(args, 2) ? Math.Sign(FunctionHelper.ToDouble(args[2])) : 1;
				int rows = CalcHelper.GetRowCount(args[1]);
				int columns = CalcHelper.GetColumnCount(args[1]);
				if (rows > 1 && columns > 1) {
					return CalcError.NotAvailable;
				}
				int found = LookupHelper.Find(args[0], args[1], rows == 1, Math.Max(rows, columns), type);
				return found < 0 ? (object)CalcError.NotAvailable : (double)(found + 1);
			} catch (InvalidCastException) {
				return CalcError.Value;
			}
		}
	}
}
