namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("Address")]
	[FpCategory("LookupandReference")]
	public class AddressFunctionInfo : FunctionInfo {
		public override string Name { get { return "ADDRESS"; } }
		public override int MinArgs { get { return 2; } }
		public override int MaxArgs { get { return 5; } }
		public override bool AcceptsMissingArgument(int i) {
			return i >= 2;
		}
		public override object Evaluate(object[] args) {
			object error = FunctionHelper.Error(args);
			if (error != null) {
				return error;
			}
			try {
				int row = FunctionHelper.ToInt(args[0]);
				int column = FunctionHelper.ToInt(args[1]);
				int absolute = ArgumentHelper.IsGiven(args, 2) ? FunctionHelper.ToInt(args[2]) : 1;
				if (row < 1 || column < 1 || row > 1048576 || column > 16384 || absolute < 1 || absolute > 4) {
					return CalcError.Value;
				}
				string text;
				if (!ArgumentHelper.IsGiven(args, 3) || FunctionHelper.ToBool(args[3])) {
					string name = "";
					for (int c = column; c > 0; c = (c - 1) / 26) {
						name = (char)('A' + (c - 1) % 26) + name;
					}
					text = (absolute % 2 == 1 ? "$" : "") + name + (absolute <= 2 ? "$" : "") + row;
				} else {
					text = "R" + (absolute <= 2 ? row.ToString() : "[" + row + "]") + "C" + (absolute % 2 == 1 ? column.ToString() : "[" + column + "]");
				}
				if (!ArgumentHelper.IsGiven(args, 4)) {
					return text;
				}
				string sheet = FunctionHelper.ToText(args[4]);
				bool plain = sheet.Length > 0 && !char.IsDigit(sheet[0]);
				foreach (char c in sheet) {
					plain &= char.IsLetterOrDigit(c) || c == '_' || c == '.';
				}
				return (plain ? sheet : "'" + sheet.Replace("'", "''") + "'") + "!" + text;
			} catch (InvalidCastException) {
				return CalcError.Value;
			}
		}
	}
}
