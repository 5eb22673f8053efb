/*
 * Implements SUMIFS(sum_range, range1, criteria1, ...). The sum range and each range at an odd
 * index may be references, while the criteria at even indexes may not.
 */
namespace FarPoint.CalcEngine {
	using System;
	using System.Linq;

	[Serializable]
	[ExcelFunction("SumIfs")]
	[FpCategory("Mathematical")]
	public class SumIfsFunctionInfo : FunctionInfo {
		public override string Name {
			get {
				return "SUMIFS";
			}
		}
		public override int MinArgs {
			get {
				return 3;
			}
		}
		public override int MaxArgs {
			get {
				return 255;
			}
		}
		public override bool AcceptsReference(int i) {
            return i % 2 == 1 || i == 0;
		}
		public override object Evaluate(object[] args) {
            // A sum range plus complete range/criteria pairs always makes an odd count. An even
            // count, such as four arguments, leaves a pair unfinished and returns the value error.
            if (args.Length % 2 == 0)
            {
                return CalcError.Value;
            }
            return CalcHelper.AggregateMatches(args[0], args.Skip(1).ToArray(), true, v => v.Sum());
		}
	}
}
