using System;
using System.ComponentModel;
using System.Globalization;

namespace FarPoint.CalcEngine
{
    /// <summary>
    /// Contains conversion methods for values.
    /// </summary>
    public sealed partial class CalcConvert
    {
        // Constants
        private const double MaxDecimalAsDouble = 7.922816251426434E+28;
        private const double MinDecimalAsDouble = -7.922816251426434E+28;

        // Methods
        private CalcConvert()
        {
        }

        internal static bool IsError(object obj)
        {
            return (obj is CalcError);

        }
        /// <summary>
        /// Returns the specified object's value.
        /// </summary>
        /// <param name="value">The object to convert.</param>
        /// <returns>True if value is a number.</returns>
        public static bool IsNumber(object value)
        {
            if (value == null)
            {
                return false;
            }

            Type type = value.GetType();
            switch (Type.GetTypeCode(type))
            {
                case TypeCode.Empty:
                case TypeCode.DBNull:
                case TypeCode.Boolean:
                case TypeCode.Char:
                case TypeCode.String:
                    return false;

                case TypeCode.SByte:
                case TypeCode.Byte:
                case TypeCode.Int16:
                case TypeCode.UInt16:
                case TypeCode.Int32:
                case TypeCode.UInt32:
                case TypeCode.Int64:
                case TypeCode.UInt64:
                case TypeCode.Single:
                case TypeCode.Double:
                case TypeCode.Decimal:
                case TypeCode.DateTime:
                    return !type.IsEnum;

                default:
                    return 
                        (value is TimeSpan) ||
                        (value is DateTimeOffset);
            }
        }

        internal static object ConvertNaNorInfinityToError(double d)
        {
            if (double.IsNaN(d) || double.IsInfinity(d))
            {
                return CalcError.Number;
            }

            return d;
        }

        /// <summary>
        /// Converts the specified value to a boolean. 
        /// </summary>
        /// <param name="value">The object to convert.</param>
        /// <returns>The converted value.</returns>
        public static bool ToBool(object value)
        {
            try
            {
                if (value == null)
                {
                    return false;
                }

                if (value is double)
                {
                    return ((double)value != 0.0);
                }
                if (value is float)
                {
                    return ((float)value != 0f);
                }
                if (value is decimal)
                {
                    return ((decimal)value != 0.0M);
                }
                if (value is long)
                {
                    return ((long)value != 0L);
                }
                if (value is int)
                {
                    return ((int)value != 0);
                }
                if (value is short)
                {
                    return ((short)value != 0);
                }
                if (value is sbyte)
                {
                    return ((sbyte)value != 0);
                }
                if (value is ulong)
                {
                    return ((ulong)value != 0UL);
                }
                if (value is uint)
                {
                    return ((uint)value != 0U);
                }
                if (value is ushort)
                {
                    return ((ushort)value != 0);
                }
                if (value is byte)
                {
                   return ((byte)value != 0);
                }
                if (value is bool)
                {
                    return (bool)value;
                }
                if (value is DateTime)
                {
                    return (((DateTime)value).ToOADate() != 0.0);
                }
                if (value is TimeSpan)
                {
                    return (((TimeSpan)value).TotalDays != 0.0);
                }

                return System.Convert.ToBoolean(value, CultureInfo.CurrentCulture);
            }
            catch
            {
                throw new InvalidCastException();
            }
        }

