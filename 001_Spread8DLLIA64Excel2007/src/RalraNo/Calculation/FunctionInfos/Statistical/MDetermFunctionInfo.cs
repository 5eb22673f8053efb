namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("MDeterm")]
	[FpCategory("Mathematical")]
	public class MDetermFunctionInfo : FunctionInfo {
		public override string Name { get { return "MDETERM"; } }
		public override int MinArgs { get { return 1; } }
		public override int MaxArgs { get { return 1; } }
		public override bool AcceptsReference(int i) {
			return true;
		}
		public override object Evaluate(object[] args) {
			return CalcMath.Evaluate(args, () => {
				double[,] matrix = CalcMath.Matrix(args[0]);
				CalcMath.Check(matrix.GetLength(0) == matrix.GetLength(1), CalcError.Value);
				double determinant;
				CalcMath.Invert(matrix, out determinant);
				return determinant;
			});
		}
	}
}
