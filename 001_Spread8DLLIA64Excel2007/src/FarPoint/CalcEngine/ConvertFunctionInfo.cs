/*
 * Implements CONVERT: a number plus from-unit and to-unit texts are passed to
 * EngineeringHelper.ConvertUnit, and its outcome is wrapped by CalcHelper.Result.
 */
namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("Convert")]
	[FpCategory("Engineering")]
	public class ConvertFunctionInfo : FunctionInfo {
		public override string Name {
			get {
				return "CONVERT";
			}
		}
		public override int MinArgs {
			get {
				return 3;
			}
		}
		public override int MaxArgs {
			get {
				return 3;
			}
		}
		public override object Evaluate(object[] args) {
            double value;
            string[] units = new string[2];
            // The ?? chain stops at the first conversion that returns an error, so later arguments
            // are not read. That error becomes the result without ConvertUnit being called.
            CalcError error = CalcHelper.ToNumber(args[0], out value) ?? CalcHelper.ToText(args[1], out units[0]) ?? CalcHelper.ToText(args[2], out units[1]);
            return error ?? CalcHelper.Result(EngineeringHelper.ConvertUnit(value, units[0], units[1]));
		}
	}
}
