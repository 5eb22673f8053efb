namespace FarPoint.CalcEngine {
	using System;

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
            if (args.Length % 2 == 0)
            {
                return CalcError.Value;
            }
            double sum = 0.0;
            for (int i = 0; i < CalcHelper.GetCount(args[0]); i++)
            {
                bool match = true;
                for (int k = 1; k < args.Length; k += 2)
                {
                    if (CalcHelper.GetRowCount(args[k]) != CalcHelper.GetRowCount(args[0]) || CalcHelper.GetColumnCount(args[k]) != CalcHelper.GetColumnCount(args[0]))
                    {
                        return CalcError.Value;
                    }
                    match = match && Criteria.Parse(args[k + 1]).Match(CalcHelper.GetValueAt(args[k], i));
                }
                object value = CalcHelper.GetValueAt(args[0], i);
                double number = 0.0;
                if (match && value is CalcError)
                {
                    return value;
                }
                sum += match && CalcConvert.TryConvert(value, ref number) ? number : 0.0;
            }
            return CalcConvert.ConvertNaNorInfinityToError(sum);
		}
	}
}
