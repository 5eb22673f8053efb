namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("SumIf")]
	[FpCategory("Mathematical")]
	public class SumIfFunctionInfo : FunctionInfo {
		public override string Name {
			get {
				return "SUMIF";
			}
		}
		public override int MinArgs {
			get {
				return 2;
			}
		}
		public override int MaxArgs {
			get {
				return 3;
			}
		}
		public override bool AcceptsReference(int i) {
            return i != 1;
		}
		public override bool AcceptsMissingArgument(int i) {
            return i == 2;
		}
		public override object Evaluate(object[] args) {
            Criteria criteria = Criteria.Parse(args[1]);
            object sumRange = e4.a(args, 2) ? args[2] : args[0];
            double sum = 0.0;
            for (int row = 0; row < CalcHelper.GetRowCount(args[0]); row++)
            {
                for (int column = 0; column < CalcHelper.GetColumnCount(args[0]); column++)
                {
                    object value = CalcHelper.GetValueFromArray(sumRange, row, column);
                    double number = 0.0;
                    if (criteria.Match(CalcHelper.GetValueFromArray(args[0], row, column)) && (value is CalcError || CalcConvert.TryConvert(value, ref number)))
                    {
                        if (value is CalcError)
                        {
                            return value;
                        }
                        sum += number;
                    }
                }
            }
            return CalcConvert.ConvertNaNorInfinityToError(sum);
		}
	}
}