        /// <summary>
        /// Converts the specified value to a 32-bit signed integer.
        /// </summary>
        /// <param name="value">The object to convert.</param>
        /// <returns>The converted value.</returns>
        public static int ToInt(object value)
        {
            try
            {
                if (value == null)
                {
                    return 0;
                }

                if (value is double)
                {
                    return (int)((double)value);
                }
                if (value is float)
                {
                    return (int)((float)value);
                }
                if (value is decimal)
                {
                    return (int)((decimal)value);
                }
                if (value is long)
                {
                    return (int)((long)value);
                }
                if (value is int)
                {
                    return (int)value;
                }
                if (value is short)
                {
                    return (short)value;
                }
                if (value is sbyte)
                {
                    return (sbyte)value;
                }
                if (value is ulong)
                {
                    return (int)((ulong)value);
                }
                if (value is uint)
                {
                    return (int)((uint)value);
                }
                if (value is ushort)
                {
                    return (ushort)value;
                }
                if (value is byte)
                {
                    return (byte)value;
                }
                if (value is bool)
                {
                    return ((bool)value ? 1 : 0);
                }
                if (value is DateTime)
                {
                    return (int)(((DateTime)value).ToOADate());
                }
                if (value is TimeSpan)
                {
                    return (int)(((TimeSpan)value).TotalDays);
                }

                return System.Convert.ToInt32(value, CultureInfo.CurrentCulture);
            }
            catch
            {
                throw new InvalidCastException();
            }
        }

        internal static long ConvertToInt64(object value)
        {
            try
            {
                if (value == null)
                {
                    return 0L;
                }

                if (value is double)
                {
                    return (long)((double)value);
                }
                if (value is float)
                {
                    return (long)((float)value);
                }
                if (value is decimal)
                {
                    return (long)((decimal)value);
                }
                if (value is long)
                {
                    return (long)value;
                }
                if (value is int)
                {
                    return (int)value;
                }
                if (value is short)
                {
                    return (short)value;
                }
                if (value is sbyte)
                {
                    return (sbyte)value;
                }
                if (value is ulong)
                {
                    return (long)((ulong)value);
                }
                if (value is uint)
                {
                    return (uint)value;
                }
                if (value is ushort)
                {
                    return (ushort)value;
                }
                if (value is byte)
                {
                    return (byte)value;
                }
                if (value is bool)
                {
                    return ((bool)value ? 1L : 0L);
                }
                if (value is DateTime)
                {
                    return (long)(((DateTime)value).ToOADate());
                }
                if (value is TimeSpan)
                {
                    return (long)(((TimeSpan)value).TotalDays);
                }

                return System.Convert.ToInt64(value, CultureInfo.CurrentCulture);
            }
            catch
            {
                throw new InvalidCastException();
            }
        }

        /// <summary>
        /// Converts the specified value to a double-precision floating-point number.
        /// </summary>
        /// <param name="value">The object to convert.</param>
        /// <returns>The converted value.</returns>
        public static double ToDouble(object value)
        {
            
            
            if (value == null)
            {
                return 0.0;
            }

            TypeCode t = Type.GetTypeCode(value.GetType());
            switch (t)
            {
                case TypeCode.Boolean:
                    return (((bool)value) ? 1 : 0);

                case TypeCode.Byte:
                    return (byte)value;

                case TypeCode.DateTime:
                    return ((DateTime)value).ToOADate();

                case TypeCode.Decimal:
                    return (double)(decimal)value;

                case TypeCode.Double:
                    return (double)value;

                case TypeCode.Int16:
                    return (short)value;

                case TypeCode.Int32:
                    return (int)value;

                case TypeCode.Int64:
                    return (long)value;

                case TypeCode.SByte:
                    return (sbyte)value;

                case TypeCode.Single:
                    return (float)value;

                case TypeCode.UInt16:
                    return (ushort)value;

                case TypeCode.UInt32:
                    return (uint)value;

                case TypeCode.UInt64:
                    return (ulong)value;

                case TypeCode.String:
                    try
                    {
                        return double.Parse((string)value, NumberStyles.Any, CultureInfo.CurrentCulture);
                    }
                    catch
                    {
                        throw new InvalidCastException();
                    }
          
                case TypeCode.Empty:
                case TypeCode.DBNull:
                case TypeCode.Char:
                    throw new InvalidCastException();
              

                default:
                    if (value is TimeSpan)
                    {
                        return ((TimeSpan)value).TotalDays;
                    }

                    if (value is DateTimeOffset)
                    {
                        return ((DateTimeOffset)value).DateTime.ToOADate();
                    }

                    return System.Convert.ToDouble(value, CultureInfo.CurrentCulture);
            }
        }

