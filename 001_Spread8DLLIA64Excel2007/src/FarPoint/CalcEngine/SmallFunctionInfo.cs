/*
 * Implements SMALL(array, k). It collects the numbers of the first argument, sorts them in
 * ascending order, rounds k up and returns the k-th smallest.
 */
namespace FarPoint.CalcEngine {
	using System;
	using System.Collections.Generic;
	using System.Linq;

	[Serializable]
	[ExcelFunction("Small")]
	[FpCategory("Statistical")]
	public class SmallFunctionInfo : FunctionInfo {
		public override string Name {
			get {
				return "SMALL";
			}
		}
		public override int MinArgs {
			get {
				return 2;
			}
		}
		public override int MaxArgs {
			get {
				return 2;
			}
		}
		public override bool AcceptsReference(int i) {
            return i == 0;
		}
		public override object Evaluate(object[] args) {
            List<double> v = new List<double>();
            double[] x = { 0.0 };
            // The ?? operator converts k into x only when collecting the array gave no error.
            CalcError error = CalcHelper.CollectNumbers(new object[] { args[0] }, v, false) ?? CalcHelper.ToNumbers(args, x, 1);
            v.Sort();
            // For values 5, 1, 3 and k = 1.2, the ceiling is 2 and the result is 3. A rounded k
            // below 1 or above the count gives the number error.
            return error ?? CalcHelper.Result(Math.Ceiling(x[0]) < 1.0 || Math.Ceiling(x[0]) > v.Count ? CalcError.Number : (object)v[(int)Math.Ceiling(x[0]) - 1]);
		}
	}
}
