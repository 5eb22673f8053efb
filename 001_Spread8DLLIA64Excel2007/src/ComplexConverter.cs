/*
 * Converts spreadsheet values into ComplexNumber instances and turns results back into text for
 * the calc engine. Results whose real or imaginary part is NaN or infinite come back as the
 * engine's Number error.
 */
using System;
using FarPoint.CalcEngine;

internal class ComplexConverter
{
  /// <summary>
  /// A null value becomes zero and a numeric value becomes the real part with a zero imaginary
  /// part. A string goes to ComplexNumber.Parse, and any other type fails. The catch turns every
  /// failure, including a FormatException from parsing, into an InvalidCastException.
  /// </summary>
  public static ComplexNumber ToComplex(object value)
  {
    try
    {
      if (value == null)
        return new ComplexNumber(0.0, 0.0);
      if (value is double)
        return new ComplexNumber((double) value, 0.0);
      if (value is float)
        return new ComplexNumber((float) value, 0.0);
      if (value is Decimal)
        return new ComplexNumber((double) (Decimal) value, 0.0);
      if (value is long)
        return new ComplexNumber((double) (long) value, 0.0);
      if (value is int)
        return new ComplexNumber((double) (int) value, 0.0);
      if (value is short)
        return new ComplexNumber((double) (short) value, 0.0);
      if (value is sbyte)
        return new ComplexNumber((double) (sbyte) value, 0.0);
      if (value is ulong)
        return new ComplexNumber((double) (ulong) value, 0.0);
      if (value is uint)
        return new ComplexNumber((double) (uint) value, 0.0);
      if (value is ushort)
        return new ComplexNumber((double) (ushort) value, 0.0);
      if (value is byte)
        return new ComplexNumber((double) (byte) value, 0.0);
      if (value is string)
        return ComplexNumber.Parse((string) value);
      throw new InvalidCastException();
    }
    catch
    {
      throw new InvalidCastException();
    }
  }

  public static object ToResult(ComplexNumber value)
  {
    return ComplexConverter.ToResult(value, "i");
  }

  public static object ToResult(ComplexNumber value, string imaginarySuffix)
  {
    // For example, a real part of positive infinity gives CalcError.Number instead of text.
    if (double.IsNaN(value.Real) || double.IsInfinity(value.Imaginary) || double.IsInfinity(value.Real) || double.IsNaN(value.Imaginary))
      return FarPoint.CalcEngine.CalcError.Number;
    // The suffix lets callers print 'j' instead of the default 'i', as in "3+4j".
    return value.ToString(imaginarySuffix);
  }
}