        /// <summary>
        /// Attempts to convert the specified value to a decimal number.
        /// </summary>
        /// <param name="value">The object to convert.</param>
        /// <param name="decimalValue">The converted value.</param>
        /// <returns>True if conversion is successful; otherwise False.</returns>
        public static bool TryConvert(object value, ref decimal decimalValue)
        {
            if (value == null)
            {
                return false;
            }

            TypeCode t = Type.GetTypeCode(value.GetType());
            switch (t)
            {
                case TypeCode.Byte:
                    decimalValue = (byte) value;
                    break;

                case TypeCode.DateTime:
                    decimalValue = (decimal)((DateTime)value).ToOADate();
                    break;

                case TypeCode.Decimal:
                    decimalValue = (decimal)value;
                    break;

                case TypeCode.Double:
                    double d = (double)value;
                    if (d < MinDecimalAsDouble || d > MaxDecimalAsDouble)
                    {
                        //out of range
                        return false;
                    }

                    decimalValue = (decimal)d;
                    break;

                case TypeCode.Int16:
                    decimalValue = (short)value;
                    break;

                case TypeCode.Int32:
                    decimalValue = (int)value;
                    break;

                case TypeCode.Int64:
                    decimalValue = (long)value;
                    break;

                case TypeCode.SByte:
                    decimalValue = (sbyte)value;
                    break;

                case TypeCode.Single:
                    decimalValue = (decimal)(float)value;
                    break;

                case TypeCode.UInt16:
                    decimalValue = (ushort)value;
                    break;

                case TypeCode.UInt32:
                    decimalValue = (uint)value;
                    break;

                case TypeCode.UInt64:
                    decimalValue = (ulong)value;
                    break;

                case TypeCode.Empty:
                case TypeCode.DBNull:
                case TypeCode.Boolean:
                case TypeCode.Char:
                case TypeCode.String:
                    return false;

                default:
                    if (value is TimeSpan)
                    {
                        decimalValue = (decimal)((TimeSpan)value).TotalDays;
                    }
                    else if (value is DateTimeOffset)
                    {
                        decimalValue = (decimal)((DateTimeOffset)value).DateTime.ToOADate();
                    }
                    else
                    {
                        return false;
                    }

                    break;
            }

            return true;
        }

        /// <summary>
        /// Attempts to convert the specified value to a double-precision floating-point number.
        /// </summary>
        /// <param name="value">The object to convert.</param>
        /// <param name="doubleValue">The converted value.</param>
        /// <returns>True if conversion is successful; otherwise False.</returns>
        public static bool TryConvert(object value, ref double doubleValue)
        {
            if (value == null)
            {
                return false;
            }

            TypeCode t = Type.GetTypeCode(value.GetType());
            switch (t)
            {
                case TypeCode.Byte:
                    doubleValue = (byte) value;
                    break;

                case TypeCode.DateTime:
                    doubleValue = ((DateTime)value).ToOADate();
                    break;

                case TypeCode.Decimal:
                    doubleValue = (double)(decimal)value;
                    break;

                case TypeCode.Double:
                    doubleValue = (double)value;
                    break;

                case TypeCode.Int16:
                    doubleValue = (short)value;
                    break;

                case TypeCode.Int32:
                    doubleValue = (int)value;
                    break;

                case TypeCode.Int64:
                    doubleValue = (long)value;
                    break;

                case TypeCode.SByte:
                    doubleValue = (sbyte)value;
                    break;

                case TypeCode.Single:
                    doubleValue = (float)value;
                    break;

                case TypeCode.UInt16:
                    doubleValue = (ushort)value;
                    break;

                case TypeCode.UInt32:
                    doubleValue = (uint)value;
                    break;

                case TypeCode.UInt64:
                    doubleValue = (ulong)value;
                    break;

                case TypeCode.Empty:
                case TypeCode.DBNull:
                case TypeCode.Boolean:
                case TypeCode.Char:
                case TypeCode.String:
                    return false;

                default:
                    if (value is TimeSpan)
                    {
                        doubleValue = ((TimeSpan)value).TotalDays;
                    }
                    else if (value is DateTimeOffset)
                    {
                        doubleValue = ((DateTimeOffset)value).DateTime.ToOADate();
                    }
                    else
                    {
                        return false;
                    }

                    break;
            }

            return true;
        }

