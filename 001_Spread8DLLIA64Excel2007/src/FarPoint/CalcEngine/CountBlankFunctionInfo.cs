/*
 * Counts the blank elements of its single argument, walking every index that CalcHelper reports
 * for it. An element is blank when it is null or an empty string. The count comes back as a
 * double.
 */
namespace FarPoint.CalcEngine {
	using System;

    [Serializable]
    [ExcelFunction("CountBlank")]
    [FpCategory("Information")]
	public class CountBlankFunctionInfo : FunctionInfo {
		public override string Name {
			get {
				return "COUNTBLANK";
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
		/// True for every argument position, so the one argument may arrive as a reference.
		/// CalcHelper then enumerates the referenced values.
		/// </summary>
		public override bool AcceptsReference(int i) {
			return true;
		}
		public override object Evaluate(object[] args) {
            int count = 0;
            // The loop runs from index 0 to length - 1. If length is 0, the result is 0.
            int length = CalcHelper.GetCount(args[0]);
            for (int index = 0; index < length; index++)
            {
                // a cell holding empty text ("" of a formula) counts as blank, as in Excel
                object value = CalcHelper.GetValueAt(args[0], index);
                if (value == null || string.Empty.Equals(value))
                {
                    count++;
                }
            }
            // Boxed as double rather than int, so the result has the same numeric type as the
            // other functions' numbers.
            return (double) count;
		}
	}
}
