/*
 * Holds a complex number as two fixed doubles and converts it to and from text such as "3+4i",
 * "-2.5e3-j" or "i". Parse walks the text once with a single index. It reads an optional real
 * number, then either a signed imaginary part ending in 'i' or 'j', or a lone trailing unit that
 * makes the number just read imaginary. It records where the two parts split and sends each
 * substring to double.Parse with the invariant culture. ToString drops zero parts and writes a
 * coefficient of 1 or -1 as the bare unit.
 */
using System;
using System.Globalization;
using System.Text;

internal class ComplexNumber
{
  private double real;
  private double imaginary;

  public ComplexNumber(double real, double imaginary)
  {
    this.real = real;
    this.imaginary = imaginary;
  }

  public double Real
  {
    get { return real; }
  }

  public double Imaginary
  {
    get { return imaginary; }
  }

  public static ComplexNumber Parse(string text)
  {
    double realPart = 0.0;
    double imaginaryPart = 0.0;
    bool hasRealDigits = false;
    bool hasImaginaryDigits = false;
    bool hasImaginaryUnit = false;
    // splitIndex is where the real text ends and the imaginary text begins. imaginaryLength counts
    // the imaginary characters, including its sign and unit.
    int splitIndex = 0;
    int imaginaryLength = 0;
    int index = 0;
    if (text == null)
      throw new ArgumentNullException();
    if (text.Length == 0)
      throw new FormatException();
    if (index < text.Length && (text[index] == '+' || text[index] == '-'))
      ++index;
    for (; index < text.Length && char.IsDigit(text[index]); ++index)
      hasRealDigits = true;
    if (index < text.Length && text[index] == '.')
      ++index;
    for (; index < text.Length && char.IsDigit(text[index]); ++index)
      hasRealDigits = true;
    if (index < text.Length && (text[index] == 'E' || text[index] == 'e'))
    {
      ++index;
      // An exponent must carry digits of its own, so "1e" is rejected later even though digits
      // came before it.
      hasRealDigits = false;
      if (index < text.Length && (text[index] == '+' || text[index] == '-'))
        ++index;
      for (; index < text.Length && char.IsDigit(text[index]); ++index)
        hasRealDigits = true;
    }
    // A second sign starts the imaginary part. For "3+4i", splitIndex is 1, index finishes at 4
    // and imaginaryLength is 3.
    if (index < text.Length && (text[index] == '+' || text[index] == '-'))
    {
      splitIndex = index;
      ++index;
      while (index < text.Length && char.IsDigit(text[index]))
      {
        ++index;
        hasImaginaryDigits = true;
      }
      if (index < text.Length && text[index] == '.')
        ++index;
      for (; index < text.Length && char.IsDigit(text[index]); ++index)
        hasImaginaryDigits = true;
      if (index < text.Length && (text[index] == 'E' || text[index] == 'e'))
      {
        ++index;
        hasImaginaryDigits = false;
        if (index < text.Length && (text[index] == '+' || text[index] == '-'))
          ++index;
        for (; index < text.Length && char.IsDigit(text[index]); ++index)
          hasImaginaryDigits = true;
      }
      if (index < text.Length && (text[index] == 'i' || text[index] == 'j'))
      {
        ++index;
        hasImaginaryUnit = true;
      }
      imaginaryLength = index - splitIndex;
    }
    else if (index < text.Length && (text[index] == 'i' || text[index] == 'j'))
    {
      // With no sign split, the whole text is imaginary. For "-2i", splitIndex stays 0 so no real
      // part is parsed, imaginaryLength is 3, and the digits found count for the imaginary part.
      ++index;
      imaginaryLength = index;
      hasImaginaryDigits = hasRealDigits;
      hasImaginaryUnit = true;
      hasRealDigits = false;
    }
    else
    {
      // With no imaginary part, splitIndex equals the scanned length, so the whole text is read as
      // real.
      splitIndex = index;
    }
    // Any unscanned character, such as a space or a second unit, makes the text invalid.
    if (index < text.Length)
      throw new FormatException();
    // A bare sign such as "+" reaches here with splitIndex 1 and no digits, so it fails.
    if (splitIndex > 0)
    {
      if (hasRealDigits)
        realPart = double.Parse(text.Substring(0, splitIndex), CultureInfo.InvariantCulture);
      else
        throw new FormatException();
    }
    if (imaginaryLength > 0)
    {
      if (!hasImaginaryUnit)
        throw new FormatException();
      // A length of 1 is a lone "i". A length of 2 is a sign plus unit, so "3-i" gives -1.
      // Otherwise the unit is cut off and "+4" is parsed from "3+4i".
      if (imaginaryLength == 1)
        imaginaryPart = 1.0;
      else if (imaginaryLength == 2 && text[splitIndex] == '+')
        imaginaryPart = 1.0;
      else if (imaginaryLength == 2 && text[splitIndex] == '-')
        imaginaryPart = -1.0;
      else if (hasImaginaryDigits)
        imaginaryPart = double.Parse(text.Substring(splitIndex, imaginaryLength - 1), CultureInfo.InvariantCulture);
      else
        throw new FormatException();
    }
    return new ComplexNumber(realPart, imaginaryPart);
  }

  public override string ToString()
  {
    return this.ToString("i");
  }

  public string ToString(string imaginarySuffix)
  {
    StringBuilder stringBuilder = new StringBuilder();
    // The real part is written when it is nonzero, and also when both parts are zero, so zero
    // prints as "0".
    if (real != 0.0 || imaginary == 0.0)
      stringBuilder.Append(real.ToString(CultureInfo.InvariantCulture));
    // Negative coefficients other than -1 carry their own minus sign. So (3,-2) gives "3-2i",
    // (3,1) gives "3+i" and (0,-1) gives "-i".
    if (imaginary == -1.0)
      stringBuilder.Append("-");
    else if (real != 0.0 && imaginary > 0.0)
      stringBuilder.Append("+");
    if (imaginary != -1.0 && imaginary != 0.0 && imaginary != 1.0)
      stringBuilder.Append(imaginary.ToString(CultureInfo.InvariantCulture));
    if (imaginary != 0.0)
      stringBuilder.Append(imaginarySuffix);
    return stringBuilder.ToString();
  }
}
