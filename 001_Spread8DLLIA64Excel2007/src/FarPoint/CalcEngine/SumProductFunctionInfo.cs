/*
 * Implements SUMPRODUCT. It multiplies the cells of all the arguments position by position and
 * sums the products. Every argument must have the row and column counts of the first, or the value
 * error is returned.
 */
namespace FarPoint.CalcEngine {
	using System;
	using System.Linq;

	[Serializable]
	[ExcelFunction("SumProduct")]
	[FpCategory("Mathematical")]
	public class SumProductFunctionInfo : FunctionInfo {
		public override string Name {
			get {
				return "SUMPRODUCT";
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
            double[] products = null;
            foreach (object arg in args)
            {
                if (CalcHelper.GetRowCount(arg) != CalcHelper.GetRowCount(args[0]) || CalcHelper.GetColumnCount(arg) != CalcHelper.GetColumnCount(args[0]))
                {
                    return CalcError.Value;
                }
                // The products array is sized from the first argument and filled with ones, so the
                // first argument's cells are copied into it as they are multiplied.
                products = products ?? Enumerable.Repeat(1.0, CalcHelper.GetCount(arg)).ToArray();
                for (int i = 0; i < products.Length; i++)
                {
                    object value = CalcHelper.GetValueAt(arg, i);
                    double number = 0.0;
                    // Any error cell returns that error at once.
                    if (value is CalcError)
                    {
                        return value;
                    }
                    // A cell that TryConvert can't turn into a number counts as 0. So {1,2} and
                    // {3,"a"} give 3 + 0 = 3.
                    products[i] *= CalcConvert.TryConvert(value, ref number) ? number : 0.0;
                }
            }
            // A NaN or infinite total is turned into an error by ConvertNaNorInfinityToError.
            return CalcConvert.ConvertNaNorInfinityToError(products.Sum());
		}
	}
}
