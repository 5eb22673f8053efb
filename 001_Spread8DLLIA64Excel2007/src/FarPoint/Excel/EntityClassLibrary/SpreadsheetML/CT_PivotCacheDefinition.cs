/*
 * Maps the pivotCacheDefinition root element to an object that XmlSerializer fills on read and
 * walks on write. Properties typed as other CT_ classes become child elements, and the rest become
 * attributes of the root. Optional numeric attributes pair a value with an XmlIgnore'd Specified
 * flag that decides whether the attribute is written. Each boolean and byte attribute instead
 * carries a DefaultValue that the constructor repeats, so an omitted attribute and a default value
 * read back the same. The id attribute lives in the relationships namespace rather than the main
 * one.
 */
namespace FarPoint.Excel.EntityClassLibrary.SpreadsheetML
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Xml.Schema;
    using System.Xml.Serialization;

    /// <summary>
    /// The XmlRoot name and namespace apply when this class is the object handed to the serializer;
    /// CLSCompliant(false) on the next line covers its public uint properties.
    /// </summary>
    [XmlRoot("pivotCacheDefinition", Namespace="http://schemas.openxmlformats.org/spreadsheetml/2006/main", IsNullable=false)]
    [DebuggerStepThrough, DesignerCategory("code"), Serializable, CLSCompliant(false), XmlType(Namespace="http://schemas.openxmlformats.org/spreadsheetml/2006/main")]
    public class CT_PivotCacheDefinition
    {
        /// <summary>
        /// These fields back the child elements; XmlSerializer skips a null one on write and leaves
        /// it null when its element is absent on read.
        /// </summary>
        private CT_CacheSource cacheSourceField;
        private CT_CacheFields cacheFieldsField;
        private CT_CacheHierarchies cacheHierarchiesField;
        private CT_PCDKPIs kpisField;
        private CT_TupleCache tupleCacheField;
        private CT_CalculatedItems calculatedItemsField;
        private CT_CalculatedMembers calculatedMembersField;
        private CT_Dimensions dimensionsField;
        private CT_MeasureGroups measureGroupsField;
        private CT_MeasureDimensionMaps mapsField;
        private CT_ExtensionList extLstField;
        /// <summary>
        /// From here on the fields back attributes of the root element; value-typed ones cannot be
        /// null, so their absence is shown either by a Specified flag or by equality with a
        /// default.
        /// </summary>
        private string idField;
        private bool invalidField;
        private bool saveDataField;
        private bool refreshOnLoadField;
        private bool optimizeMemoryField;
        private bool enableRefreshField;
        private string refreshedByField;
        private double refreshedDateField;
        /// <summary>
        /// Set by XmlSerializer when refreshedDate appears in the input; on write, refreshedDate is
        /// emitted only while this is true, so a date of 0 can still be written.
        /// </summary>
        private bool refreshedDateSpecifiedField;
        private bool backgroundQueryField;
        private uint missingItemsLimitField;
        private bool missingItemsLimitSpecifiedField;
        private byte createdVersionField;
        private byte refreshedVersionField;
        private byte minRefreshableVersionField;
        private uint recordCountField;
        private bool recordCountSpecifiedField;
        private bool upgradeOnRefreshField;
        private bool tupleCache1Field;
        private bool supportSubqueryField;
        private bool supportAdvancedDrillField;

        /// <summary>
        /// Sets each attribute field to the same value as its DefaultValue attribute. XmlSerializer
        /// omits a value equal to the default on write and leaves the field untouched when the
        /// attribute is absent on read, so the two must agree: if this set saveData to false while
        /// DefaultValue stayed true, a saved true would be omitted and read back as false.
        /// </summary>
        public CT_PivotCacheDefinition()
        {
            this.invalidField = false;
            this.saveDataField = true;
            this.refreshOnLoadField = false;
            this.optimizeMemoryField = false;
            this.enableRefreshField = true;
            this.backgroundQueryField = false;
            this.createdVersionField = 0;
            this.refreshedVersionField = 0;
            this.minRefreshableVersionField = 0;
            this.upgradeOnRefreshField = false;
            this.tupleCache1Field = false;
            this.supportSubqueryField = false;
            this.supportAdvancedDrillField = false;
        }

        /// <summary>
        /// Written as a namespace-qualified attribute in the relationships namespace, so an
        /// unqualified id attribute in the input does not fill it; null writes no attribute.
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

        /// <summary>
        /// XmlSerializer writes child elements in the order these properties are declared, starting
        /// with cacheSource, so reordering them changes the element order in the output.
        /// </summary>
        public CT_CacheSource cacheSource
        {
            get
            {
                return this.cacheSourceField;
            }
            set
            {
                this.cacheSourceField = value;
            }
        }

        /// <summary>
        /// Written as a cacheFields child element after cacheSource; left null when that element is
        /// absent.
        /// </summary>
        public CT_CacheFields cacheFields
        {
            get
            {
                return this.cacheFieldsField;
            }
            set
            {
                this.cacheFieldsField = value;
            }
        }

        public CT_CacheHierarchies cacheHierarchies
        {
            get
            {
                return this.cacheHierarchiesField;
            }
            set
            {
                this.cacheHierarchiesField = value;
            }
        }

        public CT_PCDKPIs kpis
        {
            get
            {
                return this.kpisField;
            }
            set
            {
                this.kpisField = value;
            }
        }

        /// <summary>
        /// The element-backed tupleCache sits here; its attribute namesake is tupleCache1 further
        /// down.
        /// </summary>
        public CT_TupleCache tupleCache
        {
            get
            {
                return this.tupleCacheField;
            }
            set
            {
                this.tupleCacheField = value;
            }
        }

        public CT_CalculatedItems calculatedItems
        {
            get
            {
                return this.calculatedItemsField;
            }
            set
            {
                this.calculatedItemsField = value;
            }
        }

        public CT_CalculatedMembers calculatedMembers
        {
            get
            {
                return this.calculatedMembersField;
            }
            set
            {
                this.calculatedMembersField = value;
            }
        }

        public CT_Dimensions dimensions
        {
            get
            {
                return this.dimensionsField;
            }
            set
            {
                this.dimensionsField = value;
            }
        }

        public CT_MeasureGroups measureGroups
        {
            get
            {
                return this.measureGroupsField;
            }
            set
            {
                this.measureGroupsField = value;
            }
        }

        public CT_MeasureDimensionMaps maps
        {
            get
            {
                return this.mapsField;
            }
            set
            {
                this.mapsField = value;
            }
        }

        /// <summary>
        /// extLst is the last child element written.
        /// </summary>
        public CT_ExtensionList extLst
        {
            get
            {
                return this.extLstField;
            }
            set
            {
                this.extLstField = value;
            }
        }

        /// <summary>
        /// Omitted on write while false; reading an element without invalid leaves the
        /// constructor's false.
        /// </summary>
        [XmlAttribute, DefaultValue(false)]
        public bool invalid
        {
            get
            {
                return this.invalidField;
            }
            set
            {
                this.invalidField = value;
            }
        }

        /// <summary>
        /// Defaults to true, so only saveData="false" ever appears in the output, and an absent
        /// attribute reads back as true.
        /// </summary>
        [DefaultValue(true), XmlAttribute]
        public bool saveData
        {
            get
            {
                return this.saveDataField;
            }
            set
            {
                this.saveDataField = value;
            }
        }

        [XmlAttribute, DefaultValue(false)]
        public bool refreshOnLoad
        {
            get
            {
                return this.refreshOnLoadField;
            }
            set
            {
                this.refreshOnLoadField = value;
            }
        }

        [XmlAttribute, DefaultValue(false)]
        public bool optimizeMemory
        {
            get
            {
                return this.optimizeMemoryField;
            }
            set
            {
                this.optimizeMemoryField = value;
            }
        }

        /// <summary>
        /// Like saveData, true is the default and only a false value is written.
        /// </summary>
        [XmlAttribute, DefaultValue(true)]
        public bool enableRefresh
        {
            get
            {
                return this.enableRefreshField;
            }
            set
            {
                this.enableRefreshField = value;
            }
        }

        /// <summary>
        /// Plain string attribute with no default: null omits it, and any non-null value is written
        /// as is.
        /// </summary>
        [XmlAttribute]
        public string refreshedBy
        {
            get
            {
                return this.refreshedByField;
            }
            set
            {
                this.refreshedByField = value;
            }
        }

        /// <summary>
        /// No DefaultValue here: unless refreshedDateSpecified is set, even a nonzero date stays
        /// out of the output.
        /// </summary>
        [XmlAttribute]
        public double refreshedDate
        {
            get
            {
                return this.refreshedDateField;
            }
            set
            {
                this.refreshedDateField = value;
            }
        }

        [XmlIgnore]
        public bool refreshedDateSpecified
        {
            get
            {
                return this.refreshedDateSpecifiedField;
            }
            set
            {
                this.refreshedDateSpecifiedField = value;
            }
        }

        [DefaultValue(false), XmlAttribute]
        public bool backgroundQuery
        {
            get
            {
                return this.backgroundQueryField;
            }
            set
            {
                this.backgroundQueryField = value;
            }
        }

        /// <summary>
        /// Written only while missingItemsLimitSpecified is true; as a uint it holds 0 to
        /// 4294967295, and a negative or larger number in the input makes deserialization fail.
        /// </summary>
        [XmlAttribute]
        public uint missingItemsLimit
        {
            get
            {
                return this.missingItemsLimitField;
            }
            set
            {
                this.missingItemsLimitField = value;
            }
        }

        [XmlIgnore]
        public bool missingItemsLimitSpecified
        {
            get
            {
                return this.missingItemsLimitSpecifiedField;
            }
            set
            {
                this.missingItemsLimitSpecifiedField = value;
            }
        }

        /// <summary>
        /// Stored as byte, so input values above 255 fail to deserialize; 0 is the default and is
        /// not written.
        /// </summary>
        [XmlAttribute, DefaultValue((byte) 0)]
        public byte createdVersion
        {
            get
            {
                return this.createdVersionField;
            }
            set
            {
                this.createdVersionField = value;
            }
        }

        [DefaultValue((byte) 0), XmlAttribute]
        public byte refreshedVersion
        {
            get
            {
                return this.refreshedVersionField;
            }
            set
            {
                this.refreshedVersionField = value;
            }
        }

        [XmlAttribute, DefaultValue((byte) 0)]
        public byte minRefreshableVersion
        {
            get
            {
                return this.minRefreshableVersionField;
            }
            set
            {
                this.minRefreshableVersionField = value;
            }
        }

        /// <summary>
        /// Like missingItemsLimit, written only when recordCountSpecified is true; nothing in this
        /// class derives it from record data.
        /// </summary>
        [XmlAttribute]
        public uint recordCount
        {
            get
            {
                return this.recordCountField;
            }
            set
            {
                this.recordCountField = value;
            }
        }

        [XmlIgnore]
        public bool recordCountSpecified
        {
            get
            {
                return this.recordCountSpecifiedField;
            }
            set
            {
                this.recordCountSpecifiedField = value;
            }
        }

        [XmlAttribute, DefaultValue(false)]
        public bool upgradeOnRefresh
        {
            get
            {
                return this.upgradeOnRefreshField;
            }
            set
            {
                this.upgradeOnRefreshField = value;
            }
        }

        /// <summary>
        /// Renamed in C# because the tupleCache property above already uses that name for a child
        /// element; in XML this is the tupleCache attribute, so the same name appears once as an
        /// element and once as an attribute.
        /// </summary>
        [XmlAttribute("tupleCache"), DefaultValue(false)]
        public bool tupleCache1
        {
            get
            {
                return this.tupleCache1Field;
            }
            set
            {
                this.tupleCache1Field = value;
            }
        }

        [DefaultValue(false), XmlAttribute]
        public bool supportSubquery
        {
            get
            {
                return this.supportSubqueryField;
            }
            set
            {
                this.supportSubqueryField = value;
            }
        }

        /// <summary>
        /// Last attribute; like the other false-defaulted booleans here, only a true value is
        /// written.
        /// </summary>
        [XmlAttribute, DefaultValue(false)]
        public bool supportAdvancedDrill
        {
            get
            {
                return this.supportAdvancedDrillField;
            }
            set
            {
                this.supportAdvancedDrillField = value;
            }
        }
    }
}
