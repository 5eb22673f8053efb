/*
 * Returns true only when its argument is null. An empty string or an error gives false.
 */
namespace FarPoint.CalcEngine {
	using System;

    [Serializable]
    [ExcelFunction("IsBlank")]
    [FpCategory("Information")]
	public class IsBlankFunctionInfo : FunctionInfo {
		public override string Name {
			get {
				return "ISBLANK";
			}
		}
		public override int MinArgs {
			get {
				return 1;
			}
		}
		public override int MaxArgs {
			get {
				return 1;
			}
		}
		/// <summary>
		/// Lets an error argument reach Evaluate, where it gives false instead of propagating.
		/// </summary>
		public override bool AcceptsError(int i) {
            return true;
		}
		public override object Evaluate(object[] args){
            return args[0] == null;
		}
	}
}
