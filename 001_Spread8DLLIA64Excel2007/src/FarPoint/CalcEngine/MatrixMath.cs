using System;
using System.Linq;

namespace FarPoint.CalcEngine
{
    /// <summary>
    /// Matrices of the array functions: reading a numeric array, determinant, inverse (Gaussian elimination with
    /// partial pivoting) and the least-squares fit of LINEST, LOGEST, TREND and GROWTH.
    /// </summary>
    internal static class MatrixMath
    {
        /// <summary>
        /// Reads an array or range of numbers; any other element is #VALUE!.
        /// </summary>
        internal static CalcError ToMatrix(object value, out double[,] matrix)
        {
            matrix = new double[CalcHelper.GetRowCount(value), CalcHelper.GetColumnCount(value)];
            for (int row = 0; row < matrix.GetLength(0); row++)
            {
                for (int column = 0; column < matrix.GetLength(1); column++)
                {
                    object element = CalcHelper.GetValueFromArray(value, row, column);
                    if (element is CalcError || !CalcConvert.TryConvert(element, ref matrix[row, column]))
                    {
                        return element as CalcError ?? CalcError.Value;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Reduces a copy of the square matrix to the identity, applying the same steps to the identity (which
        /// becomes the inverse); returns the determinant (0 when singular).
        /// </summary>
        private static double Eliminate(double[,] source, double[,] inverse)
        {
            int n = source.GetLength(0);
            double[,] a = (double[,])source.Clone();
            double determinant = 1.0;
            for (int i = 0; i < n; i++)
            {
                inverse[i, i] = 1.0;
            }
            for (int column = 0; column < n; column++)
            {
                int pivot = Enumerable.Range(column, n - column).OrderByDescending(r => Math.Abs(a[r, column])).First();
                if (a[pivot, column] == 0.0)
                {
                    return 0.0;
                }
                if (pivot != column)
                {
                    determinant = -determinant;
                    for (int k = 0; k < n; k++)
                    {
                        double swap = a[pivot, k];
                        a[pivot, k] = a[column, k];
                        a[column, k] = swap;
                        swap = inverse[pivot, k];
                        inverse[pivot, k] = inverse[column, k];
                        inverse[column, k] = swap;
                    }
                }
                double scale = a[column, column];
                determinant *= scale;
                for (int k = 0; k < n; k++)
                {
                    a[column, k] /= scale;
                    inverse[column, k] /= scale;
                }
                for (int row = 0; row < n; row++)
                {
                    double factor = a[row, column];
                    for (int k = 0; row != column && k < n; k++)
                    {
                        a[row, k] -= factor * a[column, k];
                        inverse[row, k] -= factor * inverse[column, k];
                    }
                }
            }
            return determinant;
        }

        internal static double Determinant(double[,] matrix)
        {
            return Eliminate(matrix, new double[matrix.GetLength(0), matrix.GetLength(0)]);
        }

        /// <summary>
        /// The inverse of a square matrix, or null when it is singular.
        /// </summary>
        internal static double[,] Inverse(double[,] matrix)
        {
            double[,] inverse = new double[matrix.GetLength(0), matrix.GetLength(0)];
            return Eliminate(matrix, inverse) == 0.0 ? null : inverse;
        }

        /// <summary>
        /// Reads the observations of a regression: known y (their logarithms when <paramref name="logarithmic"/>:
        /// #NUM! for y &lt;= 0) and the x variables of each. With y one column the columns of x are the variables,
        /// with y one row its rows; else x has y's shape and is the one variable (orientation 1, 2, 0).
        /// Mismatched sizes are #REF!, an element that is no number #VALUE!.
        /// </summary>
        internal static CalcError ReadObservations(object knownY, object knownX, bool logarithmic, out double[] y, out double[][] x, out int orientation)
        {
            int rows = CalcHelper.GetRowCount(knownY);
            int columns = CalcHelper.GetColumnCount(knownY);
            int xRows = CalcHelper.GetRowCount(knownX);
            int xColumns = CalcHelper.GetColumnCount(knownX);
            orientation = xRows == rows && xColumns == columns ? 0 : columns == 1 && xRows == rows ? 1 : rows == 1 && xColumns == columns ? 2 : -1;
            int variables = orientation == 1 ? xColumns : orientation == 2 ? xRows : 1;
            y = new double[rows * columns];
            x = new double[y.Length][];
            if (orientation < 0)
            {
                return CalcError.Reference;
            }
            for (int i = 0; i < y.Length; i++)
            {
                object value = CalcHelper.GetValueAt(knownY, i);
                x[i] = new double[variables];
                if (!CalcConvert.TryConvert(value, ref y[i]))
                {
                    return value as CalcError ?? CalcError.Value;
                }
                if (logarithmic && y[i] <= 0.0)
                {
                    return CalcError.Number;
                }
                y[i] = logarithmic ? Math.Log(y[i]) : y[i];
                for (int j = 0; j < variables; j++)
                {
                    object element = orientation == 0 ? CalcHelper.GetValueAt(knownX, i) : orientation == 1 ? CalcHelper.GetValueFromArray(knownX, i, j) : CalcHelper.GetValueFromArray(knownX, j, i);
                    if (!CalcConvert.TryConvert(element, ref x[i][j]))
                    {
                        return element as CalcError ?? CalcError.Value;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// The least-squares coefficients b, m1 ... mk (b = 0 without a constant), and the inverse of the normal
        /// matrix (for the standard errors); null when the variables are collinear. With a constant the variables
        /// are taken about their means, which keeps the normal matrix well conditioned (x as dates), and b and the
        /// inverse are then turned back to the variables themselves.
        /// </summary>
        internal static double[] Fit(double[] y, double[][] x, bool constant, out double[,] normalInverse)
        {
            int offset = constant ? 0 : 1;
            int size = x[0].Length + 1 - offset;
            double[] means = Enumerable.Range(0, x[0].Length).Select(j => constant ? x.Average(row => row[j]) : 0.0).ToArray();
            Func<double[], int, double> term = (row, j) => j + offset == 0 ? 1.0 : row[j + offset - 1] - means[j + offset - 1];
            double[,] normal = new double[size, size];
            double[] right = new double[size];
            for (int i = 0; i < y.Length; i++)
            {
                for (int j = 0; j < size; j++)
                {
                    right[j] += term(x[i], j) * y[i];
                    for (int k = 0; k < size; k++)
                    {
                        normal[j, k] += term(x[i], j) * term(x[i], k);
                    }
                }
            }
            normalInverse = Inverse(normal);
            if (normalInverse == null)
            {
                return null;
            }
            double[] coefficients = new double[x[0].Length + 1];
            for (int j = 0; j < size; j++)
            {
                for (int k = 0; k < size; k++)
                {
                    coefficients[j + offset] += normalInverse[j, k] * right[k];
                }
            }
            for (int j = 0; constant && j < means.Length; j++)
            {
                coefficients[0] -= coefficients[j + 1] * means[j];
                for (int k = 0; k < size; k++)
                {
                    normalInverse[0, k] -= means[j] * normalInverse[j + 1, k];
                }
            }
            for (int j = 0; constant && j < means.Length; j++)
            {
                normalInverse[0, 0] -= means[j] * normalInverse[0, j + 1];
                normalInverse[j + 1, 0] = normalInverse[0, j + 1];
            }
            return coefficients;
        }

        /// <summary>
        /// The fitted value b + m1 x1 + ... + mk xk.
        /// </summary>
        internal static double Predict(double[] coefficients, double[] x)
        {
            return coefficients[0] + x.Select((v, j) => v * coefficients[j + 1]).Sum();
        }

        /// <summary>
        /// The LINEST result: mk ... m1, b in the first row; with statistics the standard errors, r2 and the
        /// standard error of y, F and the degrees of freedom, the regression and residual sums of squares
        /// (other cells #N/A). Exponential coefficients for LOGEST.
        /// </summary>
        internal static object Estimate(object[] args, object defaultX, bool logarithmic)
        {
            double[] y;
            double[][] x;
            int orientation;
            double[,] normalInverse = null;
            bool constant = true;
            bool statistics = false;
            CalcError error = ReadObservations(args[0], ArgumentHelper.IsGiven(args, 1) ? args[1] : defaultX, logarithmic, out y, out x, out orientation) ?? CalcHelper.ToBool(ArgumentHelper.IsGiven(args, 2) ? args[2] : true, out constant) ?? CalcHelper.ToBool(ArgumentHelper.IsGiven(args, 3) ? args[3] : false, out statistics);
            double[] m = error == null ? Fit(y, x, constant, out normalInverse) : null;
            if (m == null)
            {
                return error ?? CalcError.Number;
            }
            int k = x[0].Length;
            object[,] result = new object[statistics ? 5 : 1, k + 1];
            for (int j = 0; j <= k; j++)
            {
                result[0, k - j] = logarithmic ? Math.Exp(m[j]) : m[j];
                for (int row = 1; row < result.GetLength(0); row++)
                {
                    result[row, j] = CalcError.NotAvailable;
                }
            }
            if (statistics)
            {
                double mean = constant ? y.Average() : 0.0;
                double residual = y.Select((v, i) => (v - Predict(m, x[i])) * (v - Predict(m, x[i]))).Sum();
                double regression = y.Select((v, i) => (Predict(m, x[i]) - mean) * (Predict(m, x[i]) - mean)).Sum();
                double freedom = y.Length - k - (constant ? 1 : 0);
                for (int j = 0; j <= k; j++)
                {
                    int index = constant ? j : j - 1;
                    result[1, k - j] = index < 0 ? (object)CalcError.NotAvailable : Math.Sqrt(normalInverse[index, index] * residual / freedom);
                }
                result[2, 0] = regression / (regression + residual);
                result[2, 1] = Math.Sqrt(residual / freedom);
                result[3, 0] = regression / k / (residual / freedom);
                result[3, 1] = freedom;
                result[4, 0] = regression;
                result[4, 1] = residual;
                for (int row = 1; row < 5; row++)
                {
                    for (int column = 0; column <= k; column++)
                    {
                        result[row, column] = result[row, column] is double ? CalcHelper.Result(result[row, column]) : result[row, column];
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// The TREND values (GROWTH: exponential) at new x (default the known x) from the least-squares fit:
        /// one per row of new x when the variables are columns, per column when they are rows, else per element.
        /// </summary>
        internal static object Trend(object[] args, object defaultX, bool logarithmic, out double[,] values)
        {
            double[] y;
            double[][] x;
            int orientation;
            double[,] normalInverse;
            bool constant = true;
            object knownX = ArgumentHelper.IsGiven(args, 1) ? args[1] : defaultX;
            object newX = ArgumentHelper.IsGiven(args, 2) ? args[2] : knownX;
            values = null;
            CalcError error = ReadObservations(args[0], knownX, logarithmic, out y, out x, out orientation) ?? CalcHelper.ToBool(ArgumentHelper.IsGiven(args, 3) ? args[3] : true, out constant);
            double[] m = error == null ? Fit(y, x, constant, out normalInverse) : null;
            if (error != null || m == null)
            {
                return error ?? CalcError.Number;
            }
            double[,] points;
            error = ToMatrix(newX, out points);
            if (error != null)
            {
                return error;
            }
            int k = x[0].Length;
            if ((orientation == 1 && points.GetLength(1) != k) || (orientation == 2 && points.GetLength(0) != k))
            {
                return CalcError.Reference;
            }
            values = new double[orientation == 2 ? 1 : points.GetLength(0), orientation == 1 ? 1 : points.GetLength(1)];
            for (int row = 0; row < values.GetLength(0); row++)
            {
                for (int column = 0; column < values.GetLength(1); column++)
                {
                    double[] point = Enumerable.Range(0, k).Select(j => orientation == 1 ? points[row, j] : orientation == 2 ? points[j, column] : points[row, column]).ToArray();
                    values[row, column] = logarithmic ? Math.Exp(Predict(m, point)) : Predict(m, point);
                }
            }
            return null;
        }
    }
}
