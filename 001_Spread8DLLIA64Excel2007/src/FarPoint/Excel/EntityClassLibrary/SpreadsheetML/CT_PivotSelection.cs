/*
 * Describes a selection inside a pivot view: one pivotArea child element, plus many attributes
 * that are flags, counts and positions. The constructor assigns every attribute that has a
 * DefaultValue, so values that are unchanged are left out on write and keep their defaults when
 * missing on read. The axis attribute instead follows the XmlSerializer Specified pattern and is
 * controlled by axisSpecified. The id attribute has no default and is written only when it is
 * non-null.
 */
namespace FarPoint.Excel.EntityClassLibrary.SpreadsheetML
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Xml.Schema;
    using System.Xml.Serialization;

    [Serializable, DebuggerStepThrough, XmlType(Namespace="http://schemas.openxmlformats.org/spreadsheetml/2006/main"), CLSCompliant(false), DesignerCategory("code")]
    public class CT_PivotSelection
    {
        private CT_PivotArea pivotAreaField;
        /// <summary>
        /// ST_Pane value; the constructor starts it at topLeft to match the pane property's
        /// DefaultValue.
        /// </summary>
        private ST_Pane paneField;
        private bool showHeaderField;
        private bool labelField;
        private bool dataField;
        private bool extendableField;
        private uint countField;
        /// <summary>
        /// Has no default value of its own; whether it is written at all depends on
        /// axisFieldSpecified.
        /// </summary>
        private ST_Axis axisField;
        /// <summary>
        /// Companion flag for axisField. It starts false, so axis is left out until a caller or the
        /// reader sets the flag.
        /// </summary>
        private bool axisFieldSpecified;
        private uint dimensionField;
        private uint startField;
        private uint minField;
        private uint maxField;
        private uint activeRowField;
        private uint activeColField;
        private uint previousRowField;
        private uint previousColField;
        private uint clickField;
        /// <summary>
        /// Null until assigned; the serializer writes no attribute while it is null.
        /// </summary>
        private string idField;

        /// <summary>
        /// Leaves axisField and idField unset, so axis starts at the enum's zero value with
        /// axisSpecified false, and id starts null.
        /// </summary>
        public CT_PivotSelection()
        {
            this.paneField = ST_Pane.topLeft;
            this.showHeaderField = false;
            this.labelField = false;
            this.dataField = false;
            this.extendableField = false;
            this.countField = 0;
            this.dimensionField = 0;
            this.startField = 0;
            this.minField = 0;
            this.maxField = 0;
            this.activeRowField = 0;
            this.activeColField = 0;
            this.previousRowField = 0;
            this.previousColField = 0;
            this.clickField = 0;
        }

        /// <summary>
        /// The default is declared as the int 0 while the property is a uint. The constructor sets
        /// the field to 0, so a new object and one read without the attribute both hold 0.
        /// </summary>
        [XmlAttribute, DefaultValue(typeof(int), "0")]
        public uint activeCol
        {
            get
            {
                return this.activeColField;
            }
            set
            {
                this.activeColField = value;
            }
        }

        [XmlAttribute, DefaultValue(typeof(int), "0")]
        public uint activeRow
        {
            get
            {
                return this.activeRowField;
            }
            set
            {
                this.activeRowField = value;
            }
        }

        /// <summary>
        /// Setting axis alone does not cause it to be written; axisSpecified must also be true.
        /// </summary>
        [XmlAttribute]
        public ST_Axis axis
        {
            get
            {
                return this.axisField;
            }
            set
            {
                this.axisField = value;
            }
        }

        /// <summary>
        /// XmlSerializer links a bool property named axisSpecified to axis. When it is false, the
        /// axis attribute is not written, whatever axis holds; on read it is set true when the
        /// attribute is present. XmlIgnore keeps the flag itself from appearing as an attribute.
        /// </summary>
        [XmlIgnore]
        public bool axisSpecified
        {
            get
            {
                return this.axisFieldSpecified;
            }
            set
            {
                this.axisFieldSpecified = value;
            }
        }

        [XmlAttribute, DefaultValue(typeof(int), "0")]
        public uint click
        {
            get
            {
                return this.clickField;
            }
            set
            {
                this.clickField = value;
            }
        }

        [DefaultValue(false), XmlAttribute]
        public bool data
        {
            get
            {
                return this.dataField;
            }
            set
            {
                this.dataField = value;
            }
        }

        [XmlAttribute, DefaultValue(typeof(int), "0")]
        public uint dimension
        {
            get
            {
                return this.dimensionField;
            }
            set
            {
                this.dimensionField = value;
            }
        }

        [DefaultValue(false), XmlAttribute]
        public bool extendable
        {
            get
            {
                return this.extendableField;
            }
            set
            {
                this.extendableField = value;
            }
        }

        [DefaultValue(typeof(int), "0"), XmlAttribute]
        public uint max
        {
            get
            {
                return this.maxField;
            }
            set
            {
                this.maxField = value;
            }
        }

        [DefaultValue(typeof(int), "0"), XmlAttribute]
        public uint min
        {
            get
            {
                return this.minField;
            }
            set
            {
                this.minField = value;
            }
        }

        /// <summary>
        /// Qualified in the relationships namespace rather than the main namespace, so the
        /// serializer writes it with a namespace prefix for that namespace. Null omits it.
        /// </summary>
        [XmlAttribute(Form=XmlSchemaForm.Qualified, Namespace="http://schemas.openxmlformats.org/officeDocument/2006/relationships")]
        public string id
        {
            get
            {
                return this.idField;
            }
            set
            {
                this.idField = value;
            }
        }

        [DefaultValue(typeof(int), "0"), XmlAttribute]
        public uint count
        {
            get
            {
                return this.countField;
            }
            set
            {
                this.countField = value;
            }
        }

        [DefaultValue(false), XmlAttribute]
        public bool label
        {
            get
            {
                return this.labelField;
            }
            set
            {
                this.labelField = value;
            }
        }

        /// <summary>
        /// Enum default: pane is written only when it differs from topLeft.
        /// </summary>
        [DefaultValue(ST_Pane.topLeft), XmlAttribute]
        public ST_Pane pane
        {
            get
            {
                return this.paneField;
            }
            set
            {
                this.paneField = value;
            }
        }

        [XmlAttribute, DefaultValue(typeof(int), "0")]
        public uint previousCol
        {
            get
            {
                return this.previousColField;
            }
            set
            {
                this.previousColField = value;
            }
        }

        [XmlAttribute, DefaultValue(typeof(int), "0")]
        public uint previousRow
        {
            get
            {
                return this.previousRowField;
            }
            set
            {
                this.previousRowField = value;
            }
        }

        [DefaultValue(false), XmlAttribute]
        public bool showHeader
        {
            get
            {
                return this.showHeaderField;
            }
            set
            {
                this.showHeaderField = value;
            }
        }

        [XmlAttribute, DefaultValue(typeof(int), "0")]
        public uint start
        {
            get
            {
                return this.startField;
            }
            set
            {
                this.startField = value;
            }
        }

        /// <summary>
        /// The only child element of this type; every other member is an attribute. Null omits it.
        /// </summary>
        public CT_PivotArea pivotArea
        {
            get
            {
                return this.pivotAreaField;
            }
            set
            {
                this.pivotAreaField = value;
            }
        }
    }
}