        /// <summary>
        /// Converts the specified value to a String instance. 
        /// </summary>
        /// <param name="value">The object to convert.</param>
        /// <returns>The converted value.</returns>
        public static string ToString(object value)
        {
            try
            {
                if (value == null)
                {
                    return "";
                }

                if (value is bool)
                {
                    return ((bool) value ? "TRUE" : "FALSE");
                }
                
                if (value is string)
                {
                    return (string) value;
                }

                if (value is CalcArray)
                {
                    throw new InvalidCastException();
                }

                return System.Convert.ToString(value, CultureInfo.CurrentCulture);
            }
            catch
            {
                throw new InvalidCastException();
            }
        }

        /// <summary>
        /// Converts the specified value to a date and time value. 
        /// </summary>
        /// <param name="value">The object to convert.</param>
        /// <returns>The converted value.</returns>
        public static DateTime ToDateTime(object value)
        {
            try
            {
                
                
                if (value == null)
                {
                    return DateTime.FromOADate(0.0);
                }
                if (value is double)
                {
                    return DateTime.FromOADate((double)value);
                }
                if (value is float)
                {
                    return DateTime.FromOADate((float)value);
                }
                if (value is decimal)
                {
                    return DateTime.FromOADate((double)(decimal)value);
                }
                if (value is long)
                {
                    return DateTime.FromOADate((long)value);
                }
                if (value is int)
                {
                    return DateTime.FromOADate((int)value);
                }
                if (value is short)
                {
                    return DateTime.FromOADate((short)value);
                }
                if (value is sbyte)
                {
                    return DateTime.FromOADate((sbyte)value);
                }
                if (value is ulong)
                {
                    return DateTime.FromOADate((ulong)value);
                }
                if (value is uint)
                {
                    return DateTime.FromOADate((uint)value);
                }
                if (value is ushort)
                {
                    return DateTime.FromOADate((ushort)value);
                }
                if (value is byte)
                {
                    return DateTime.FromOADate((byte)value);
                }
                if (value is bool)
                {
                    return DateTime.FromOADate((bool)value ? 1 : 0);
                }
                if (value is string)
                {
                    return DateTime.Parse((string)value, CultureInfo.CurrentCulture);
                }
                if (value is DateTime)
                {
                    return (DateTime)value;
                }
                if (value is TimeSpan)
                {
                    return DateTime.FromOADate(((TimeSpan)value).TotalDays);
                }
                if (value is DateTimeOffset)
                {
                    return ((DateTimeOffset)value).DateTime;
                }

                return System.Convert.ToDateTime(value, CultureInfo.CurrentCulture);
            }
            catch
            {
                throw new InvalidCastException();
            }
        }

        /// <summary>
        /// Converts the specified value to a time interval value. 
        /// </summary>
        /// <param name="value">The object to convert.</param>
        /// <returns>The converted value.</returns>
        public static TimeSpan ToTimeSpan(object value)
        {
            try
            {
                if (value == null)
                {
                    return TimeSpan.FromDays(0.0);
                }
                if (value is double)
                {
                    return TimeSpan.FromDays((double)value);
                }
                if (value is float)
                {
                    return TimeSpan.FromDays((float)value);
                }
                if (value is decimal)
                {
                    return TimeSpan.FromDays((double)(decimal)value);
                }
                if (value is long)
                {
                    return TimeSpan.FromDays((long)value);
                }
                if (value is int)
                {
                    return TimeSpan.FromDays((int)value);
                }
                if (value is short)
                {
                    return TimeSpan.FromDays((short)value);
                }
                if (value is sbyte)
                {
                    return TimeSpan.FromDays((sbyte)value);
                }
                if (value is ulong)
                {
                    return TimeSpan.FromDays((ulong)value);
                }
                if (value is uint)
                {
                    return TimeSpan.FromDays((uint)value);
                }
                if (value is ushort)
                {
                    return TimeSpan.FromDays((ushort)value);
                }
                if (value is byte)
                {
                    return TimeSpan.FromDays((byte)value);
                }
                if (value is bool)
                {
                    return TimeSpan.FromDays((bool)value ? 1 : 0);
                }
                if (value is string)
                {
                    return TimeSpan.Parse((string) value);
                }
                if (value is DateTime)
                {
                    return TimeSpan.FromDays(((DateTime)value).ToOADate());
                }
                if (value is TimeSpan)
                {
                    return (TimeSpan)value;
                }

                throw new InvalidCastException();
            }
            catch
            {
                throw new InvalidCastException();
            }
        }

