namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("HLookup")]
	[FpCategory("LookupandReference")]
	public class HLookupFunctionInfo : FunctionInfo {
		public override string Name { get { return "HLOOKUP"; } }
		public override int MinArgs { get { return 3; } }
		public override int MaxArgs { get { return 4; } }
		public override bool AcceptsReference(int i) {
			return i == 1;
		}
		public override bool AcceptsMissingArgument(int i) {
			return i == 3;
		}
		public override object Evaluate(object[] args) {
			return LookupHelper.TableLookup(args, true);
		}
	}
}
