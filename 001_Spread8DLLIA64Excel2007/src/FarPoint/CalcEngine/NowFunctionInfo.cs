namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("Now")]
	[FpCategory("DateandTime")]
	public class NowFunctionInfo : FunctionInfo {
		public override string Name { get { return "NOW"; } }
		public override int MinArgs { get { return 0; } }
		public override int MaxArgs { get { return 0; } }
		public override bool IsVolatile() {
			return true;
		}
		public override object Evaluate(object[] args) {
			return DateTime.Now.ToOADate();
		}
	}
}