        /// <summary>
        /// Represents the specified value as an array.
        /// </summary>
        /// <param name="value">The value to convert.</param>
        /// <returns>The converted value.</returns>
        internal static CalcArray RepresentAsArray(object value)
        {
            CalcArray array = value as CalcArray;

            if (array != null)
            {
                return array;
            }

            CalcReference reference = value as CalcReference;
            if (reference != null)
            {
                return new ReferenceArray(reference);
            }
            CalcError error = value as CalcError;
            if (error != null)
            {
                throw new InvalidCastException();
            }
            
            return new SingleValueArray(value);
        }
    }

    /// <summary>
    /// Represents a formula evaluation error.
    /// </summary>
    [Serializable, TypeConverter(typeof(CalcErrorConverter))]
    public class CalcError
    { 
        // Static Fields
        private static readonly CalcError divideByZero = new CalcError("#DIV/0!");
        private static readonly CalcError notAvailable = new CalcError("#N/A");
        private static readonly CalcError name = new CalcError("#NAME?");
        private static readonly CalcError @null = new CalcError("#NULL!");
        private static readonly CalcError number = new CalcError("#NUM!");
        private static readonly CalcError reference = new CalcError("#REF!");
        private static readonly CalcError value = new CalcError("#VALUE!");

        // Fields      
        [NonSerialized]
        private int order;
        private string text;

        // Static Properties
        /// <summary>
        /// Represents the DIV/0! error value.
        /// </summary>
        public static CalcError DivideByZero
        {
            get { return divideByZero; }
        }

        /// <summary>
        /// Represents the N/A error value.
        /// </summary>
        public static CalcError NotAvailable
        {
            get { return notAvailable; }
        }

        /// <summary>
        /// Represents the NAME! error value.
        /// </summary>
        public static CalcError Name
        {
            get { return name; }
        }

        /// <summary>
        /// Represents the NULL! error value.
        /// </summary>
        public static CalcError Null
        {
            get { return @null; }
        }

        /// <summary>
        /// Represents the NUM! error value.
        /// </summary>
        public static CalcError Number
        {
            get { return number; }
        }

        /// <summary>
        /// Represents the REF! error value.
        /// </summary>
        public static CalcError Reference
        {
            get { return reference; }
        }

        /// <summary>
        /// Represents the VALUE! error value.
        /// </summary>
        public static CalcError Value
        {
            get { return value; }
        }

        // Properties
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        public int Order
        {
            get { return order; }
        }

        // Constructors
        private CalcError(string text)
        {
            this.text = text;

            switch (text)
            {
                case "#NULL!":
                    order = 0;
                    break;

                case "#DIV/0!":
                    order = 1;
                    break;

                case "#VALUE!":
                    order = 2;
                    break;

                case "#REF!":
                    order = 3;
                    break;

                case "#NAME?":
                    order = 4;
                    break;

                case "#NUM!":
                    order = 5;
                    break;

                case "#N/A":
                    order = 6;
                    break;

                default:
                    order = -1;
                    break;
            }
        }

        // Methods
        /// <summary>
        /// Returns the text representation of the value of the current instance.
        /// </summary>
        /// <returns>The text representation of the value of the current instance.</returns>
        public override string ToString()
        {
            return text;
        }

