/*
 * XML Schema built-in type names for mapped data. Names that are C# keywords, such as string,
 * byte, int, long, short, decimal, float and double, take an @ that is only C# syntax and not part
 * of the identifier, so XmlSerializer still writes the plain name. Every member serializes as its
 * own name, and @string is the zero value.
 */
using System;
using System.Xml.Serialization;

namespace FarPoint.Excel.EntityClassLibrary.SpreadsheetML
{
    [Serializable, XmlType(Namespace="http://schemas.openxmlformats.org/spreadsheetml/2006/main")]
    public enum ST_XmlDataType
    {
        @string,
        normalizedString,
        token,
        @byte,
        unsignedByte,
        base64Binary,
        hexBinary,
        integer,
        positiveInteger,
        negativeInteger,
        nonPositiveInteger,
        nonNegativeInteger,
        @int,
        unsignedInt,
        @long,
        unsignedLong,
        @short,
        unsignedShort,
        @decimal,
        @float,
        @double,
        boolean,
        time,
        dateTime,
        duration,
        date,
        gMonth,
        gYear,
        gYearMonth,
        gDay,
        gMonthDay,
        Name,
        QName,
        NCName,
        anyURI,
        language,
        ID,
        IDREF,
        IDREFS,
        ENTITY,
        ENTITIES,
        NOTATION,
        NMTOKEN,
        NMTOKENS,
        anyType
    }
}
