namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("Count")]
	[FpCategory("Statistical")]
	public class CountFunctionInfo : FunctionInfo {
		public override string Name { get { return "COUNT"; } }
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
					count += CalcConvert.IsNumber(CalcHelper.GetValueAt(arg, i)) ? 1.0 : 0.0;
				}
				double number;
				count += !CalcHelper.IsArray(arg) && arg != null && !(arg is CalcMissingArgument) && CalcHelper.ToNumber(arg, out number) == null ? 1.0 : 0.0;
			}
			return count;
		}
	}
}
