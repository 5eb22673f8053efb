/*
 * Declares plain data classes that XmlSerializer maps to and from SpreadsheetML elements in the
 * spreadsheetml 2006 main namespace. They cover cell and value metadata (metadata types, metadata
 * strings, MDX entries and future-metadata blocks), XML-map cell and column properties, table
 * style info and table formulas. Each class only keeps fields behind get/set properties, and the
 * serialization attributes on each property decide whether its value becomes an XML attribute, a
 * child element or element text, or is skipped. Container classes hold arrays of item classes, and
 * the MDX set and tuple classes nest CT_MetadataStringIndex entries, so a caller builds the object
 * graph top down and the serializer writes it in one pass. No class validates its values or checks
 * them against one another.
 */
namespace FarPoint.Excel.EntityClassLibrary.SpreadsheetML
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Windows.Forms;
    using System.Xml.Serialization;

    /// <summary>
    /// Holds blocks of metadata records, where each block is an inner array of CT_MetadataRecord.
    /// The public uint members are not CLS-compliant, which the CLSCompliant(false) mark declares,
    /// and DebuggerStepThrough makes the debugger step over these accessors.
    /// </summary>
    [Serializable, DesignerCategory("code"), XmlType(Namespace="http://schemas.openxmlformats.org/spreadsheetml/2006/main"), DebuggerStepThrough, CLSCompliant(false)]
    public class CT_MetadataBlocks
    {
        /// <summary>
        /// Jagged array: the outer index picks a block and the inner array lists that block's
        /// records in order. Null means no blocks have been set.
        /// </summary>
        private CT_MetadataRecord[][] bkField;
        /// <summary>
        /// Stored on its own; nothing in this class ties it to the number of blocks in bkField, so
        /// whoever fills bk must also set count.
        /// </summary>
        private uint countField;

        public CT_MetadataBlocks()
        {
            this.countField = 0;
        }

        /// <summary>
        /// XmlArrayItem names each record element "rc" and restricts items to CT_MetadataRecord.
        /// The nesting of blocks around those records comes from the serializer's handling of the
        /// jagged array type.
        /// </summary>
        [XmlArrayItem("rc", typeof(CT_MetadataRecord), IsNullable=false)]
        public CT_MetadataRecord[][] bk
        {
            get { return this.bkField; }
            set { this.bkField = value; }
        }

        /// <summary>
        /// DefaultValue is declared with an int zero while the property is uint. The constructor
        /// starts the field at that same zero.
        /// </summary>
        [XmlAttribute, DefaultValue(typeof(int), "0")]
        public uint count
        {
            get { return this.countField; }
            set { this.countField = value; }
        }
    }

    /// <summary>
    /// Single metadata record made of two unsigned numbers, t and v. Neither has a default or a
    /// Specified flag, so both are always written as attributes, zero included.
    /// </summary>
    [Serializable, DesignerCategory("code"), XmlType(Namespace="http://schemas.openxmlformats.org/spreadsheetml/2006/main"), DebuggerStepThrough, CLSCompliant(false)]
    public class CT_MetadataRecord
    {
        private uint tField;
        private uint vField;

        [XmlAttribute]
        public uint t
        {
            get { return this.tField; }
            set { this.tField = value; }
        }

        [XmlAttribute]
        public uint v
        {
            get { return this.vField; }
            set { this.vField = value; }
        }
    }

    /// <summary>
    /// Points at a metadata string by the index x; the s flag is a separate boolean carried next to
    /// the index.
    /// </summary>
    [Serializable, DesignerCategory("code"), XmlType(Namespace="http://schemas.openxmlformats.org/spreadsheetml/2006/main"), DebuggerStepThrough, CLSCompliant(false)]
    public class CT_MetadataStringIndex
    {
        private uint xField;
        /// <summary>
        /// The constructor sets this to false, which matches its DefaultValue, so a new instance
        /// writes no s attribute.
        /// </summary>
        private bool sField;

        public CT_MetadataStringIndex()
        {
            this.sField = false;
        }

        [XmlAttribute]
        public uint x
        {
            get { return this.xField; }
            set { this.xField = value; }
        }

        /// <summary>
        /// With DefaultValue(false), XmlSerializer writes s only when it is true, and reading a
        /// missing s leaves it false.
        /// </summary>
        [DefaultValue(false), XmlAttribute]
        public bool s
        {
            get { return this.sField; }
            set { this.sField = value; }
        }
    }

    /// <summary>
    /// Ordered list of metadata strings. Other elements refer to an entry by its position through
    /// the x index of CT_MetadataStringIndex.
    /// </summary>
    [Serializable, DesignerCategory("code"), XmlType(Namespace="http://schemas.openxmlformats.org/spreadsheetml/2006/main"), DebuggerStepThrough, CLSCompliant(false)]
    public class CT_MetadataStrings
    {
        /// <summary>
        /// Each entry is written as a repeated "s" child element directly under this element, with
        /// no wrapper. A null array writes no children.
        /// </summary>
        private CT_XStringElement[] sField;
        private uint countField;

        public CT_MetadataStrings()
        {
            this.countField = 0;
        }

        [XmlElement("s")]
        public CT_XStringElement[] s
        {
            get { return this.sField; }
            set { this.sField = value; }
        }

        /// <summary>
        /// Like the other count members, this is not derived from the length of s and has to be
        /// kept in step by the caller.
        /// </summary>
        [DefaultValue(typeof(int), "0"), XmlAttribute]
        public uint count
        {
            get { return this.countField; }
            set { this.countField = value; }
        }
    }

    /// <summary>
    /// Describes one metadata type: a name and a minimum supported version, plus a set of boolean
    /// flags, each written as an attribute.
    /// </summary>
    [Serializable, DesignerCategory("code"), XmlType(Namespace="http://schemas.openxmlformats.org/spreadsheetml/2006/main"), DebuggerStepThrough, CLSCompliant(false)]
    public class CT_MetadataType
    {
        /// <summary>
        /// Written as the name attribute when it is non-null. A null name leaves the attribute out.
        /// </summary>
        private string nameField;
        private uint minSupportedVersionField;
        private bool ghostRowField;
        private bool ghostColField;
        private bool editField;
        private bool deleteField;
        private bool copyField;
        private bool pasteAllField;
        private bool pasteFormulasField;
        private bool pasteValuesField;
        private bool pasteFormatsField;
        private bool pasteCommentsField;
        private bool pasteDataValidationField;
        private bool pasteBordersField;
        private bool pasteColWidthsField;
        private bool pasteNumberFormatsField;
        private bool mergeField;
        private bool splitFirstField;
        private bool splitAllField;
        private bool rowColShiftField;
        private bool clearAllField;
        private bool clearFormatsField;
        private bool clearContentsField;
        private bool clearCommentsField;
        private bool assignField;
        private bool coerceField;
        private bool adjustField;
        private bool cellMetaField;

        /// <summary>
        /// Each flag is set to false explicitly, matching the DefaultValue(false) on its property.
        /// A freshly built instance therefore serializes with only name and minSupportedVersion.
        /// </summary>
        public CT_MetadataType()
        {
            this.ghostRowField = false;
            this.ghostColField = false;
            this.editField = false;
            this.deleteField = false;
            this.copyField = false;
            this.pasteAllField = false;
            this.pasteFormulasField = false;
            this.pasteValuesField = false;
            this.pasteFormatsField = false;
            this.pasteCommentsField = false;
            this.pasteDataValidationField = false;
            this.pasteBordersField = false;
            this.pasteColWidthsField = false;
            this.pasteNumberFormatsField = false;
            this.mergeField = false;
            this.splitFirstField = false;
            this.splitAllField = false;
            this.rowColShiftField = false;
            this.clearAllField = false;
            this.clearFormatsField = false;
            this.clearContentsField = false;
            this.clearCommentsField = false;
            this.assignField = false;
            this.coerceField = false;
            this.adjustField = false;
            this.cellMetaField = false;
        }

        [XmlAttribute]
        public string name
        {
            get { return this.nameField; }
            set { this.nameField = value; }
        }

        /// <summary>
        /// Has no default and no Specified flag, so it is written on every save, including a value
        /// of 0.
        /// </summary>
        [XmlAttribute]
        public uint minSupportedVersion
        {
            get { return this.minSupportedVersionField; }
            set { this.minSupportedVersionField = value; }
        }

        /// <summary>
        /// Each boolean flag here and below follows the same rule: it is written as an attribute
        /// only when true and reads back as false when absent, so changing one default means
        /// updating both the constructor and the attribute.
        /// </summary>
        [XmlAttribute, DefaultValue(false)]
        public bool ghostRow
        {
            get { return this.ghostRowField; }
            set { this.ghostRowField = value; }
        }

        [DefaultValue(false), XmlAttribute]
        public bool ghostCol
        {
            get { return this.ghostColField; }
            set { this.ghostColField = value; }
        }

        [XmlAttribute, DefaultValue(false)]
        public bool edit
        {
            get { return this.editField; }
            set { this.editField = value; }
        }

        [DefaultValue(false), XmlAttribute]
        public bool delete
        {
            get { return this.deleteField; }
            set { this.deleteField = value; }
        }

        [DefaultValue(false), XmlAttribute]
        public bool copy
        {
            get { return this.copyField; }
            set { this.copyField = value; }
        }

        [DefaultValue(false), XmlAttribute]
        public bool pasteAll
        {
            get { return this.pasteAllField; }
            set { this.pasteAllField = value; }
        }

        [DefaultValue(false), XmlAttribute]
        public bool pasteFormulas
        {
            get { return this.pasteFormulasField; }
            set { this.pasteFormulasField = value; }
        }

        [XmlAttribute, DefaultValue(false)]
        public bool pasteValues
        {
            get { return this.pasteValuesField; }
            set { this.pasteValuesField = value; }
        }

        [DefaultValue(false), XmlAttribute]
        public bool pasteFormats
        {
            get { return this.pasteFormatsField; }
            set { this.pasteFormatsField = value; }
        }

        [XmlAttribute, DefaultValue(false)]
        public bool pasteComments
        {
            get { return this.pasteCommentsField; }
            set { this.pasteCommentsField = value; }
        }

        [XmlAttribute, DefaultValue(false)]
        public bool pasteDataValidation
        {
            get { return this.pasteDataValidationField; }
            set { this.pasteDataValidationField = value; }
        }

        [XmlAttribute, DefaultValue(false)]
        public bool pasteBorders
        {
            get { return this.pasteBordersField; }
            set { this.pasteBordersField = value; }
        }

        [XmlAttribute, DefaultValue(false)]
        public bool pasteColWidths
        {
            get { return this.pasteColWidthsField; }
            set { this.pasteColWidthsField = value; }
        }

        [DefaultValue(false), XmlAttribute]
        public bool pasteNumberFormats
        {
            get { return this.pasteNumberFormatsField; }
            set { this.pasteNumberFormatsField = value; }
        }

        [DefaultValue(false), XmlAttribute]
        public bool merge
        {
            get { return this.mergeField; }
            set { this.mergeField = value; }
        }

        [DefaultValue(false), XmlAttribute]
        public bool splitFirst
        {
            get { return this.splitFirstField; }
            set { this.splitFirstField = value; }
        }

        [XmlAttribute, DefaultValue(false)]
        public bool splitAll
        {
            get { return this.splitAllField; }
            set { this.splitAllField = value; }
        }

        [XmlAttribute, DefaultValue(false)]
        public bool rowColShift
        {
            get { return this.rowColShiftField; }
            set { this.rowColShiftField = value; }
        }

        [XmlAttribute, DefaultValue(false)]
        public bool clearAll
        {
            get { return this.clearAllField; }
            set { this.clearAllField = value; }
        }

        [XmlAttribute, DefaultValue(false)]
        public bool clearFormats
        {
            get { return this.clearFormatsField; }
            set { this.clearFormatsField = value; }
        }

        [XmlAttribute, DefaultValue(false)]
        public bool clearContents
        {
            get { return this.clearContentsField; }
            set { this.clearContentsField = value; }
        }

        [XmlAttribute, DefaultValue(false)]
        public bool clearComments
        {
            get { return this.clearCommentsField; }
            set { this.clearCommentsField = value; }
        }

        [DefaultValue(false), XmlAttribute]
        public bool assign
        {
            get { return this.assignField; }
            set { this.assignField = value; }
        }

        [DefaultValue(false), XmlAttribute]
        public bool coerce
        {
            get { return this.coerceField; }
            set { this.coerceField = value; }
        }

        [DefaultValue(false), XmlAttribute]
        public bool adjust
        {
            get { return this.adjustField; }
            set { this.adjustField = value; }
        }

        [XmlAttribute, DefaultValue(false)]
        public bool cellMeta
        {
            get { return this.cellMetaField; }
            set { this.cellMetaField = value; }
        }
    }

    /// <summary>
    /// Container for the list of metadata types. A type is referred to by its position in this
    /// list.
    /// </summary>
    [Serializable, DesignerCategory("code"), XmlType(Namespace="http://schemas.openxmlformats.org/spreadsheetml/2006/main"), DebuggerStepThrough, CLSCompliant(false)]
    public class CT_MetadataTypes
    {
        private CT_MetadataType[] metadataTypeField;
        private uint countField;

        public CT_MetadataTypes()
        {
            this.countField = 0;
        }

        /// <summary>
        /// Each entry becomes a repeated "metadataType" element with no wrapper element. Order is
        /// kept on read and write, so reordering the array changes which position each type holds.
        /// </summary>
        [XmlElement("metadataType")]
        public CT_MetadataType[] metadataType
        {
            get { return this.metadataTypeField; }
            set { this.metadataTypeField = value; }
        }

        [DefaultValue(typeof(int), "0"), XmlAttribute]
        public uint count
        {
            get { return this.countField; }
            set { this.countField = value; }
        }
    }

    /// <summary>
    /// Container for MDX metadata entries, kept as a flat array plus a separately set count.
    /// </summary>
    [Serializable, DesignerCategory("code"), DebuggerStepThrough, CLSCompliant(false), XmlType(Namespace="http://schemas.openxmlformats.org/spreadsheetml/2006/main")]
    public class CT_MdxMetadata
    {
        private CT_Mdx[] mdxField;
        private uint countField;

        public CT_MdxMetadata()
        {
            this.countField = 0;
        }

        /// <summary>
        /// Each CT_Mdx becomes a repeated "mdx" child element in array order.
        /// </summary>
        [XmlElement("mdx")]
        public CT_Mdx[] mdx
        {
            get { return this.mdxField; }
            set { this.mdxField = value; }
        }

        [DefaultValue(typeof(int), "0"), XmlAttribute]
        public uint count
        {
            get { return this.countField; }
            set { this.countField = value; }
        }
    }

    /// <summary>
    /// One MDX entry: an unsigned number n, a function type f, and exactly one child element whose
    /// kind depends on the runtime type stored in Item.
    /// </summary>
    [Serializable, DesignerCategory("code"), CLSCompliant(false), DebuggerStepThrough, XmlType(Namespace="http://schemas.openxmlformats.org/spreadsheetml/2006/main")]
    public class CT_Mdx
    {
        /// <summary>
        /// Typed as object because the child can be one of four unrelated classes. The XmlElement
        /// list on Item maps each class to its element name.
        /// </summary>
        private object itemField;
        private uint nField;
        private ST_MdxFunctionType fField;

        /// <summary>
        /// When writing, the serializer picks "p", "ms", "t" or "k" from the runtime type of Item.
        /// When reading, it creates the matching class from the element name. A value of any other
        /// type cannot be serialized.
        /// </summary>
        [XmlElement("p", typeof(CT_MdxMemeberProp)), XmlElement("ms", typeof(CT_MdxSet)), XmlElement("t", typeof(CT_MdxTuple)), XmlElement("k", typeof(CT_MdxKPI))]
        public object Item
        {
            get { return this.itemField; }
            set { this.itemField = value; }
        }

        /// <summary>
        /// Always written, even when 0, since it has neither a DefaultValue nor a Specified flag.
        /// </summary>
        [XmlAttribute]
        public uint n
        {
            get { return this.nField; }
            set { this.nField = value; }
        }

        /// <summary>
        /// Enum attribute with no default marking, so it is written on every save using the enum
        /// member's XML name.
        /// </summary>
        [XmlAttribute]
        public ST_MdxFunctionType f
        {
            get { return this.fField; }
            set { this.fField = value; }
        }
    }

    /// <summary>
    /// Member property entry ("p" under CT_Mdx) made of two unsigned numbers, n and np, both always
    /// written as attributes.
    /// </summary>
    [Serializable, DesignerCategory("code"), DebuggerStepThrough, XmlType(Namespace="http://schemas.openxmlformats.org/spreadsheetml/2006/main"), CLSCompliant(false)]
    public class CT_MdxMemeberProp
    {
        private uint nField;
        private uint npField;

        [XmlAttribute]
        public uint n
        {
            get { return this.nField; }
            set { this.nField = value; }
        }

        [XmlAttribute]
        public uint np
        {
            get { return this.npField; }
            set { this.npField = value; }
        }
    }

    /// <summary>
    /// KPI entry ("k" under CT_Mdx). It carries the same n and np numbers as the member property
    /// entry, plus the enum p.
    /// </summary>
    [Serializable, DesignerCategory("code"), XmlType(Namespace="http://schemas.openxmlformats.org/spreadsheetml/2006/main"), DebuggerStepThrough, CLSCompliant(false)]
    public class CT_MdxKPI
    {
        private uint nField;
        private uint npField;
        private ST_MdxKPIProperty pField;

        [XmlAttribute]
        public uint n
        {
            get { return this.nField; }
            set { this.nField = value; }
        }

        [XmlAttribute]
        public uint np
        {
            get { return this.npField; }
            set { this.npField = value; }
        }

        /// <summary>
        /// Always written; the enum member's name becomes the attribute text.
        /// </summary>
        [XmlAttribute]
        public ST_MdxKPIProperty p
        {
            get { return this.pField; }
            set { this.pField = value; }
        }
    }

    /// <summary>
    /// Set entry ("ms" under CT_Mdx): a list of string indexes together with ns, c and an order
    /// value o.
    /// </summary>
    [Serializable, DesignerCategory("code"), XmlType(Namespace="http://schemas.openxmlformats.org/spreadsheetml/2006/main"), DebuggerStepThrough, CLSCompliant(false)]
    public class CT_MdxSet
    {
        /// <summary>
        /// Each index becomes a repeated "n" child element holding its own x and s attributes.
        /// </summary>
        private CT_MetadataStringIndex[] nField;
        private uint nsField;
        private uint cField;
        private ST_MdxSetOrder oField;

        /// <summary>
        /// Starts c at zero and o at ST_MdxSetOrder.u, the same values declared in DefaultValue, so
        /// a new set writes neither c nor o.
        /// </summary>
        public CT_MdxSet()
        {
            this.cField = 0;
            this.oField = ST_MdxSetOrder.u;
        }

        [XmlElement("n")]
        public CT_MetadataStringIndex[] n
        {
            get { return this.nField; }
            set { this.nField = value; }
        }

        /// <summary>
        /// Has no default marking, so it is always written, 0 included.
        /// </summary>
        [XmlAttribute]
        public uint ns
        {
            get { return this.nsField; }
            set { this.nsField = value; }
        }

        [DefaultValue(typeof(int), "0"), XmlAttribute]
        public uint c
        {
            get { return this.cField; }
            set { this.cField = value; }
        }

        /// <summary>
        /// XmlSerializer leaves o out of the output while it equals ST_MdxSetOrder.u, and a missing
        /// o reads back as u because the constructor assigns it.
        /// </summary>
        [DefaultValue(ST_MdxSetOrder.u), XmlAttribute]
        public ST_MdxSetOrder o
        {
            get { return this.oField; }
            set { this.oField = value; }
        }
    }

    /// <summary>
    /// Tuple entry ("t" under CT_Mdx): string indexes plus optional numbers, two byte arrays
    /// written as hex text, and four boolean flags.
    /// </summary>
    [Serializable, DebuggerStepThrough, DesignerCategory("code"), XmlType(Namespace="http://schemas.openxmlformats.org/spreadsheetml/2006/main"), CLSCompliant(false)]
    public class CT_MdxTuple
    {
        private CT_MetadataStringIndex[] nField;
        private uint cField;
        /// <summary>
        /// Written only when non-null, since a reference-type attribute has no value to emit when
        /// null.
        /// </summary>
        private string ctField;
        /// <summary>
        /// si and fi are optional: the serializer writes each one only when its matching Specified
        /// flag is true.
        /// </summary>
        private uint siField;
        private bool siFieldSpecified;
        private uint fiField;
        private bool fiFieldSpecified;
        private byte[] bcField;
        private byte[] fcField;
        private bool iField;
        private bool uField;
        private bool stField;
        private bool bField;

        public CT_MdxTuple()
        {
            this.cField = 0;
            this.iField = false;
            this.uField = false;
            this.stField = false;
            this.bField = false;
        }

        [XmlElement("n")]
        public CT_MetadataStringIndex[] n
        {
            get { return this.nField; }
            set { this.nField = value; }
        }

        [XmlAttribute, DefaultValue(typeof(int), "0")]
        public uint c
        {
            get { return this.cField; }
            set { this.cField = value; }
        }

        [XmlAttribute]
        public string ct
        {
            get { return this.ctField; }
            set { this.ctField = value; }
        }

        [XmlAttribute]
        public uint si
        {
            get { return this.siField; }
            set { this.siField = value; }
        }

        /// <summary>
        /// This is the XmlSerializer "Specified" convention: a caller must set siSpecified to true
        /// before saving, or si is dropped even when non-zero. On read, the flag becomes true when
        /// the attribute is present. XmlIgnore keeps the flag itself out of the XML.
        /// </summary>
        [XmlIgnore]
        public bool siSpecified
        {
            get { return this.siFieldSpecified; }
            set { this.siFieldSpecified = value; }
        }

        [XmlAttribute]
        public uint fi
        {
            get { return this.fiField; }
            set { this.fiField = value; }
        }

        /// <summary>
        /// Works the same way for fi. For example, fi = 7 with fiSpecified left false saves with no
        /// fi attribute, and reads back as 0.
        /// </summary>
        [XmlIgnore]
        public bool fiSpecified
        {
            get { return this.fiFieldSpecified; }
            set { this.fiFieldSpecified = value; }
        }

        /// <summary>
        /// hexBinary writes the bytes as hexadecimal text, two characters per byte, and parses them
        /// back the same way. A null array writes no attribute.
        /// </summary>
        [XmlAttribute(DataType="hexBinary")]
        public byte[] bc
        {
            get { return this.bcField; }
            set { this.bcField = value; }
        }

        [XmlAttribute(DataType="hexBinary")]
        public byte[] fc
        {
            get { return this.fcField; }
            set { this.fcField = value; }
        }

        /// <summary>
        /// The four flags i, u, st and b are written only when true, matching the false the
        /// constructor assigns.
        /// </summary>
        [DefaultValue(false), XmlAttribute]
        public bool i
        {
            get { return this.iField; }
            set { this.iField = value; }
        }

        [XmlAttribute, DefaultValue(false)]
        public bool u
        {
            get { return this.uField; }
            set { this.uField = value; }
        }

        [DefaultValue(false), XmlAttribute]
        public bool st
        {
            get { return this.stField; }
            set { this.stField = value; }
        }

        [XmlAttribute, DefaultValue(false)]
        public bool b
        {
            get { return this.bField; }
            set { this.bField = value; }
        }
    }

    /// <summary>
    /// Named group of future-metadata blocks, with an optional extension list and a separately set
    /// count.
    /// </summary>
    [Serializable, DebuggerStepThrough, XmlType(Namespace="http://schemas.openxmlformats.org/spreadsheetml/2006/main"), CLSCompliant(false), DesignerCategory("code")]
    public class CT_FutureMetadata
    {
        private CT_FutureMetadataBlock[] bkField;
        /// <summary>
        /// This property has no XmlAttribute, so it becomes a child element named extLst in this
        /// type's namespace, and it is omitted when null.
        /// </summary>
        private CT_ExtensionList extLstField;
        private string nameField;
        private uint countField;

        public CT_FutureMetadata()
        {
            this.countField = 0;
        }

        /// <summary>
        /// Each block becomes a repeated "bk" element in array order; a null array writes none.
        /// </summary>
        [XmlElement("bk")]
        public CT_FutureMetadataBlock[] bk
        {
            get { return this.bkField; }
            set { this.bkField = value; }
        }

        public CT_ExtensionList extLst
        {
            get { return this.extLstField; }
            set { this.extLstField = value; }
        }

        [XmlAttribute]
        public string name
        {
            get { return this.nameField; }
            set { this.nameField = value; }
        }

        [DefaultValue(typeof(int), "0"), XmlAttribute]
        public uint count
        {
            get { return this.countField; }
            set { this.countField = value; }
        }
    }

    /// <summary>
    /// A block consists only of an optional extension list; a block with a null extLst writes as an
    /// empty "bk" element.
    /// </summary>
    [Serializable, DesignerCategory("code"), XmlType(Namespace="http://schemas.openxmlformats.org/spreadsheetml/2006/main"), CLSCompliant(false), DebuggerStepThrough]
    public class CT_FutureMetadataBlock
    {
        private CT_ExtensionList extLstField;

        public CT_ExtensionList extLst
        {
            get { return this.extLstField; }
            set { this.extLstField = value; }
        }
    }

    /// <summary>
    /// XML-map binding properties: a map id, an xpath string and an XML data type, with an optional
    /// extension list.
    /// </summary>
    [Serializable, CLSCompliant(false), DebuggerStepThrough, XmlType(Namespace="http://schemas.openxmlformats.org/spreadsheetml/2006/main"), DesignerCategory("code")]
    public class CT_XmlPr
    {
        private CT_ExtensionList extLstField;
        private uint mapIdField;
        private string xpathField;
        private ST_XmlDataType xmlDataTypeField;

        public CT_ExtensionList extLst
        {
            get { return this.extLstField; }
            set { this.extLstField = value; }
        }

        /// <summary>
        /// Always written, even when 0. It is a plain number here, and no lookup of the map happens
        /// in this class.
        /// </summary>
        [XmlAttribute]
        public uint mapId
        {
            get { return this.mapIdField; }
            set { this.mapIdField = value; }
        }

        [XmlAttribute]
        public string xpath
        {
            get { return this.xpathField; }
            set { this.xpathField = value; }
        }

        /// <summary>
        /// Always written, using the enum member's XML name.
        /// </summary>
        [XmlAttribute]
        public ST_XmlDataType xmlDataType
        {
            get { return this.xmlDataTypeField; }
            set { this.xmlDataTypeField = value; }
        }
    }

    /// <summary>
    /// Cell-level XML properties: a nested CT_XmlPr binding, an optional extension list, an id and
    /// a uniqueName.
    /// </summary>
    [Serializable, CLSCompliant(false), DebuggerStepThrough, DesignerCategory("code"), XmlType(Namespace="http://schemas.openxmlformats.org/spreadsheetml/2006/main")]
    public class CT_XmlCellPr
    {
        private CT_XmlPr xmlPrField;
        private CT_ExtensionList extLstField;
        private uint idField;
        private string uniqueNameField;

        /// <summary>
        /// Written as an "xmlPr" child element when set and omitted when null. This class does not
        /// check that it is present.
        /// </summary>
        public CT_XmlPr xmlPr
        {
            get { return this.xmlPrField; }
            set { this.xmlPrField = value; }
        }

        public CT_ExtensionList extLst
        {
            get { return this.extLstField; }
            set { this.extLstField = value; }
        }

        [XmlAttribute]
        public uint id
        {
            get { return this.idField; }
            set { this.idField = value; }
        }

        [XmlAttribute]
        public string uniqueName
        {
            get { return this.uniqueNameField; }
            set { this.uniqueNameField = value; }
        }
    }

    /// <summary>
    /// One single-cell XML mapping: the nested cell properties, an id, a cell reference string r
    /// and a connectionId.
    /// </summary>
    [Serializable, DebuggerStepThrough, DesignerCategory("code"), XmlType(Namespace="http://schemas.openxmlformats.org/spreadsheetml/2006/main"), CLSCompliant(false)]
    public class CT_SingleXmlCell
    {
        private CT_XmlCellPr xmlCellPrField;
        private CT_ExtensionList extLstField;
        private uint idField;
        private string rField;
        private uint connectionIdField;

        public CT_XmlCellPr xmlCellPr
        {
            get { return this.xmlCellPrField; }
            set { this.xmlCellPrField = value; }
        }

        public CT_ExtensionList extLst
        {
            get { return this.extLstField; }
            set { this.extLstField = value; }
        }

        [XmlAttribute]
        public uint id
        {
            get { return this.idField; }
            set { this.idField = value; }
        }

        /// <summary>
        /// Stored and written as raw text; nothing here parses or validates the reference.
        /// </summary>
        [XmlAttribute]
        public string r
        {
            get { return this.rField; }
            set { this.rField = value; }
        }

        [XmlAttribute]
        public uint connectionId
        {
            get { return this.connectionIdField; }
            set { this.connectionIdField = value; }
        }
    }

    /// <summary>
    /// Table style settings: an optional style name and four optional boolean display switches.
    /// </summary>
    [Serializable, DebuggerStepThrough, DesignerCategory("code"), XmlType(Namespace="http://schemas.openxmlformats.org/spreadsheetml/2006/main"), CLSCompliant(false)]
    public class CT_TableStyleInfo
    {
        private string nameField;
        private bool showFirstColumnField;
        private bool showFirstColumnFieldSpecified;
        private bool showLastColumnField;
        private bool showLastColumnFieldSpecified;
        private bool showRowStripesField;
        private bool showRowStripesFieldSpecified;
        private bool showColumnStripesField;
        private bool showColumnStripesFieldSpecified;

        [XmlAttribute]
        public string name
        {
            get { return this.nameField; }
            set { this.nameField = value; }
        }

        /// <summary>
        /// The four show* booleans have no DefaultValue but are paired with Specified flags, so
        /// each is written only when its flag is true, which keeps "absent" distinct from "false".
        /// </summary>
        [XmlAttribute]
        public bool showFirstColumn
        {
            get { return this.showFirstColumnField; }
            set { this.showFirstColumnField = value; }
        }

        /// <summary>
        /// Must be set to true for showFirstColumn to be saved. For example, showFirstColumn =
        /// false with this flag true writes showFirstColumn="false", while leaving the flag false
        /// writes nothing. When reading, the flag shows whether the attribute was present.
        /// </summary>
        [XmlIgnore]
        public bool showFirstColumnSpecified
        {
            get { return this.showFirstColumnFieldSpecified; }
            set { this.showFirstColumnFieldSpecified = value; }
        }

        [XmlAttribute]
        public bool showLastColumn
        {
            get { return this.showLastColumnField; }
            set { this.showLastColumnField = value; }
        }

        [XmlIgnore]
        public bool showLastColumnSpecified
        {
            get { return this.showLastColumnFieldSpecified; }
            set { this.showLastColumnFieldSpecified = value; }
        }

        [XmlAttribute]
        public bool showRowStripes
        {
            get { return this.showRowStripesField; }
            set { this.showRowStripesField = value; }
        }

        [XmlIgnore]
        public bool showRowStripesSpecified
        {
            get { return this.showRowStripesFieldSpecified; }
            set { this.showRowStripesFieldSpecified = value; }
        }

        [XmlAttribute]
        public bool showColumnStripes
        {
            get { return this.showColumnStripesField; }
            set { this.showColumnStripesField = value; }
        }

        [XmlIgnore]
        public bool showColumnStripesSpecified
        {
            get { return this.showColumnStripesFieldSpecified; }
            set { this.showColumnStripesFieldSpecified = value; }
        }
    }

    /// <summary>
    /// XML-map column properties: map id, xpath, a denormalized flag and an XML data type.
    /// </summary>
    [Serializable, CLSCompliant(false), XmlType(Namespace="http://schemas.openxmlformats.org/spreadsheetml/2006/main"), DebuggerStepThrough, DesignerCategory("code")]
    public class CT_XmlColumnPr
    {
        private CT_ExtensionList extLstField;
        private uint mapIdField;
        private string xpathField;
        private bool denormalizedField;
        private ST_XmlDataType xmlDataTypeField;

        public CT_XmlColumnPr()
        {
            this.denormalizedField = false;
        }

        public CT_ExtensionList extLst
        {
            get { return this.extLstField; }
            set { this.extLstField = value; }
        }

        [XmlAttribute]
        public uint mapId
        {
            get { return this.mapIdField; }
            set { this.mapIdField = value; }
        }

        [XmlAttribute]
        public string xpath
        {
            get { return this.xpathField; }
            set { this.xpathField = value; }
        }

        /// <summary>
        /// Written only when true, because the DefaultValue and the constructor's starting value
        /// are both false.
        /// </summary>
        [XmlAttribute, DefaultValue(false)]
        public bool denormalized
        {
            get { return this.denormalizedField; }
            set { this.denormalizedField = value; }
        }

        [XmlAttribute]
        public ST_XmlDataType xmlDataType
        {
            get { return this.xmlDataTypeField; }
            set { this.xmlDataTypeField = value; }
        }
    }

    /// <summary>
    /// Table formula text with an optional array flag. The formula is held as the element's text
    /// content rather than as an attribute.
    /// </summary>
    [Serializable, DebuggerStepThrough, CLSCompliant(false), XmlType(Namespace="http://schemas.openxmlformats.org/spreadsheetml/2006/main"), DesignerCategory("code")]
    public class CT_TableFormula
    {
        private bool arrayField;
        private string valueField;

        public CT_TableFormula()
        {
            this.arrayField = false;
        }

        [DefaultValue(false), XmlAttribute]
        public bool array
        {
            get { return this.arrayField; }
            set { this.arrayField = value; }
        }

        /// <summary>
        /// XmlText maps this string to the character content of the element itself. A null Value
        /// writes an element with no text.
        /// </summary>
        [XmlText]
        public string Value
        {
            get { return this.valueField; }
            set { this.valueField = value; }
        }
    }
}