        // Static Methods
        /// <summary>
        /// Converts the specified string to its corresponding error value.
        /// </summary>
        /// <param name="s">The string to convert.</param>
        /// <returns>The converted value.</returns>
        public static CalcError Parse(string s)
        {
            switch (s)
            {
                case "#DIV/0!":
                    return DivideByZero;

                case "#N/A":
                    return NotAvailable;

                case "#NAME?":
                    return Name;

                case "#NULL!":
                    return Null;

                case "#NUM!":
                    return Number;

                case "#REF!":
                    return Reference;

                case "#VALUE!":
                    return Value;
            }

            throw new FormatException();
        }

        /// <summary>
        /// Attempts to convert the specified string to its corresponding error value.
        /// </summary>
        /// <param name="s">The string to convert.</param>
        /// <param name="error">The converted value.</param>
        /// <returns>True if conversion is successful; otherwise, False.</returns>
        public static bool TryParse(string s, out CalcError error)
        {
            switch (s)
            {
                case "#DIV/0!":
                    error = DivideByZero;
                    return true;

                case "#N/A":
                    error = NotAvailable;
                    return true;

                case "#NAME?":
                    error = Name;
                    return true;

                case "#NULL!":
                    error = Null;
                    return true;

                case "#NUM!":
                    error = Number;
                    return true;

                case "#REF!":
                    error = Reference;
                    return true;

                case "#VALUE!":
                    error = Value;
                    return true;
            }

            error = null;
            return false;
        }
    }

    /// <summary>
    /// Converts a text string to an object of type Calc Error. In addition, you can use this converter to convert an object of type Calc Error to a string. This class can also convert a Calc Error object to an instance descriptor that can be used to generate code for an object.
    /// </summary>
    public class CalcErrorConverter : TypeConverter
    {


        // Methods
        /// <summary>
        /// Returns whether this converter can convert an object of the given type to the type of this converter.
        /// </summary>
        /// <param name="context">An <see cref="T:System.ComponentModel.ITypeDescriptorContext"></see> that provides a format context.</param>
        /// <param name="sourceType">A <see cref="T:System.Type"></see> that represents the type you want to convert from.</param>
        /// <returns>
        /// true if this converter can perform the conversion; otherwise, false.
        /// </returns>
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
           
            
            if (sourceType == typeof(string))
            {
                return true;
            }

            return base.CanConvertFrom(context, sourceType);
        }

        /// <summary>
        /// Converts the given object to the type of this converter.
        /// </summary>
        /// <param name="context">An <see cref="T:System.ComponentModel.ITypeDescriptorContext"></see> that provides a format context.</param>
        /// <param name="culture">The <see cref="T:System.Globalization.CultureInfo"></see> to use as the current culture.</param>
        /// <param name="value">The <see cref="T:System.Object"></see> to convert.</param>
        /// <returns>
        /// An <see cref="T:System.Object"></see> that represents the converted value.
        /// </returns>
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            if (value is string)
            {
                string s = (string)value;
                CalcError error;
                if (CalcError.TryParse(s, out error))
                {
                    return error;
                }

                return null;
            }

