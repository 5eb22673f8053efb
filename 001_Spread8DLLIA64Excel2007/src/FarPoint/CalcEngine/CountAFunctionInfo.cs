/*
 * Implements COUNTA by walking every argument element by element with CalcHelper.GetCount. Errors,
 * missing arguments and references are all accepted, so they reach the count instead of stopping
 * evaluation.
 */
namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("CountA")]
	[FpCategory("Statistical")]
	public class CountAFunctionInfo : FunctionInfo {
		public override string Name {
			get {
				return "COUNTA";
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
		public override bool AcceptsMissingArgument(int i) {
            return true;
		}
		public override bool AcceptsError(int i) {
            return true;
		}
		public override object Evaluate(object[] args) {
            int count = 0;
            foreach (object arg in args)
            {
                // Each argument contributes up to GetCount(arg) elements to the total.
                for (int i = 0; i < CalcHelper.GetCount(arg); i++)
                {
                    // Elements of a non-array argument are always counted, whatever their value,
                    // even errors. Array elements count only when non-null. For example, an array
                    // holding 5, null and "x" adds 2.
                    count += !CalcHelper.IsArray(arg) || CalcHelper.GetValueAt(arg, i) != null ? 1 : 0;
                }
            }
            return (double)count;
		}
	}
}
