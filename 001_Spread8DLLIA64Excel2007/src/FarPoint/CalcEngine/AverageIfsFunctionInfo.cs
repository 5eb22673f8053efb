namespace FarPoint.CalcEngine {
	using System;
	using System.Linq;

	[Serializable]
	[ExcelFunction("AverageIfs")]
	[FpCategory("Statistical")]
	public class AverageIfsFunctionInfo : FunctionInfo {
		public override string Name {
			get {
				return "AVERAGEIFS";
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
            if (args.Length % 2 == 0)
            {
                return CalcError.Value;
            }
            return CalcHelper.AggregateMatches(args[0], args.Skip(1).ToArray(), true, CalcHelper.Average);
		}
	}
}