            return base.ConvertFrom(context, culture, value);
        }

        /// <summary>
        /// Returns whether this converter can convert the object to the specified type, using the specified context.
        /// </summary>
        /// <param name="context">An <see cref="T:System.ComponentModel.ITypeDescriptorContext"></see> that provides a format context.</param>
        /// <param name="destinationType">A <see cref="T:System.Type"></see> that represents the type you want to convert to.</param>
        /// <returns>
        /// true if this converter can perform the conversion; otherwise, false.
        /// </returns>
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
           
            
            if (destinationType.Equals(typeof(string)))
            {
                return true;
            }

            if (destinationType.Equals(typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor)))
            {
                return true;
            }
            return base.CanConvertTo(context, destinationType);
            
            
        }

        /// <summary>
        /// Converts the given value object to the specified type, using the specified context and culture information.
        /// </summary>
        /// <param name="context">An <see cref="T:System.ComponentModel.ITypeDescriptorContext"></see> that provides a format context.</param>
        /// <param name="culture">A <see cref="T:System.Globalization.CultureInfo"></see>. If null is passed, the current culture is assumed.</param>
        /// <param name="value">The <see cref="T:System.Object"></see> to convert.</param>
        /// <param name="destinationType">The <see cref="T:System.Type"></see> to convert the value parameter to.</param>
        /// <returns>
        /// An <see cref="T:System.Object"></see> that represents the converted value.
        /// </returns>
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string))
            {
                if (value is CalcError)
                {
                    return value.ToString();
                }
            }

            if (destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor) &&
                value is CalcError)
            {
                CalcError error = (CalcError)value;

                if (error.Equals(CalcError.DivideByZero))
                {
                    return new System.ComponentModel.Design.Serialization.InstanceDescriptor(typeof(CalcError).GetProperty("DivideByZero"), null);
                }

                if (error.Equals(CalcError.Name))
                {
                    return new System.ComponentModel.Design.Serialization.InstanceDescriptor(typeof(CalcError).GetProperty("Name"), null);
                }

                if (error.Equals(CalcError.NotAvailable))
                {
                    return new System.ComponentModel.Design.Serialization.InstanceDescriptor(typeof(CalcError).GetProperty("NotAvailable"), null);
                }

                if (error.Equals(CalcError.Null))
                {
                    return new System.ComponentModel.Design.Serialization.InstanceDescriptor(typeof(CalcError).GetProperty("Null"), null);
                }

                if (error.Equals(CalcError.Number))
                {
                    return new System.ComponentModel.Design.Serialization.InstanceDescriptor(typeof(CalcError).GetProperty("Number"), null);
                }

                if (error.Equals(CalcError.Reference))
                {
                    return new System.ComponentModel.Design.Serialization.InstanceDescriptor(typeof(CalcError).GetProperty("Reference"), null);
                }

                if (error.Equals(CalcError.Value))
                {
                    return new System.ComponentModel.Design.Serialization.InstanceDescriptor(typeof(CalcError).GetProperty("Value"), null);
                }
            }

            return base.ConvertTo(context, culture, value, destinationType);
        }
    }

    /// <summary>
    /// Represents a reference containing spreadsheet values.
    /// </summary>
    [Serializable]
    public abstract class CalcReference
    {
        // Constructors
        protected CalcReference()
        {
        }

        // Properties
        /// <summary>
        /// Gets a zero-based integer representing the first row in the reference.
        /// </summary>
        public abstract int Row { get; }

        /// <summary>
        /// Gets a zero-based integer representing the first column in the reference.
        /// </summary>
        public abstract int Column { get; }

        /// <summary>
        /// Gets an integer representing the total number of rows in the reference.
        /// </summary>
        public abstract int RowCount { get; }

        /// <summary>
        /// Gets an integer representing the total number of columns in the reference.
        /// </summary>
        public abstract int ColumnCount { get; }

        // Methods
        /// <summary>
        /// Returns the value located at the specified zero-based row and column indexes.
        /// </summary>
        /// <param name="row">A zero-based integer representing a row in the reference.</param>
        /// <param name="column">A zero-based integer representing a column in the reference.</param>
        /// <returns>The value located at the specified zero-based row and column indexes.</returns>
        public abstract object GetValue(int row, int column);

        /// <summary>
        /// Returns a Boolean value indicating whether the specified row and column represent a subtotal value.
        /// </summary>
        /// <param name="row">A zero-based integer representing a row in the reference.</param>
        /// <param name="column">A zero-based integer representing a column in the reference.</param>
        /// <returns>True if the specified row and column represent a subtotal value; otherwise, False.</returns>
        public abstract bool IsSubtotal(int row, int column);

        /// <summary>
        /// Resolves the immediate source reference of the specified reference.
        /// </summary>
        /// <returns>The immediate source reference of the specified reference.</returns>
        public abstract CalcReference GetSource();
    }
}
