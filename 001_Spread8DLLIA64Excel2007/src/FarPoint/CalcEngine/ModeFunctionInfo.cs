namespace FarPoint.CalcEngine {
	using System;
	using System.Linq;

	[Serializable]
	[ExcelFunction("Mode")]
	[FpCategory("Statistical")]
	public class ModeFunctionInfo : FunctionInfo {
		public override string Name {
			get {
				return "MODE";
			}
		}
		public override int MinArgs {
			get {
				return 1;
			}
		}
		public override int MaxArgs {
			get {
				return 255;
			}
		}
		public override bool AcceptsReference(int i) {
            return true;
		}
		public override object Evaluate(object[] args) {
            return CalcHelper.Aggregate(args, false, v => v.GroupBy(x => x).Where(g => g.Count() > 1).OrderByDescending(g => g.Count()).Select(g => (object)g.Key).FirstOrDefault() ?? CalcError.NotAvailable);
		}
	}
}
