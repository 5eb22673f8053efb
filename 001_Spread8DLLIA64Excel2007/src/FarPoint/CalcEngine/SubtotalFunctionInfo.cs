/*
 * Implements SUBTOTAL(function_num, ref1, ...). The first argument selects one of eleven
 * aggregations. Each cell of the remaining arguments is then visited; subtotal cells of references
 * are skipped, and numeric values are gathered and counted for the chosen aggregation.
 */
namespace FarPoint.CalcEngine {
	using System;
	using System.Collections.Generic;
	using System.Linq;

	[Serializable]
	[ExcelFunction("Subtotal")]
	[FpCategory("Mathematical")]
	public class SubtotalFunctionInfo : FunctionInfo {
		public override string Name {
			get {
				return "SUBTOTAL";
			}
		}
		public override int MinArgs {
			get {
				return 2;
			}
		}
		public override int MaxArgs {
			get {
				return 255;
			}
		}
		public override bool AcceptsReference(int i) {
            return i > 0;
		}
		public override object Evaluate(object[] args) {
            double function;
            CalcError error = CalcHelper.ToNumber(args[0], out function);
            // The fraction is dropped before taking the code modulo 100. So 9.7 and 109 both give
            // kind 9, the sum, and codes 101 to 111 map to the same kinds as 1 to 11 here.
            int kind = (int)Math.Truncate(function) % 100;
            // A conversion error is returned as is. Codes such as 0, 12, 100, 112 or negative
            // values are rejected with the value error.
            if (error != null || kind < 1 || kind > 11 || function >= 112.0 || (function >= 12.0 && function < 101.0))
            {
                return error ?? CalcError.Value;
            }
            List<double> values = new List<double>();
            int count = 0;
            for (int i = 1; i < args.Length; i++)
            {
                CalcReference reference = args[i] as CalcReference;
                for (int k = 0; k < CalcHelper.GetCount(args[i]); k++)
                {
                    // Cells are read row by row: in a range of 2 rows and 3 columns, k = 4 gives
                    // row 1, column 1.
                    int row = k / CalcHelper.GetColumnCount(args[i]);
                    int column = k % CalcHelper.GetColumnCount(args[i]);
                    object value = CalcHelper.GetValueFromArray(args[i], row, column);
                    double number = 0.0;
                    bool isNumber = CalcConvert.TryConvert(value, ref number);
                    // A cell that holds a subtotal is left out. The check uses absolute sheet
                    // positions and applies only to reference arguments, not to arrays.
                    if (reference != null && reference.IsSubtotal(reference.Row + row, reference.Column + column))
                    {
                        continue;
                    }
                    // An error cell ends the evaluation with that error, except for kinds 2 and 3,
                    // which only count cells.
                    if (value is CalcError && kind != 2 && kind != 3)
                    {
                        return value;
                    }
                    // Kind 3 counts every non-null cell, including errors and text. The other
                    // kinds count numeric cells, but only kinds 2 and 3 use count.
                    count += kind == 3 ? (value != null ? 1 : 0) : (isNumber ? 1 : 0);
                    if (isNumber)
                    {
                        values.Add(number);
                    }
                }
            }
            object result;
            switch (kind)
            {
                // Kinds 1, 4, 5, 6 and 9 give the average, max, min, product and sum of the
                // gathered numbers.
                case 1: result = CalcHelper.Average(values); break;
                case 2:
                case 3: result = (double)count; break;
                // Max, min and product return 0 when there are no numbers. LINQ's Max and Min
                // would throw on an empty list.
                case 4: result = values.Count == 0 ? 0.0 : values.Max(); break;
                case 5: result = values.Count == 0 ? 0.0 : values.Min(); break;
                case 6: result = values.Count == 0 ? 0.0 : values.Aggregate(1.0, (p, x) => p * x); break;
                // Kinds 7 and 10 call Variance with true, and kinds 8 and 11 call it with false.
                case 7: result = CalcHelper.Variance(values, true); break;
                case 8: result = CalcHelper.Variance(values, false); break;
                case 9: result = values.Sum(); break;
                case 10: result = CalcHelper.Variance(values, true); break;
                default: result = CalcHelper.Variance(values, false); break;
            }
            // Kinds 7 and 8 are square-rooted into standard deviations, but only when the variance
            // is a double; an error passes through unchanged.
            return (kind == 7 || kind == 8) && result is double ? Math.Sqrt((double)result) : result;
		}
	}
}
