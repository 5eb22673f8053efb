/*
 * Maps the pivotTableDefinition root element to an object that XmlSerializer fills on read and
 * walks on write. Properties typed as other CT_ classes become child elements written in
 * declaration order, and everything from name onward becomes an attribute of the root. Strings are
 * written when non-null and cacheId always. The six apply...Formats flags, dataPosition and
 * autoFormatId depend on a companion Specified flag. The remaining booleans, bytes and uints carry
 * a DefaultValue that the constructor mirrors, so an omitted attribute reads back as its default.
 */
namespace FarPoint.Excel.EntityClassLibrary.SpreadsheetML
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Xml.Serialization;

    /// <summary>
    /// DebuggerStepThrough makes the debugger step over these accessors, and CLSCompliant(false)
    /// covers the public uint properties.
    /// </summary>
    [XmlRoot("pivotTableDefinition", Namespace="http://schemas.openxmlformats.org/spreadsheetml/2006/main", IsNullable=false), Serializable, CLSCompliant(false), DesignerCategory("code"), DebuggerStepThrough, XmlType(Namespace="http://schemas.openxmlformats.org/spreadsheetml/2006/main")]
    public class CT_pivotTableDefinition
    {
        /// <summary>
        /// These fields back child elements; a null one is skipped on write and stays null when its
        /// element is missing on read, so code walking a loaded table has to check each for null.
        /// </summary>
        private CT_Location locationField;
        private CT_PivotFields pivotFieldsField;
        private CT_RowFields rowFieldsField;
        private CT_rowItems rowItemsField;
        private CT_ColFields colFieldsField;
        private CT_colItems colItemsField;
        private CT_PageFields pageFieldsField;
        private CT_DataFields dataFieldsField;
        private CT_Formats formatsField;
        private CT_ConditionalFormats conditionalFormatsField;
        private CT_ChartFormats chartFormatsField;
        private CT_PivotHierarchies pivotHierarchiesField;
        private CT_PivotTableStyle pivotTableStyleInfoField;
        private CT_PivotFilters filtersField;
        private CT_RowHierarchiesUsage rowHierarchiesUsageField;
        private CT_ColHierarchiesUsage colHierarchiesUsageField;
        private CT_ExtensionList extLstField;
        /// <summary>
        /// From here the fields back attributes of the root element; name and cacheId have neither
        /// a default nor a Specified flag.
        /// </summary>
        private string nameField;
        private uint cacheIdField;
        private bool dataOnRowsField;
        private uint dataPositionField;
        /// <summary>
        /// Each SpecifiedField below gates the field declared just before it: the value is written
        /// only while its flag is true, and XmlSerializer sets the flag when the attribute is read.
        /// </summary>
        private bool dataPositionSpecifiedField;
        private uint autoFormatIdField;
        private bool autoFormatIdSpecifiedField;
        private bool applyNumberFormatsField;
        private bool applyNumberFormatsSpecifiedField;
        private bool applyBorderFormatsField;
        private bool applyBorderFormatsSpecifiedField;
        private bool applyFontFormatsField;
        private bool applyFontFormatsSpecifiedField;
        private bool applyPatternFormatsField;
        private bool applyPatternFormatsSpecifiedField;
        private bool applyAlignmentFormatsField;
        private bool applyAlignmentFormatsSpecifiedField;
        private bool applyWidthHeightFormatsField;
        private bool applyWidthHeightFormatsSpecifiedField;
        /// <summary>
        /// The caption and style strings start null, so none of them is written until assigned.
        /// </summary>
        private string dataCaptionField;
        private string grandTotalCaptionField;
        private string errorCaptionField;
        private bool showErrorField;
        private string missingCaptionField;
        private bool showMissingField;
        private string pageStyleField;
        private string pivotTableStyleField;
        private string vacatedStyleField;
        private string tagField;
        private byte updatedVersionField;
        private byte minRefreshableVersionField;
        private bool asteriskTotalsField;
        private bool showItemsField;
        private bool editDataField;
        private bool disableFieldListField;
        private bool showCalcMbrsField;
        private bool visualTotalsField;
        private bool showMultipleLabelField;
        private bool showDataDropDownField;
        private bool showDrillField;
        private bool printDrillField;
        private bool showMemberPropertyTipsField;
        private bool showDataTipsField;
        private bool enableWizardField;
        private bool enableDrillField;
        private bool enableFieldPropertiesField;
        private bool preserveFormattingField;
        private bool useAutoFormattingField;
        private uint pageWrapField;
        private bool pageOverThenDownField;
        private bool subtotalHiddenItemsField;
        private bool rowGrandTotalsField;
        private bool colGrandTotalsField;
        private bool fieldPrintTitlesField;
        private bool itemPrintTitlesField;
        private bool mergeItemField;
        private bool showDropZonesField;
        private byte createdVersionField;
        private uint indentField;
        private bool showEmptyRowField;
        private bool showEmptyColField;
        private bool showHeadersField;
        private bool compactField;
        private bool outlineField;
        private bool outlineDataField;
        private bool compactDataField;
        private bool publishedField;
        private bool gridDropZonesField;
        private bool immersiveField;
        private bool multipleFieldFiltersField;
        private uint chartFormatField;
        private string rowHeaderCaptionField;
        private string colHeaderCaptionField;
        private bool fieldListSortAscendingField;
        private bool mdxSubqueriesField;
        private bool customListSortField;

        /// <summary>
        /// Gives every defaulted attribute field the same value as its DefaultValue attribute,
        /// because XmlSerializer assigns only attributes present in the input. Fields not set here
        /// start at the C# defaults: null strings, false Specified flags and a cacheId of 0. With
        /// showMissing true here and DefaultValue(true), a table written with showMissing true
        /// carries no attribute and reads back as true; change only one of the two and that round
        /// trip flips to false.
        /// </summary>
        public CT_pivotTableDefinition()
        {
            this.dataOnRowsField = false;
            this.showErrorField = false;
            this.showMissingField = true;
            this.updatedVersionField = 0;
            this.minRefreshableVersionField = 0;
            this.asteriskTotalsField = false;
            this.showItemsField = true;
            this.editDataField = false;
            this.disableFieldListField = false;
            this.showCalcMbrsField = true;
            this.visualTotalsField = true;
            this.showMultipleLabelField = true;
            this.showDataDropDownField = true;
            this.showDrillField = true;
            this.printDrillField = false;
            this.showMemberPropertyTipsField = true;
            this.showDataTipsField = true;
            this.enableWizardField = true;
            this.enableDrillField = true;
            this.enableFieldPropertiesField = true;
            this.preserveFormattingField = true;
            this.useAutoFormattingField = false;
            this.pageWrapField = 0;
            this.pageOverThenDownField = false;
            this.subtotalHiddenItemsField = false;
            this.rowGrandTotalsField = true;
            this.colGrandTotalsField = true;
            this.fieldPrintTitlesField = false;
            this.itemPrintTitlesField = false;
            this.mergeItemField = false;
            this.showDropZonesField = true;
            this.createdVersionField = 0;
            // The only defaulted uint given a nonzero start, matching the "1" in indent's
            // DefaultValue.
            this.indentField = 1;
            this.showEmptyRowField = false;
            this.showEmptyColField = false;
            this.showHeadersField = true;
            this.compactField = true;
            this.outlineField = false;
            this.outlineDataField = false;
            this.compactDataField = true;
            this.publishedField = false;
            this.gridDropZonesField = false;
            this.immersiveField = true;
            this.multipleFieldFiltersField = true;
            this.chartFormatField = 0;
            this.fieldListSortAscendingField = false;
            this.mdxSubqueriesField = false;
            this.customListSortField = true;
        }

        /// <summary>
        /// location is the first child element written, since XmlSerializer follows the declaration
        /// order of these properties; moving a property here moves its element in the output.
        /// </summary>
        public CT_Location location
        {
            get
            {
                return this.locationField;
            }
            set
            {
                this.locationField = value;
            }
        }

        /// <summary>
        /// Written right after location; null leaves the pivotFields element out.
        /// </summary>
        public CT_PivotFields pivotFields
        {
            get
            {
                return this.pivotFieldsField;
            }
            set
            {
                this.pivotFieldsField = value;
            }
        }

        /// <summary>
        /// rowFields and rowItems are separate child elements set independently; this class does
        /// not link their contents.
        /// </summary>
        public CT_RowFields rowFields
        {
            get
            {
                return this.rowFieldsField;
            }
            set
            {
                this.rowFieldsField = value;
            }
        }

        public CT_rowItems rowItems
        {
            get
            {
                return this.rowItemsField;
            }
            set
            {
                this.rowItemsField = value;
            }
        }

        /// <summary>
        /// As with the row pair, colFields and colItems are filled and written independently.
        /// </summary>
        public CT_ColFields colFields
        {
            get
            {
                return this.colFieldsField;
            }
            set
            {
                this.colFieldsField = value;
            }
        }

        public CT_colItems colItems
        {
            get
            {
                return this.colItemsField;
            }
            set
            {
                this.colItemsField = value;
            }
        }

        /// <summary>
        /// pageFields comes after the column elements and before dataFields in the output.
        /// </summary>
        public CT_PageFields pageFields
        {
            get
            {
                return this.pageFieldsField;
            }
            set
            {
                this.pageFieldsField = value;
            }
        }

        /// <summary>
        /// dataFields is written after pageFields and before the formatting elements that follow.
        /// </summary>
        public CT_DataFields dataFields
        {
            get
            {
                return this.dataFieldsField;
            }
            set
            {
                this.dataFieldsField = value;
            }
        }

        /// <summary>
        /// formats, conditionalFormats and chartFormats follow one another in this order when
        /// non-null.
        /// </summary>
        public CT_Formats formats
        {
            get
            {
                return this.formatsField;
            }
            set
            {
                this.formatsField = value;
            }
        }

        public CT_ConditionalFormats conditionalFormats
        {
            get
            {
                return this.conditionalFormatsField;
            }
            set
            {
                this.conditionalFormatsField = value;
            }
        }

        public CT_ChartFormats chartFormats
        {
            get
            {
                return this.chartFormatsField;
            }
            set
            {
                this.chartFormatsField = value;
            }
        }

        /// <summary>
        /// pivotHierarchies is written after chartFormats when set.
        /// </summary>
        public CT_PivotHierarchies pivotHierarchies
        {
            get
            {
                return this.pivotHierarchiesField;
            }
            set
            {
                this.pivotHierarchiesField = value;
            }
        }

        /// <summary>
        /// The element-backed style sits here as pivotTableStyleInfo, while the pivotTableStyle
        /// property further down is a separate string attribute; the two are not kept in sync.
        /// </summary>
        public CT_PivotTableStyle pivotTableStyleInfo
        {
            get
            {
                return this.pivotTableStyleInfoField;
            }
            set
            {
                this.pivotTableStyleInfoField = value;
            }
        }

        /// <summary>
        /// The filters element is written after pivotTableStyleInfo.
        /// </summary>
        public CT_PivotFilters filters
        {
            get
            {
                return this.filtersField;
            }
            set
            {
                this.filtersField = value;
            }
        }

        /// <summary>
        /// rowHierarchiesUsage and colHierarchiesUsage are independent elements, written in that
        /// order.
        /// </summary>
        public CT_RowHierarchiesUsage rowHierarchiesUsage
        {
            get
            {
                return this.rowHierarchiesUsageField;
            }
            set
            {
                this.rowHierarchiesUsageField = value;
            }
        }

        public CT_ColHierarchiesUsage colHierarchiesUsage
        {
            get
            {
                return this.colHierarchiesUsageField;
            }
            set
            {
                this.colHierarchiesUsageField = value;
            }
        }

        /// <summary>
        /// extLst is the last child element written, after colHierarchiesUsage.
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
        /// A null name writes no name attribute; any other value is written as is.
        /// </summary>
        [XmlAttribute]
        public string name
        {
            get
            {
                return this.nameField;
            }
            set
            {
                this.nameField = value;
            }
        }

        /// <summary>
        /// No DefaultValue and no Specified flag, so cacheId is always written, even as cacheId="0"
        /// on a fresh object; a missing attribute on read leaves 0.
        /// </summary>
        [XmlAttribute]
        public uint cacheId
        {
            get
            {
                return this.cacheIdField;
            }
            set
            {
                this.cacheIdField = value;
            }
        }

        /// <summary>
        /// false is the default, so only dataOnRows="true" appears in the output.
        /// </summary>
        [XmlAttribute, DefaultValue(false)]
        public bool dataOnRows
        {
            get
            {
                return this.dataOnRowsField;
            }
            set
            {
                this.dataOnRowsField = value;
            }
        }

        /// <summary>
        /// Written only while dataPositionSpecified is true, so a position of 0 can be written and
        /// told apart from an absent one; a negative value in the input fails to parse as uint.
        /// </summary>
        [XmlAttribute]
        public uint dataPosition
        {
            get
            {
                return this.dataPositionField;
            }
            set
            {
                this.dataPositionField = value;
            }
        }

        [XmlIgnore]
        public bool dataPositionSpecified
        {
            get
            {
                return this.dataPositionSpecifiedField;
            }
            set
            {
                this.dataPositionSpecifiedField = value;
            }
        }

        /// <summary>
        /// Follows the dataPosition pattern: set autoFormatIdSpecified along with the value, or the
        /// attribute is dropped.
        /// </summary>
        [XmlAttribute]
        public uint autoFormatId
        {
            get
            {
                return this.autoFormatIdField;
            }
            set
            {
                this.autoFormatIdField = value;
            }
        }

        [XmlIgnore]
        public bool autoFormatIdSpecified
        {
            get
            {
                return this.autoFormatIdSpecifiedField;
            }
            set
            {
                this.autoFormatIdSpecifiedField = value;
            }
        }

        /// <summary>
        /// A bool with a Specified flag instead of a DefaultValue, giving three states: absent,
        /// false and true. Setting applyNumberFormats to false with the flag true writes
        /// applyNumberFormats="false"; with the flag false nothing is written whatever the value.
        /// </summary>
        [XmlAttribute]
        public bool applyNumberFormats
        {
            get
            {
                return this.applyNumberFormatsField;
            }
            set
            {
                this.applyNumberFormatsField = value;
            }
        }

        [XmlIgnore]
        public bool applyNumberFormatsSpecified
        {
            get
            {
                return this.applyNumberFormatsSpecifiedField;
            }
            set
            {
                this.applyNumberFormatsSpecifiedField = value;
            }
        }

        /// <summary>
        /// Same three-state pattern as applyNumberFormats.
        /// </summary>
        [XmlAttribute]
        public bool applyBorderFormats
        {
            get
            {
                return this.applyBorderFormatsField;
            }
            set
            {
                this.applyBorderFormatsField = value;
            }
        }

        [XmlIgnore]
        public bool applyBorderFormatsSpecified
        {
            get
            {
                return this.applyBorderFormatsSpecifiedField;
            }
            set
            {
                this.applyBorderFormatsSpecifiedField = value;
            }
        }

        /// <summary>
        /// Reading applyFontFormats="true" sets both this and applyFontFormatsSpecified.
        /// </summary>
        [XmlAttribute]
        public bool applyFontFormats
        {
            get
            {
                return this.applyFontFormatsField;
            }
            set
            {
                this.applyFontFormatsField = value;
            }
        }

        [XmlIgnore]
        public bool applyFontFormatsSpecified
        {
            get
            {
                return this.applyFontFormatsSpecifiedField;
            }
            set
            {
                this.applyFontFormatsSpecifiedField = value;
            }
        }

        /// <summary>
        /// Assigning applyPatternFormats alone does not set its flag, so the value is dropped on
        /// write.
        /// </summary>
        [XmlAttribute]
        public bool applyPatternFormats
        {
            get
            {
                return this.applyPatternFormatsField;
            }
            set
            {
                this.applyPatternFormatsField = value;
            }
        }

        [XmlIgnore]
        public bool applyPatternFormatsSpecified
        {
            get
            {
                return this.applyPatternFormatsSpecifiedField;
            }
            set
            {
                this.applyPatternFormatsSpecifiedField = value;
            }
        }

        /// <summary>
        /// Same Specified gating as the other apply flags.
        /// </summary>
        [XmlAttribute]
        public bool applyAlignmentFormats
        {
            get
            {
                return this.applyAlignmentFormatsField;
            }
            set
            {
                this.applyAlignmentFormatsField = value;
            }
        }

        [XmlIgnore]
        public bool applyAlignmentFormatsSpecified
        {
            get
            {
                return this.applyAlignmentFormatsSpecifiedField;
            }
            set
            {
                this.applyAlignmentFormatsSpecifiedField = value;
            }
        }

        /// <summary>
        /// The last of the six Specified-gated flags.
        /// </summary>
        [XmlAttribute]
        public bool applyWidthHeightFormats
        {
            get
            {
                return this.applyWidthHeightFormatsField;
            }
            set
            {
                this.applyWidthHeightFormatsField = value;
            }
        }

        [XmlIgnore]
        public bool applyWidthHeightFormatsSpecified
        {
            get
            {
                return this.applyWidthHeightFormatsSpecifiedField;
            }
            set
            {
                this.applyWidthHeightFormatsSpecifiedField = value;
            }
        }

        /// <summary>
        /// Caption strings such as dataCaption have no default; null omits the attribute.
        /// </summary>
        [XmlAttribute]
        public string dataCaption
        {
            get
            {
                return this.dataCaptionField;
            }
            set
            {
               this.dataCaptionField = value;
            }
        }

        /// <summary>
        /// grandTotalCaption is stored independently of rowGrandTotals and colGrandTotals.
        /// </summary>
        [XmlAttribute]
        public string grandTotalCaption
        {
            get
            {
                return this.grandTotalCaptionField;
            }
            set
            {
                this.grandTotalCaptionField = value;
            }
        }

        /// <summary>
        /// errorCaption is stored independently of showError; setting one does not change the
        /// other.
        /// </summary>
        [XmlAttribute]
        public string errorCaption
        {
            get
            {
                return this.errorCaptionField;
            }
            set
            {
                this.errorCaptionField = value;
            }
        }

        /// <summary>
        /// Default false, so a table that only sets errorCaption writes no showError attribute.
        /// </summary>
        [DefaultValue(false), XmlAttribute]
        public bool showError
        {
            get
            {
                return this.showErrorField;
            }
            set
            {
                this.showErrorField = value;
            }
        }

        /// <summary>
        /// missingCaption is paired in meaning with showMissing below, but the class does not tie
        /// them.
        /// </summary>
        [XmlAttribute]
        public string missingCaption
        {
            get
            {
                return this.missingCaptionField;
            }
            set
            {
                this.missingCaptionField = value;
            }
        }

        /// <summary>
        /// Default true: the constructor starts it true and only showMissing="false" is ever
        /// written.
        /// </summary>
        [XmlAttribute, DefaultValue(true)]
        public bool showMissing
        {
            get
            {
                return this.showMissingField;
            }
            set
            {
                this.showMissingField = value;
            }
        }

        /// <summary>
        /// pageStyle, pivotTableStyle and vacatedStyle are plain strings with no default.
        /// </summary>
        [XmlAttribute]
        public string pageStyle
        {
            get
            {
                return this.pageStyleField;
            }
            set
            {
                this.pageStyleField = value;
            }
        }

        /// <summary>
        /// String attribute distinct from the pivotTableStyleInfo element above.
        /// </summary>
        [XmlAttribute]
        public string pivotTableStyle
        {
            get
            {
                return this.pivotTableStyleField;
            }
            set
            {
                this.pivotTableStyleField = value;
            }
        }

        [XmlAttribute]
        public string vacatedStyle
        {
            get
            {
                return this.vacatedStyleField;
            }
            set
            {
                this.vacatedStyleField = value;
            }
        }

        /// <summary>
        /// tag has no default; null leaves it out.
        /// </summary>
        [XmlAttribute]
        public string tag
        {
            get
            {
                return this.tagField;
            }
            set
            {
                this.tagField = value;
            }
        }

        /// <summary>
        /// Byte range 0 to 255; a larger number in the input makes deserialization fail, and 0, the
        /// default, is not written.
        /// </summary>
        [DefaultValue((byte) 0), XmlAttribute]
        public byte updatedVersion
        {
            get
            {
                return this.updatedVersionField;
            }
            set
            {
                this.updatedVersionField = value;
            }
        }

        /// <summary>
        /// Same byte rule as updatedVersion; the cache definition's own minRefreshableVersion is a
        /// separate value that this class does not read.
        /// </summary>
        [DefaultValue((byte) 0), XmlAttribute]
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
        /// Default false; only asteriskTotals="true" is written.
        /// </summary>
        [XmlAttribute, DefaultValue(false)]
        public bool asteriskTotals
        {
            get
            {
                return this.asteriskTotalsField;
            }
            set
            {
                this.asteriskTotalsField = value;
            }
        }

        /// <summary>
        /// Default true, so an element without showItems reads back true.
        /// </summary>
        [XmlAttribute, DefaultValue(true)]
        public bool showItems
        {
            get
            {
                return this.showItemsField;
            }
            set
            {
                this.showItemsField = value;
            }
        }

        /// <summary>
        /// editData and disableFieldList both default false and are written only when true.
        /// </summary>
        [XmlAttribute, DefaultValue(false)]
        public bool editData
        {
            get
            {
                return this.editDataField;
            }
            set
            {
                this.editDataField = value;
            }
        }

        [XmlAttribute, DefaultValue(false)]
        public bool disableFieldList
        {
            get
            {
                return this.disableFieldListField;
            }
            set
            {
                this.disableFieldListField = value;
            }
        }

        /// <summary>
        /// Default true in both the DefaultValue and the constructor; only false is written.
        /// </summary>
        [XmlAttribute, DefaultValue(true)]
        public bool showCalcMbrs
        {
            get
            {
                return this.showCalcMbrsField;
            }
            set
            {
                this.showCalcMbrsField = value;
            }
        }

        /// <summary>
        /// Another true-defaulted flag: visualTotals="false" is the only form it takes in the
        /// output.
        /// </summary>
        [DefaultValue(true), XmlAttribute]
        public bool visualTotals
        {
            get
            {
                return this.visualTotalsField;
            }
            set
            {
                this.visualTotalsField = value;
            }
        }

        [DefaultValue(true), XmlAttribute]
        public bool showMultipleLabel
        {
            get
            {
                return this.showMultipleLabelField;
            }
            set
            {
                this.showMultipleLabelField = value;
            }
        }

        /// <summary>
        /// showDataDropDown defaults true, like showMultipleLabel above.
        /// </summary>
        [DefaultValue(true), XmlAttribute]
        public bool showDataDropDown
        {
            get
            {
                return this.showDataDropDownField;
            }
            set
            {
                this.showDataDropDownField = value;
            }
        }

        [DefaultValue(true), XmlAttribute]
        public bool showDrill
        {
            get
            {
                return this.showDrillField;
            }
            set
            {
                this.showDrillField = value;
            }
        }

        /// <summary>
        /// Default false while showDrill defaults true; the two are stored independently.
        /// </summary>
        [XmlAttribute, DefaultValue(false)]
        public bool printDrill
        {
            get
            {
                return this.printDrillField;
            }
            set
            {
                this.printDrillField = value;
            }
        }

        /// <summary>
        /// showMemberPropertyTips and showDataTips both default true.
        /// </summary>
        [DefaultValue(true), XmlAttribute]
        public bool showMemberPropertyTips
        {
            get
            {
                return this.showMemberPropertyTipsField;
            }
            set
            {
                this.showMemberPropertyTipsField = value;
            }
        }

        [DefaultValue(true), XmlAttribute]
        public bool showDataTips
        {
            get
            {
                return this.showDataTipsField;
            }
            set
            {
                this.showDataTipsField = value;
            }
        }

        /// <summary>
        /// enableWizard, enableDrill and enableFieldProperties all start true and are written only
        /// when set false.
        /// </summary>
        [DefaultValue(true), XmlAttribute]
        public bool enableWizard
        {
            get
            {
                return this.enableWizardField;
            }
            set
            {
                this.enableWizardField = value;
            }
        }

        [XmlAttribute, DefaultValue(true)]
        public bool enableDrill
        {
            get
            {
                return this.enableDrillField;
            }
            set
            {
                this.enableDrillField = value;
            }
        }

        [XmlAttribute, DefaultValue(true)]
        public bool enableFieldProperties
        {
            get
            {
                return this.enableFieldPropertiesField;
            }
            set
            {
                this.enableFieldPropertiesField = value;
            }
        }

        /// <summary>
        /// preserveFormatting defaults true; useAutoFormatting below defaults false.
        /// </summary>
        [XmlAttribute, DefaultValue(true)]
        public bool preserveFormatting
        {
            get
            {
                return this.preserveFormattingField;
            }
            set
            {
                this.preserveFormattingField = value;
            }
        }

        /// <summary>
        /// Stored apart from autoFormatId; setting this true does not set autoFormatIdSpecified.
        /// </summary>
        [DefaultValue(false), XmlAttribute]
        public bool useAutoFormatting
        {
            get
            {
                return this.useAutoFormattingField;
            }
            set
            {
                this.useAutoFormattingField = value;
            }
        }

        /// <summary>
        /// The constructor's 0 is what an absent pageWrap reads back as; any other value, such as
        /// 3, is written as pageWrap="3".
        /// </summary>
        [DefaultValue(0), XmlAttribute]
        public uint pageWrap
        {
            get
            {
                return this.pageWrapField;
            }
            set
            {
                this.pageWrapField = value;
            }
        }

        /// <summary>
        /// Default false; only pageOverThenDown="true" is written.
        /// </summary>
        [DefaultValue(false), XmlAttribute]
        public bool pageOverThenDown
        {
            get
            {
                return this.pageOverThenDownField;
            }
            set
            {
                this.pageOverThenDownField = value;
            }
        }

        /// <summary>
        /// subtotalHiddenItems defaults false and is written only when true.
        /// </summary>
        [XmlAttribute, DefaultValue(false)]
        public bool subtotalHiddenItems
        {
            get
            {
                return this.subtotalHiddenItemsField;
            }
            set
            {
                this.subtotalHiddenItemsField = value;
            }
        }

        /// <summary>
        /// Default true; set false to write rowGrandTotals="false", the only form this attribute
        /// takes in the output.
        /// </summary>
        [DefaultValue(true), XmlAttribute]
        public bool rowGrandTotals
        {
            get
            {
                return this.rowGrandTotalsField;
            }
            set
            {
                this.rowGrandTotalsField = value;
            }
        }

        /// <summary>
        /// Independent of rowGrandTotals, with the same true default.
        /// </summary>
        [DefaultValue(true), XmlAttribute]
        public bool colGrandTotals
        {
            get
            {
                return this.colGrandTotalsField;
            }
            set
            {
                this.colGrandTotalsField = value;
            }
        }

        /// <summary>
        /// fieldPrintTitles and itemPrintTitles both default false and are stored separately.
        /// </summary>
        [DefaultValue(false), XmlAttribute]
        public bool fieldPrintTitles
        {
            get
            {
                return this.fieldPrintTitlesField;
            }
            set
            {
                this.fieldPrintTitlesField = value;
            }
        }

        [XmlAttribute, DefaultValue(false)]
        public bool itemPrintTitles
        {
            get
            {
                return this.itemPrintTitlesField;
            }
            set
            {
                this.itemPrintTitlesField = value;
            }
        }

        /// <summary>
        /// mergeItem defaults false; only true is written.
        /// </summary>
        [XmlAttribute, DefaultValue(false)]
        public bool mergeItem
        {
            get
            {
                return this.mergeItemField;
            }
            set
            {
                this.mergeItemField = value;
            }
        }

        /// <summary>
        /// Defaults true, while gridDropZones further down defaults false; the class does not
        /// relate them.
        /// </summary>
        [DefaultValue(true), XmlAttribute]
        public bool showDropZones
        {
            get
            {
                return this.showDropZonesField;
            }
            set
            {
                this.showDropZonesField = value;
            }

        }

        /// <summary>
        /// Byte like updatedVersion; the two are set independently and neither is checked against
        /// minRefreshableVersion.
        /// </summary>
        [DefaultValue((byte) 0), XmlAttribute]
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

        /// <summary>
        /// The constructor sets 1 to match this default, so an element with no indent attribute
        /// reads back as 1, not 0; an input value of 2 is kept as 2.
        /// </summary>
        [XmlAttribute, DefaultValue(typeof(int), "1")]
        public uint indent
        {
            get
            {
                return this.indentField;
            }
            set
            {
                this.indentField = value;
            }
        }

        /// <summary>
        /// showEmptyRow and showEmptyCol both default false.
        /// </summary>
        [DefaultValue(false), XmlAttribute]
        public bool showEmptyRow
        {
            get
            {
                return this.showEmptyRowField;
            }
            set
            {
                this.showEmptyRowField = value;
            }
        }

        [XmlAttribute, DefaultValue(false)]
        public bool showEmptyCol
        {
            get
            {
                return this.showEmptyColField;
            }
            set
            {
                this.showEmptyColField = value;
            }
        }

        /// <summary>
        /// showHeaders defaults true; only false is written.
        /// </summary>
        [XmlAttribute, DefaultValue(true)]
        public bool showHeaders
        {
            get
            {
                return this.showHeadersField;
            }
            set
            {
                this.showHeadersField = value;
            }
        }

        /// <summary>
        /// compact and outline are separate flags defaulting to true and false; nothing here stops
        /// both being true at once.
        /// </summary>
        [DefaultValue(true), XmlAttribute]
        public bool compact
        {
            get
            {
                return this.compactField;
            }
            set
            {
                this.compactField = value;
            }
        }

        [XmlAttribute, DefaultValue(false)]
        public bool outline
        {
            get
            {
                return this.outlineField;
            }
            set
            {
                this.outlineField = value;
            }
        }

        /// <summary>
        /// outlineData and compactData mirror the outline and compact defaults: false and true.
        /// </summary>
        [DefaultValue(false), XmlAttribute]
        public bool outlineData
        {
            get
            {
                return this.outlineDataField;
            }
            set
            {
                this.outlineDataField = value;
            }
        }

        [DefaultValue(true), XmlAttribute]
        public bool compactData
        {
            get
            {
                return this.compactDataField;
            }
            set
            {
                this.compactDataField = value;
            }
        }

        /// <summary>
        /// published defaults false and is written only when true.
        /// </summary>
        [XmlAttribute, DefaultValue(false)]
        public bool published
        {
            get
            {
                return this.publishedField;
            }
            set
            {
                this.publishedField = value;
            }
        }

        [XmlAttribute, DefaultValue(false)]
        public bool gridDropZones
        {
            get
            {
                return this.gridDropZonesField;
            }
            set
            {
                this.gridDropZonesField = value;
            }
        }

        /// <summary>
        /// immersive defaults true, so an absent attribute reads back true.
        /// </summary>
        [XmlAttribute, DefaultValue(true)]
        public bool immersive
        {
            get
            {
                return this.immersiveField;
            }
            set
            {
                this.immersiveField = value;
            }
        }

        /// <summary>
        /// multipleFieldFilters defaults true; only false is written.
        /// </summary>
        [XmlAttribute, DefaultValue(true)]
        public bool multipleFieldFilters
        {
            get
            {
                return this.multipleFieldFiltersField;
            }
            set
            {
                this.multipleFieldFiltersField = value;
            }
        }

        /// <summary>
        /// Starts at 0 from the constructor; an absent chartFormat reads back as 0, and a value
        /// such as 5 is written as chartFormat="5".
        /// </summary>
        [XmlAttribute, DefaultValue(typeof(int), "0")]
        public uint chartFormat
        {
            get
            {
                return this.chartFormatField;
            }
            set
            {
                this.chartFormatField = value;
            }
        }

        /// <summary>
        /// Like the other captions, null leaves rowHeaderCaption out; colHeaderCaption below works
        /// the same way.
        /// </summary>
        [XmlAttribute]
        public string rowHeaderCaption
        {
            get
            {
                return this.rowHeaderCaptionField;
            }
            set
            {
                this.rowHeaderCaptionField = value;
            }
        }

        [XmlAttribute]
        public string colHeaderCaption
        {
            get
            {
                return this.colHeaderCaptionField;
            }
            set
            {
                this.colHeaderCaptionField = value;
            }
        }

        /// <summary>
        /// fieldListSortAscending and mdxSubqueries both default false.
        /// </summary>
        [XmlAttribute, DefaultValue(false)]
        public bool fieldListSortAscending
        {
            get
            {
                return this.fieldListSortAscendingField;
            }
            set
            {
                this.fieldListSortAscendingField = value;
            }
        }

        [XmlAttribute, DefaultValue(false)]
        public bool mdxSubqueries
        {
            get
            {
                return this.mdxSubqueriesField;
            }
            set
            {
                this.mdxSubqueriesField = value;
            }
        }

        /// <summary>
        /// Last attribute declared; default true, so only customListSort="false" is written.
        /// </summary>
        [XmlAttribute, DefaultValue(true)]
        public bool customListSort
        {
            get
            {
                return this.customListSortField;
            }
            set
            {
                this.customListSortField = value;
            }
        }
    }
}
