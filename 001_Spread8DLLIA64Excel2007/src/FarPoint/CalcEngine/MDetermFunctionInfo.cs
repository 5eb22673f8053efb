namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("MDeterm")]
	[FpCategory("Mathematical")]
	public class MDetermFunctionInfo : FunctionInfo {
		public override string Name {
			get {
				return "MDETERM";
			}
		}
		public override int MinArgs {
			get {
				return 1;
			}
		}
		public override int MaxArgs {
			get {
				return 1;
			}
		}
		public override bool AcceptsReference(int i) {
            return true;
		}
		public override object Evaluate(object[] args) {
            double[,] matrix;
            CalcError error = MatrixMath.ToMatrix(args[0], out matrix);
            return error ?? (matrix.GetLength(0) != matrix.GetLength(1) ? CalcError.Value : CalcHelper.Result(MatrixMath.Determinant(matrix)));
		}
	}
}
