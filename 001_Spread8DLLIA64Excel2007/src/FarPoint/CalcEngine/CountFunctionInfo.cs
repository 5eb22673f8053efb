/*
 * Implements COUNT by walking every argument element by element and counting the values that
 * convert to a number. References and errors are accepted as arguments, so an error is simply not
 * counted instead of failing the call.
 */
namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("Count")]
	[FpCategory("Statistical")]
	public class CountFunctionInfo : FunctionInfo {
		public override string Name {
			get {
				return "COUNT";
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
		public override bool AcceptsError(int i) {
            return true;
		}
		public override object Evaluate(object[] args) {
            int count = 0;
            foreach (object arg in args)
            {
                for (int i = 0; i < CalcHelper.GetCount(arg); i++)
                {
                    double number = 0.0;
                    bool array = CalcHelper.IsArray(arg);
                    // For an array, each element is tried with CalcConvert.TryConvert. For a
                    // non-array argument, the whole argument is tried with CalcHelper.ToNumber,
                    // and it counts when no error comes back. For example, an array holding 1, "a"
                    // and 2.5 adds 2 if "a" does not convert.
                    count += array ? (CalcConvert.TryConvert(CalcHelper.GetValueAt(arg, i), ref number) ? 1 : 0) : (CalcHelper.ToNumber(arg, out number) == null ? 1 : 0);
                }
            }
            return (double)count;
		}
	}
}
