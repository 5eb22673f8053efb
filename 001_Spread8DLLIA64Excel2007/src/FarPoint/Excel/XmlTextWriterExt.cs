/*
 * Writes XML in which attribute text "true" and "false" comes out as "1" and "0", except in
 * attributes whose local name is "name". Element text passes through unchanged.
 */
using System.IO;
using System.Text;
using System.Xml;

namespace FarPoint.Excel
{
    internal class XmlTextWriterExt : XmlTextWriter
    {
        /// <summary>
        /// Set by WriteStartAttribute and cleared by WriteEndAttribute, so it holds only between
        /// those two calls, and only for an attribute not named "name".
        /// </summary>
        private bool _bIsAttribute = false;
        public XmlTextWriterExt(System.IO.Stream stream, System.Text.Encoding encoding)
            : base(stream, encoding)
        {

        }

        public override void WriteStartAttribute(string prefix, string localName, string ns)
        {
            // a name (of a sheet, a defined name, a style) is text, even one that reads "true" or "false"
            _bIsAttribute = localName != "name";
            base.WriteStartAttribute(prefix, localName, ns);
        }
        public override void WriteEndAttribute()
        {
            // Clearing the flag here stops element text written after the attribute from being
            // rewritten.
            _bIsAttribute = false;
            base.WriteEndAttribute();
        }

        public override void WriteString(string text)
        {
            if (_bIsAttribute)
            {
                // The match is exact and case-sensitive, so "True" or " true" is written as it
                // stands.
                if (text == "true")
                    base.WriteString("1");
                else if (text == "false")
                    base.WriteString("0");
                else
                    base.WriteString(text);
            }
            else
                base.WriteString(text);
        }
    }
}
