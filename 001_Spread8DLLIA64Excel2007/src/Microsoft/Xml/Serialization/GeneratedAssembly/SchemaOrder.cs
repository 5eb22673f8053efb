/*
 * Builds XmlAttributeOverrides that give element members an explicit Order equal to the index of
 * their private backing field. Add starts at a root type and recurses through property types and
 * the types named in XmlElement attributes, visiting each class at most once. It adds overrides
 * only for a class whose element properties are out of field order and all have a backing field.
 * CT_WorksheetSerializer passes the result to its XmlSerializer constructor.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Xml.Serialization;

namespace Microsoft.Xml.Serialization.GeneratedAssembly
{
    /// <summary>
    /// The element order of entity classes whose properties are not declared in the order of their schema: their
    /// backing fields are, so each element member gets the <see cref="XmlElementAttribute.Order"/> of its field
    /// (SpreadsheetML parts must hold their elements in schema order).
    /// </summary>
    internal static class SchemaOrder
    {
        /// <summary>The overrides for every such class reachable from <paramref name="root"/>.</summary>
        public static XmlAttributeOverrides Overrides(Type root)
        {
            XmlAttributeOverrides overrides = new XmlAttributeOverrides();
            Add(root, overrides, new HashSet<Type>());
            return overrides;
        }

        private static void Add(Type type, XmlAttributeOverrides overrides, HashSet<Type> seen)
        {
            // Unwraps arrays of any depth, so CT_Foo[][] is handled as CT_Foo.
            while (type.IsArray)
                type = type.GetElementType();
            // Non-classes, classes outside the FarPoint.Excel.EntityClassLibrary namespaces and
            // types already in seen stop here; seen also breaks reference cycles.
            if (!type.IsClass || type.Namespace == null || !type.Namespace.StartsWith("FarPoint.Excel.EntityClassLibrary", StringComparison.Ordinal) || !seen.Add(type))
                return;
            FieldInfo[] fields = type.GetFields(BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
            List<PropertyInfo> elements = new List<PropertyInfo>();
            List<int> order = new List<int>();
            foreach (PropertyInfo property in type.GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
            {
                // Nested types are visited before this type is checked, so they still get
                // overrides when this type returns early below.
                Add(property.PropertyType, overrides, seen);
                foreach (XmlElementAttribute element in property.GetCustomAttributes(typeof(XmlElementAttribute), false))
                {
                    if (element.Type != null)
                        Add(element.Type, overrides, seen);
                }
                // Attribute, ignored, text, any-attribute and read-only properties are not
                // elements and get no Order.
                if (property.IsDefined(typeof(XmlAttributeAttribute), false) || property.IsDefined(typeof(XmlIgnoreAttribute), false)
                    || property.IsDefined(typeof(XmlTextAttribute), false) || property.IsDefined(typeof(XmlAnyAttributeAttribute), false)
                    || !property.CanWrite)
                    continue;
                elements.Add(property);
                // Index of the private field named <Property>Field, or -1 if there is none.
                // Example: fields aField, bField, cField with properties declared c, a, b give [2,
                // 0, 1].
                order.Add(Array.FindIndex(fields, f => f.Name == property.Name + "Field"));
            }
            bool inOrder = true;
            for (int i = 0; i < order.Count; i++)
            {
                // A single element without a backing field leaves the whole type without
                // overrides.
                if (order[i] < 0)
                    return;
                if (i > 0 && order[i] < order[i - 1])
                    inOrder = false;
            }
            // When the order is already ascending, the default member order is kept and nothing is
            // added.
            if (inOrder)
                return;
            for (int i = 0; i < elements.Count; i++)
            {
                // XmlAttributes(member) starts from the property's own attributes. The override
                // replaces them as a set, so the existing attributes are carried over and only
                // Order changes.
                XmlAttributes attributes = new XmlAttributes(elements[i]);
                if (attributes.XmlArray != null)
                    attributes.XmlArray.Order = order[i];
                else if (attributes.XmlElements.Count == 0 && attributes.XmlAnyElements.Count == 0)
                {
                    // A bare array property becomes an XmlArray named after the property, and any
                    // other bare member, byte[] included, becomes an XmlElement. Every element
                    // member gets an Order, because XmlSerializer rejects a type where only some
                    // members are ordered.
                    if (elements[i].PropertyType.IsArray && elements[i].PropertyType != typeof(byte[]))
                        attributes.XmlArray = new XmlArrayAttribute(elements[i].Name) { Order = order[i] };
                    else
                        attributes.XmlElements.Add(new XmlElementAttribute(elements[i].Name) { Order = order[i] });
                }
                foreach (XmlElementAttribute element in attributes.XmlElements)
                    element.Order = order[i];
                foreach (XmlAnyElementAttribute element in attributes.XmlAnyElements)
                    element.Order = order[i];
                overrides.Add(type, elements[i].Name, attributes);
            }
        }
    }
}
