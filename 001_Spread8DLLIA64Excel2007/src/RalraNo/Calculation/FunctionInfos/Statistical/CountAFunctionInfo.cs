namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("CountA")]
	[FpCategory("Statistical")]
	public class CountAFunctionInfo : FunctionInfo {
		public override string Name { get { return "COUNTA"; } }
		public override int MinArgs { get { return 1; } }
		public override int MaxArgs { get { return 255; } }
		public override bool AcceptsReference(int i) {
			return true;
		}
		public override bool AcceptsError(int i) {
			return true;
		}
		public override object Evaluate(object[] args) {
			double count = 0.0;
			foreach (object arg in args) {
				for (int i = 0; CalcHelper.IsArray(arg) && i < CalcHelper.GetCount(arg); i++) {
					count += CalcHelper.GetValueAt(arg, i) != null ? 1.0 : 0.0;
				}
				count += !CalcHelper.IsArray(arg) && arg != null && !(arg is CalcMissingArgument) ? 1.0 : 0.0;
			}
			return count;
		}
	}
}
