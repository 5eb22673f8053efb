/*
 * Defines the object graph that XmlSerializer maps to and from the SpreadsheetML workbook part,
 * with CT_Workbook as the root element and every other class reachable from it as a nested element
 * or a list of elements. Data flows only through public get/set properties backed by private
 * fields, so reading a document fills these objects and writing walks them back out, with no logic
 * between the two. Reference and array properties left null are omitted from the output. Attribute
 * defaults are kept in step twice: constructors seed fields with the same values that the
 * DefaultValue attributes name, so an object that is never changed serializes without those
 * attributes. Optional numeric attributes use a paired XmlIgnore'd "Specified" flag, which decides
 * whether the attribute is written and is set by the serializer when the attribute is read.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;
using System.Xml.Serialization;



namespace FarPoint.Excel.EntityClassLibrary.SpreadsheetML
{
/// <summary>
/// Root type: XmlRoot names the element workbook in the SpreadsheetML main namespace, and
/// IsNullable false means the root is never written as an xsi:nil element. None of the properties
/// carries XmlAttribute, so each is a child element. XmlSerializer emits them in the order the
/// properties are declared, so moving a property moves its element in the output, and the schema
/// for this element expects a fixed sequence. Serializable allows binary serialization,
/// DebuggerStepThrough makes the debugger step over these accessors, and CLSCompliant(false) is
/// needed because nested types expose uint members.
/// </summary>
[Serializable()]
    [DesignerCategory("code"), XmlType(Namespace="http://schemas.openxmlformats.org/spreadsheetml/2006/main"), DebuggerStepThrough(), XmlRoot("workbook", Namespace="http://schemas.openxmlformats.org/spreadsheetml/2006/main", IsNullable=(false)), CLSCompliant(false)]
    public class CT_Workbook
    {
        
        /// <summary>
        /// Backing fields below are only reached through the matching public properties; a null
        /// field means the element is absent.
        /// </summary>
        private CT_FileVersion fileVersionField;
        
        private CT_FileSharing fileSharingField;
        
        private CT_WorkbookPr workbookPrField;
        
        private CT_WorkbookProtection workbookProtectionField;
        
        private CT_BookView[] bookViewsField;
        
        private CT_Sheet[] sheetsField;
        
        private CT_FunctionGroups functionGroupsField;
        
        private CT_ExternalReference[] externalReferencesField;
        
        
        private CT_DefinedName[] definedNamesField;
        
        private CT_CalcPr calcPrField;
        
        private CT_OleSize oleSizeField;
        
        private CT_CustomWorkbookView[] customWorkbookViewsField;
        
        private CT_PivotCache[] pivotCachesField;
        
        private CT_SmartTagPr smartTagPrField;
        
        private CT_SmartTagType[] smartTagTypesField;
        
        private CT_WebPublishing webPublishingField;
        
        private CT_FileRecoveryPr[] fileRecoveryPrField;
        
        private CT_WebPublishObjects webPublishObjectsField;
        
        private CT_ExtensionList extLstField;


        /// <summary>
        /// Written as a child element named fileVersion; a null value writes nothing, and reading a
        /// document without that element leaves it null.
        /// </summary>
        public CT_FileVersion fileVersion
        {
            get
            {
                return this.fileVersionField;
            }
            set
            {
                this.fileVersionField = value;
            }
        }

        public CT_FileSharing fileSharing
        {
            get
            {
                return this.fileSharingField;
            }
            set
            {
                this.fileSharingField = value;
            }
        }

        public CT_WorkbookPr workbookPr
        {
            get
            {
                return this.workbookPrField;
            }
            set
            {
                this.workbookPrField = value;
            }
        }

        public CT_WorkbookProtection workbookProtection
        {
            get
            {
                return this.workbookProtectionField;
            }
            set
            {
                this.workbookProtectionField = value;
            }
        }

        /// <summary>
        /// XmlArrayItem gives a wrapper element named bookViews holding one workbookView element
        /// per entry. A null array writes no wrapper at all, while an empty array still writes an
        /// empty bookViews element, so the two are not interchangeable when saving.
        /// </summary>
        [XmlArrayItem("workbookView", IsNullable=false)]
        public CT_BookView[] bookViews
        {
            get
            {
                return this.bookViewsField;
            }
            set
            {
                this.bookViewsField = value;
            }
        }

        /// <summary>
        /// Same wrapper pattern: a sheets element containing one sheet element per entry, written
        /// in array order, so the index of a sheet here follows its position in the file.
        /// </summary>
        [XmlArrayItem("sheet", IsNullable=false)]
        public CT_Sheet[] sheets
        {
            get
            {
                return this.sheetsField;
            }
            set
            {
                this.sheetsField = value;
            }
        }

        /// <summary>
        /// Single optional element; see CT_FunctionGroups for the builtInGroupCount default that
        /// its constructor supplies.
        /// </summary>
        public CT_FunctionGroups functionGroups
        {
            get
            {
                return this.functionGroupsField;
            }
            set
            {
                this.functionGroupsField = value;
            }
        }

        /// <summary>
        /// Wrapper externalReferences with one externalReference per entry; each entry carries only
        /// a relationship id attribute.
        /// </summary>
        [XmlArrayItem("externalReference", IsNullable=false)]
        public CT_ExternalReference[] externalReferences
        {
            get
            {
                return this.externalReferencesField;
            }
            set
            {
                this.externalReferencesField = value;
            }
        }

        /// <summary>
        /// Wrapper definedNames with one definedName element per entry; null drops the whole
        /// wrapper, an empty array leaves an empty one.
        /// </summary>
        [XmlArrayItem("definedName", IsNullable=false)]
        public CT_DefinedName[] definedNames
        {
            get
            {
                return this.definedNamesField;
            }
            set
            {
                this.definedNamesField = value;
            }
        }

        /// <summary>
        /// Single optional element; when present it carries the calculation settings whose defaults
        /// are seeded by the CT_CalcPr constructor.
        /// </summary>
        public CT_CalcPr calcPr
        {
            get
            {
                return this.calcPrField;
            }
            set
            {
                this.calcPrField = value;
            }
        }

        public CT_OleSize oleSize
        {
            get
            {
                return this.oleSizeField;
            }
            set
            {
                this.oleSizeField = value;
            }
        }

        /// <summary>
        /// Wrapper customWorkbookViews holding customWorkbookView items in array order.
        /// </summary>
        [XmlArrayItem("customWorkbookView", IsNullable=false)]
        public CT_CustomWorkbookView[] customWorkbookViews
        {
            get
            {
                return this.customWorkbookViewsField;
            }
            set
            {
                this.customWorkbookViewsField = value;
            }
        }

        /// <summary>
        /// Wrapper pivotCaches holding pivotCache items, each pairing a numeric cache id with a
        /// relationship id.
        /// </summary>
        [XmlArrayItem("pivotCache", IsNullable=false)]
        public CT_PivotCache[] pivotCaches
        {
            get
            {
                return this.pivotCachesField;
            }
            set
            {
                this.pivotCachesField = value;
            }
        }

        public CT_SmartTagPr smartTagPr
        {
            get
            {
                return this.smartTagPrField;
            }
            set
            {
                this.smartTagPrField = value;
            }
        }

        /// <summary>
        /// Wrapper smartTagTypes holding smartTagType items.
        /// </summary>
        [XmlArrayItem("smartTagType", IsNullable=false)]
        public CT_SmartTagType[] smartTagTypes
        {
            get
            {
                return this.smartTagTypesField;
            }
            set
            {
                this.smartTagTypesField = value;
            }
        }

        public CT_WebPublishing webPublishing
        {
            get
            {
                return this.webPublishingField;
            }
            set
            {
                this.webPublishingField = value;
            }
        }

        /// <summary>
        /// XmlElement instead of XmlArrayItem, so there is no wrapper: each entry becomes its own
        /// fileRecoveryPr element directly under workbook. For example, two entries write two
        /// sibling fileRecoveryPr elements, and on reading every such sibling is collected into
        /// this array.
        /// </summary>
        [XmlElement("fileRecoveryPr")]
        public CT_FileRecoveryPr[] fileRecoveryPr
        {
            get
            {
                return this.fileRecoveryPrField;
            }
            set
            {
                this.fileRecoveryPrField = value;
            }
        }

        /// <summary>
        /// Single element whose own webPublishObject children and count attribute are held in
        /// CT_WebPublishObjects.
        /// </summary>
        public CT_WebPublishObjects webPublishObjects
        {
            get
            {
                return this.webPublishObjectsField;
            }
            set
            {
                this.webPublishObjectsField = value;
            }
        }

        /// <summary>
        /// Last child of workbook by declaration order, matching the extension list's place at the
        /// end of the sequence.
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


    }

    /// <summary>
    /// Every member is a string attribute with no default, so each is written only when non-null
    /// and left null when absent on reading.
    /// </summary>
    [Serializable()]
    [CLSCompliant(false)]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://schemas.openxmlformats.org/spreadsheetml/2006/main")]
    [DebuggerStepThrough()]
    public class CT_FileVersion
    {
        
        private string appNameField;

        private string lastEditedField;

        private string lowestEditedField;

        private string rupBuildField;

        private string codeNameField;


        [XmlAttribute()]
        public string appName
        {
            get
            {
                return this.appNameField;
            }
            set
            {
                this.appNameField = value;
            }
        }

        [XmlAttribute()]
        public string lastEdited
        {
            get
            {
                return this.lastEditedField;
            }
            set
            {
                this.lastEditedField = value;
            }
        }

        [XmlAttribute()]
        public string lowestEdited
        {
            get
            {
                return this.lowestEditedField;
            }
            set
            {
                this.lowestEditedField = value;
            }
        }

        [XmlAttribute()]
        public string rupBuild
        {
            get
            {
                return this.rupBuildField;
            }
            set
            {
                this.rupBuildField = value;
            }
        }

        /// <summary>
        /// DataType token maps the attribute to the XML Schema token type while still holding a
        /// plain string here.
        /// </summary>
        [XmlAttribute(DataType = "token")]
        public string codeName
        {
            get
            {
                return this.codeNameField;
            }
            set
            {
                this.codeNameField = value;
            }
        }


    }

    /// <summary>
    /// One entry inside CT_WebPublishObjects. id is a uint with neither DefaultValue nor a
    /// Specified flag, so it is always written, as id="0" if never set.
    /// </summary>
    [Serializable()]
    [CLSCompliant(false)]
    [XmlType(Namespace = "http://schemas.openxmlformats.org/spreadsheetml/2006/main")]
    [DebuggerStepThrough()]
    [DesignerCategory("code")]
    public class CT_WebPublishObject
    {
        
        private uint idField;
        
        private string divIdField;
        
        private string sourceObjectField;
        
        private string destinationFileField;
        
        private string titleField;

        private bool autoRepublishField;


        /// <summary>
        /// Seeds autoRepublish with the same false that its DefaultValue names, so a new object
        /// omits that attribute.
        /// </summary>
        public CT_WebPublishObject()
        {
            this.autoRepublishField = false;
        }

        [XmlAttribute()]
        public uint id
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

        [XmlAttribute()]
        public string divId
        {
            get
            {
                return this.divIdField;
            }
            set
            {
                this.divIdField = value;
            }
        }

        [XmlAttribute()]
        public string sourceObject
        {
            get
            {
                return this.sourceObjectField;
            }
            set
            {
                this.sourceObjectField = value;
            }
        }

        [XmlAttribute()]
        public string destinationFile
        {
            get
            {
                return this.destinationFileField;
            }
            set
            {
                this.destinationFileField = value;
            }
        }

        [XmlAttribute()]
        public string title
        {
            get
            {
                return this.titleField;
            }
            set
            {
                this.titleField = value;
            }
        }

        /// <summary>
        /// Written only when true, because XmlSerializer skips a value equal to its DefaultValue.
        /// </summary>
        [XmlAttribute(), DefaultValue(false)]
        public bool autoRepublish
        {
            get
            {
                return this.autoRepublishField;
            }
            set
            {
                this.autoRepublishField = value;
            }
        }
    }

    /// <summary>
    /// Container for the webPublishObject list plus an optional count attribute. Setting the array
    /// does not update count or countSpecified; a caller that wants count written must set both by
    /// hand, and the number is not checked against the array length.
    /// </summary>
    [Serializable()]
    [CLSCompliant(false)]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://schemas.openxmlformats.org/spreadsheetml/2006/main")]
    [DebuggerStepThrough()]
    public class CT_WebPublishObjects
    {
        
        private CT_WebPublishObject[] webPublishObjectField;
        
        private uint countField;

        private bool countSpecifiedField;


        /// <summary>
        /// XmlElement gives repeated webPublishObject children directly inside this element, with
        /// no extra wrapper.
        /// </summary>
        [XmlElement("webPublishObject")]
        public CT_WebPublishObject[] webPublishObject
        {
            get
            {
                return this.webPublishObjectField;
            }
            set
            {
                this.webPublishObjectField = value;
            }
        }

        /// <summary>
        /// Written only while countSpecified is true; otherwise the value here, including 0, is
        /// ignored on output.
        /// </summary>
        [XmlAttribute()]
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

        /// <summary>
        /// XmlIgnore keeps this flag out of the XML; XmlSerializer reads it by name to decide
        /// whether count is emitted and sets it to true when count is present on input.
        /// </summary>
        [XmlIgnore()]
        public bool countSpecified
        {
            get
            {
                return this.countSpecifiedField;
            }
            set
            {
                this.countSpecifiedField = value;
            }
        }
    }

    /// <summary>
    /// Four recovery flags, each an attribute with a DefaultValue. autoRecover defaults to true,
    /// unlike the C# bool default, so the constructor must seed it for an untouched object to
    /// serialize without attributes.
    /// </summary>
    [Serializable()]
    [CLSCompliant(false)]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://schemas.openxmlformats.org/spreadsheetml/2006/main")]
    [DebuggerStepThrough()]
    public class CT_FileRecoveryPr
    {
        
        private bool autoRecoverField;
        
        private bool crashSaveField;
        
        private bool dataExtractLoadField;

        private bool repairLoadField;


        /// <summary>
        /// Without the first assignment autoRecover would start as false, differ from
        /// DefaultValue(true) and be written as autoRecover="false" on every save. The three false
        /// assignments only restate the field defaults.
        /// </summary>
        public CT_FileRecoveryPr()
        {
            this.autoRecoverField = true;
            this.crashSaveField = false;
            this.dataExtractLoadField = false;
            this.repairLoadField = false;
        }

        /// <summary>
        /// Omitted when true; writing false puts autoRecover="false" into the element.
        /// </summary>
        [XmlAttribute(), DefaultValue(true)]
        public bool autoRecover
        {
            get
            {
                return this.autoRecoverField;
            }
            set
            {
                this.autoRecoverField = value;
            }
        }

        [XmlAttribute(), DefaultValue(false)]
        public bool crashSave
        {
            get
            {
                return this.crashSaveField;
            }
            set
            {
                this.crashSaveField = value;
            }
        }

        [XmlAttribute(), DefaultValue(false)]
        public bool dataExtractLoad
        {
            get
            {
                return this.dataExtractLoadField;
            }
            set
            {
                this.dataExtractLoadField = value;
            }
        }

        [XmlAttribute(), DefaultValue(false)]
        public bool repairLoad
        {
            get
            {
                return this.repairLoadField;
            }
            set
            {
                this.repairLoadField = value;
            }
        }
    }

    /// <summary>
    /// Attribute-only element for web publishing options; three flags default to true, two to
    /// false, plus an enum, a dpi number and an optional code page.
    /// </summary>
    [Serializable()]
    [CLSCompliant(false)]
    [XmlType(Namespace = "http://schemas.openxmlformats.org/spreadsheetml/2006/main")]
    [DebuggerStepThrough()]
    [DesignerCategory("code")]
    public class CT_WebPublishing
    {
        
        private bool cssField;
        
        private bool thicketField;
        
        private bool longFileNamesField;
        
        private bool vmlField;
        
        private bool allowPngField;
        
        private ST_TargetScreenSize targetScreenSizeField;
        
        private uint dpiField;
        
        private uint codePageField;

        private bool codePageSpecifiedField;


        /// <summary>
        /// Seeds every field that carries a DefaultValue with that same value, so a freshly built
        /// object writes an empty webPublishing element. codePage is left at 0 and
        /// codePageSpecified at false, so it stays absent until both are set.
        /// </summary>
        public CT_WebPublishing()
        {
            this.cssField = true;
            this.thicketField = true;
            this.longFileNamesField = true;
            this.vmlField = false;
            this.allowPngField = false;
            this.targetScreenSizeField = ST_TargetScreenSize.Item800x600;
            this.dpiField = 96;
        }

        [XmlAttribute(), DefaultValue(true)]
        public bool css
        {
            get
            {
                return this.cssField;
            }
            set
            {
                this.cssField = value;
            }
        }

        [XmlAttribute(), DefaultValue(true)]
        public bool thicket
        {
            get
            {
                return this.thicketField;
            }
            set
            {
                this.thicketField = value;
            }
        }

        [XmlAttribute(), DefaultValue(true)]
        public bool longFileNames
        {
            get
            {
                return this.longFileNamesField;
            }
            set
            {
                this.longFileNamesField = value;
            }
        }

        [XmlAttribute(), DefaultValue(false)]
        public bool vml
        {
            get
            {
                return this.vmlField;
            }
            set
            {
                this.vmlField = value;
            }
        }

        [XmlAttribute(), DefaultValue(false)]
        public bool allowPng
        {
            get
            {
                return this.allowPngField;
            }
            set
            {
                this.allowPngField = value;
            }
        }

        /// <summary>
        /// Enum attribute whose default is the Item800x600 member, matched by the constructor;
        /// other members are written by their XmlEnum names.
        /// </summary>
        [XmlAttribute(), DefaultValue(ST_TargetScreenSize.Item800x600)]
        public ST_TargetScreenSize targetScreenSize
        {
            get
            {
                return this.targetScreenSizeField;
            }
            set
            {
                this.targetScreenSizeField = value;
            }
        }

        /// <summary>
        /// uint attribute whose DefaultValue is declared through an int type converter from the
        /// string "96"; the constructor sets the same 96.
        /// </summary>
        [XmlAttribute(), DefaultValue(typeof(int), "96")]
        public uint dpi
        {
            get
            {
                return this.dpiField;
            }
            set
            {
                this.dpiField = value;
            }
        }

        /// <summary>
        /// Optional: written only while codePageSpecified is true, since 0 would otherwise be
        /// indistinguishable from absence.
        /// </summary>
        [XmlAttribute()]
        public uint codePage
        {
            get
            {
                return this.codePageField;
            }
            set
            {
                this.codePageField = value;
            }
        }

        /// <summary>
        /// Not serialized itself; controls and records the presence of codePage.
        /// </summary>
        [XmlIgnore()]
        public bool codePageSpecified
        {
            get
            {
                return this.codePageSpecifiedField;
            }
            set
            {
                this.codePageSpecifiedField = value;
            }
        }
    }

    /// <summary>
    /// Three string attributes with no defaults; each is written only when non-null.
    /// </summary>
    [Serializable()]
    [CLSCompliant(false)]
    [XmlType(Namespace = "http://schemas.openxmlformats.org/spreadsheetml/2006/main")]
    [DebuggerStepThrough()]
    [DesignerCategory("code")]
    public class CT_SmartTagType
    {
        
        private string namespaceUriField;
        
        private string nameField;

        private string urlField;


        [XmlAttribute()]
        public string namespaceUri
        {
            get
            {
                return this.namespaceUriField;
            }
            set
            {
                this.namespaceUriField = value;
            }
        }

        [XmlAttribute()]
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

        [XmlAttribute()]
        public string url
        {
            get
            {
                return this.urlField;
            }
            set
            {
                this.urlField = value;
            }
        }
    }

    /// <summary>
    /// Holds two attributes, embed and show, both with defaults the constructor mirrors.
    /// </summary>
    [Serializable()]
    [CLSCompliant(false)]
    [XmlType(Namespace = "http://schemas.openxmlformats.org/spreadsheetml/2006/main")]
    [DebuggerStepThrough()]
    [DesignerCategory("code")]
public class CT_SmartTagPr {
        
        private bool embedField;

        private ST_SmartTagShow showField;


        /// <summary>
        /// showField must start at ST_SmartTagShow.all to match its DefaultValue; an enum field
        /// would otherwise start at the member with value 0, which need not be all.
        /// </summary>
        public CT_SmartTagPr()
        {
            this.embedField = false;
            this.showField = ST_SmartTagShow.all;
        }

        [XmlAttribute(), DefaultValue(false)]
        public bool embed
        {
            get
            {
                return this.embedField;
            }
            set
            {
                this.embedField = value;
            }
        }

        /// <summary>
        /// Omitted while equal to all; any other member is written.
        /// </summary>
        [XmlAttribute(), DefaultValue(ST_SmartTagShow.all)]
        public ST_SmartTagShow show
        {
            get
            {
                return this.showField;
            }
            set
            {
                this.showField = value;
            }
        }
    }

    /// <summary>
    /// One pivotCache entry: cacheId is always written as an unqualified attribute, and id lives in
    /// the relationships namespace.
    /// </summary>
    [Serializable()]
    [CLSCompliant(false)]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://schemas.openxmlformats.org/spreadsheetml/2006/main")]
    [DebuggerStepThrough()]
    public class CT_PivotCache
    {
        
        private uint cacheIdField;

        private string idField;


        [XmlAttribute()]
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
        /// Form Qualified with the relationships namespace makes this a namespaced attribute,
        /// written with whatever prefix the writer binds to that namespace, unlike cacheId which
        /// has no namespace.
        /// </summary>
        [XmlAttribute(Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "http://schemas.openxmlformats.org/officeDocument/2006/relationships")]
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
    }

    /// <summary>
    /// extLst is the only child element; all other members are attributes. Defaults for most flags
    /// and numbers come from the constructor and the matching DefaultValue attributes, while
    /// windowWidth, windowHeight and activeSheetId have no default and are always written.
    /// </summary>
    [Serializable()]
    [CLSCompliant(false)]
    [XmlType(Namespace = "http://schemas.openxmlformats.org/spreadsheetml/2006/main")]
    [DebuggerStepThrough()]
    [DesignerCategory("code")]
    public class CT_CustomWorkbookView
    {
        
        private CT_ExtensionList extLstField;
        
        private string nameField;
        
        private string guidField;
        
        private bool autoUpdateField;
        
        private uint mergeIntervalField;

        private bool mergeIntervalSpecifiedField;
        
        private bool changesSavedWinField;
        
        private bool onlySyncField;
        
        private bool personalViewField;
        
        private bool includePrintSettingsField;

        private bool includeHiddenRowColField;
        
        private bool maximizedField;

        private bool minimizedField;
        
        private bool showHorizontalScrollField;
        
        private bool showVerticalScrollField;
        
        private bool showSheetTabsField;
        
        private int xWindowField;

        private int yWindowField;
        
        private uint windowWidthField;
        
        private uint windowHeightField;
        
        private uint tabRatioField;
        
        private uint activeSheetIdField;
        
        private bool showFormulaBarField;
        
        private bool showStatusbarField;
        
        private ST_Comments showCommentsField;

        private ST_Objects showObjectsField;


        /// <summary>
        /// Every field here that has a DefaultValue gets the same value, so untouched views omit
        /// those attributes. tabRatio starts at 600, showComments at commIndicator and showObjects
        /// at all. mergeInterval, windowWidth, windowHeight and activeSheetId keep 0, and name and
        /// guid stay null.
        /// </summary>
        public CT_CustomWorkbookView()
        {
            this.autoUpdateField = false;
            this.changesSavedWinField = false;
            this.onlySyncField = false;
            this.personalViewField = false;
            this.includePrintSettingsField = true;
            this.includeHiddenRowColField = true;
            this.maximizedField = false;
            this.minimizedField = false;
            this.showHorizontalScrollField = true;
            this.showVerticalScrollField = true;
            this.showSheetTabsField = true;
            this.xWindowField = 0;
            this.yWindowField = 0;
            this.tabRatioField = 600;
            this.showFormulaBarField = true;
            this.showStatusbarField = true;
            this.showCommentsField = ST_Comments.commIndicator;
            this.showObjectsField = ST_Objects.all;
        }

        /// <summary>
        /// Serialized as a child element because it has no XmlAttribute, unlike every other member
        /// of this class.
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

        [XmlAttribute()]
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
        /// Token-typed string attribute; left null it is not written.
        /// </summary>
        [XmlAttribute(DataType = "token")]
        public string guid
        {
            get
            {
                return this.guidField;
            }
            set
            {
                this.guidField = value;
            }
        }

        [XmlAttribute(), DefaultValue(false)]
        public bool autoUpdate
        {
            get
            {
                return this.autoUpdateField;
            }
            set
            {
                this.autoUpdateField = value;
            }
        }

        /// <summary>
        /// Optional uint: written only while mergeIntervalSpecified is true, so a view can carry
        /// mergeInterval="0" only if the flag is set.
        /// </summary>
        [XmlAttribute()]
        public uint mergeInterval
        {
            get
            {
                return this.mergeIntervalField;
            }
            set
            {
                this.mergeIntervalField = value;
            }
        }

        /// <summary>
        /// XmlIgnore'd presence flag for mergeInterval, set to true by XmlSerializer when the
        /// attribute is read.
        /// </summary>
        [XmlIgnore()]
        public bool mergeIntervalSpecified
        {
            get
            {
                return this.mergeIntervalSpecifiedField;
            }
            set
            {
                this.mergeIntervalSpecifiedField = value;
            }
        }

        [DefaultValue(false), XmlAttribute()]
        public bool changesSavedWin
        {
            get
            {
                return this.changesSavedWinField;
            }
            set
            {
                this.changesSavedWinField = value;
            }
        }

        [XmlAttribute(), DefaultValue(false)]
        public bool onlySync
        {
            get
            {
                return this.onlySyncField;
            }
            set
            {
                this.onlySyncField = value;
            }
        }

        [XmlAttribute(), DefaultValue(false)]
        public bool personalView
        {
            get
            {
                return this.personalViewField;
            }
            set
            {
                this.personalViewField = value;
            }
        }

        [XmlAttribute(), DefaultValue(true)]
        public bool includePrintSettings
        {
            get
            {
                return this.includePrintSettingsField;
            }
            set
            {
                this.includePrintSettingsField = value;
            }
        }

        [XmlAttribute(), DefaultValue(true)]
        public bool includeHiddenRowCol
        {
            get
            {
                return this.includeHiddenRowColField;
            }
            set
            {
                this.includeHiddenRowColField = value;
            }
        }

        [XmlAttribute(), DefaultValue(false)]
        public bool maximized
        {
            get
            {
                return this.maximizedField;
            }
            set
            {
                this.maximizedField = value;
            }
        }

        [DefaultValue(false), XmlAttribute()]
        public bool minimized
        {
            get
            {
                return this.minimizedField;
            }
            set
            {
                this.minimizedField = value;
            }
        }

        [XmlAttribute(), DefaultValue(true)]
        public bool showHorizontalScroll
        {
            get
            {
                return this.showHorizontalScrollField;
            }
            set
            {
                this.showHorizontalScrollField = value;
            }
        }

        [XmlAttribute(), DefaultValue(true)]
        public bool showVerticalScroll
        {
            get
            {
                return this.showVerticalScrollField;
            }
            set
            {
                this.showVerticalScrollField = value;
            }
        }

        [XmlAttribute(), DefaultValue(true)]
        public bool showSheetTabs
        {
            get
            {
                return this.showSheetTabsField;
            }
            set
            {
                this.showSheetTabsField = value;
            }
        }

        /// <summary>
        /// int attribute with an int DefaultValue of 0, so a window at x position 0 writes no
        /// xWindow attribute and reading a view without it yields 0.
        /// </summary>
        [XmlAttribute(), DefaultValue(0)]
        public int xWindow
        {
            get
            {
                return this.xWindowField;
            }
            set
            {
                this.xWindowField = value;
            }
        }

        /// <summary>
        /// Same rule as xWindow: 0 is omitted, any other value including negatives is written.
        /// </summary>
        [XmlAttribute(), DefaultValue(0)]
        public int yWindow
        {
            get
            {
                return this.yWindowField;
            }
            set
            {
                this.yWindowField = value;
            }
        }

        /// <summary>
        /// No DefaultValue and no Specified flag, so this attribute is always written, as 0 if the
        /// caller never set it.
        /// </summary>
        [XmlAttribute()]
        public uint windowWidth
        {
            get
            {
                return this.windowWidthField;
            }
            set
            {
                this.windowWidthField = value;
            }
        }

        [XmlAttribute()]
        public uint windowHeight
        {
            get
            {
                return this.windowHeightField;
            }
            set
            {
                this.windowHeightField = value;
            }
        }

        /// <summary>
        /// uint attribute with DefaultValue declared as int "600"; the constructor sets the same
        /// 600.
        /// </summary>
        [DefaultValue(typeof(int), "600"), XmlAttribute()]
        public uint tabRatio
        {
            get
            {
                return this.tabRatioField;
            }
            set
            {
                this.tabRatioField = value;
            }
        }

        /// <summary>
        /// Always written, like windowWidth; 0 is emitted when unset.
        /// </summary>
        [XmlAttribute()]
        public uint activeSheetId
        {
            get
            {
                return this.activeSheetIdField;
            }
            set
            {
                this.activeSheetIdField = value;
            }
        }

        [XmlAttribute(), DefaultValue(true)]
        public bool showFormulaBar
        {
            get
            {
                return this.showFormulaBarField;
            }
            set
            {
                this.showFormulaBarField = value;
            }
        }

        [XmlAttribute(), DefaultValue(true)]
        public bool showStatusbar
        {
            get
            {
                return this.showStatusbarField;
            }
            set
            {
                this.showStatusbarField = value;
            }
        }

        /// <summary>
        /// Enum attribute omitted while equal to commIndicator, which the constructor sets.
        /// </summary>
        [DefaultValue(ST_Comments.commIndicator), XmlAttribute()]
        public ST_Comments showComments
        {
            get
            {
                return this.showCommentsField;
            }
            set
            {
                this.showCommentsField = value;
            }
        }

        /// <summary>
        /// Omitted while equal to ST_Objects.all.
        /// </summary>
        [DefaultValue(ST_Objects.all), XmlAttribute()]
        public ST_Objects showObjects
        {
            get
            {
                return this.showObjectsField;
            }
            set
            {
                this.showObjectsField = value;
            }
        }
    }

    /// <summary>
    /// Single string attribute named ref; null writes an empty oleSize element.
    /// </summary>
    [Serializable()]
    [CLSCompliant(false)]
    [XmlType(Namespace = "http://schemas.openxmlformats.org/spreadsheetml/2006/main")]
    [DebuggerStepThrough()]
    [DesignerCategory("code")]
    public class CT_OleSize
    {
        
        private string refField;


        /// <summary>
        /// The @ prefix lets the C# keyword ref serve as the property name; XmlSerializer takes the
        /// name without the @, so the attribute is ref.
        /// </summary>
        [XmlAttribute()]
        public string @ref
        {
            get
            {
                return this.refField;
            }
            set
            {
                this.refField = value;
            }
        }
    }

    /// <summary>
    /// Calculation settings. Fields with DefaultValue are seeded to those values in the
    /// constructor; calcId, concurrentManualCount and forceFullCalc instead use Specified flags, so
    /// they are absent until a caller sets both the value and its flag.
    /// </summary>
    [Serializable()]
    [CLSCompliant(false)]
    [XmlType(Namespace = "http://schemas.openxmlformats.org/spreadsheetml/2006/main")]
    [DebuggerStepThrough()]
    [DesignerCategory("code")]
    public class CT_CalcPr
    {
        
        private uint calcIdField;
        
        private bool calcIdSpecifiedField;

        private ST_CalcMode calcModeField;
        
        private bool fullCalcOnLoadField;
        
        private ST_RefMode refModeField;

        private bool iterateField;
        
        private uint iterateCountField;
        
        private double iterateDeltaField;

        private bool fullPrecisionField;
        
        private bool calcCompletedField;
        
        private bool calcOnSaveField;
        
        private bool concurrentCalcField;
        
        private uint concurrentManualCountField;
        
        private bool concurrentManualCountSpecifiedField;
        
        private bool forceFullCalcField;
        
        private bool forceFullCalcSpecifiedField;


        /// <summary>
        /// Seeds the ten defaulted fields. calcId, concurrentManualCount and forceFullCalc are left
        /// at 0 or false with their Specified flags false, so none of them is written for a new
        /// object.
        /// </summary>
        public CT_CalcPr()
        {
            this.calcModeField = ST_CalcMode.auto;
            this.fullCalcOnLoadField = false;
            this.refModeField = ST_RefMode.A1;
            this.iterateField = false;
            this.iterateCountField = 100;
            this.iterateDeltaField = 0.001D;
            this.fullPrecisionField = true;
            this.calcCompletedField = true;
            this.calcOnSaveField = true;
            this.concurrentCalcField = true;
        }

        /// <summary>
        /// Written only while calcIdSpecified is true.
        /// </summary>
        [XmlAttribute()]
        public uint calcId
        {
            get
            {
                return this.calcIdField;
            }
            set
            {
                this.calcIdField = value;
            }
        }

        /// <summary>
        /// Presence flag for calcId; XmlIgnore keeps it out of the XML.
        /// </summary>
        [XmlIgnore()]
        public bool calcIdSpecified
        {
            get
            {
                return this.calcIdSpecifiedField;
            }
            set
            {
                this.calcIdSpecifiedField = value;
            }
        }

        /// <summary>
        /// Enum attribute omitted while auto.
        /// </summary>
        [XmlAttribute(), DefaultValue(ST_CalcMode.auto)]
        public ST_CalcMode calcMode
        {
            get
            {
                return this.calcModeField;
            }
            set
            {
                this.calcModeField = value;
            }
        }

        [XmlAttribute(), DefaultValue(false)]
        public bool fullCalcOnLoad
        {
            get
            {
                return this.fullCalcOnLoadField;
            }
            set
            {
                this.fullCalcOnLoadField = value;
            }
        }

        /// <summary>
        /// Omitted while A1; any other reference mode member is written.
        /// </summary>
        [XmlAttribute(), DefaultValue(ST_RefMode.A1)]
        public ST_RefMode refMode
        {
            get
            {
                return this.refModeField;
            }
            set
            {
                this.refModeField = value;
            }
        }

        [XmlAttribute(), DefaultValue(false)]
        public bool iterate
        {
            get
            {
                return this.iterateField;
            }
            set
            {
                this.iterateField = value;
            }
        }

        /// <summary>
        /// uint attribute with an int-typed DefaultValue of "100"; the constructor sets 100.
        /// </summary>
        [XmlAttribute(), DefaultValue(typeof(int), "100")]
        public uint iterateCount
        {
            get
            {
                return this.iterateCountField;
            }
            set
            {
                this.iterateCountField = value;
            }
        }

        /// <summary>
        /// The double DefaultValue equals the constructor's 0.001 literal exactly, so the attribute
        /// is omitted only for that exact double; a value such as 0.0011 is written.
        /// </summary>
        [XmlAttribute(), DefaultValue(0.001D)]
        public double iterateDelta
        {
            get
            {
                return this.iterateDeltaField;
            }
            set
            {
                this.iterateDeltaField = value;
            }
        }

        [XmlAttribute(), DefaultValue(true)]
        public bool fullPrecision
        {
            get
            {
                return this.fullPrecisionField;
            }
            set
            {
                this.fullPrecisionField = value;
            }
        }

        [XmlAttribute(), DefaultValue(true)]
        public bool calcCompleted
        {
            get
            {
                return this.calcCompletedField;
            }
            set
            {
                this.calcCompletedField = value;
            }
        }

        [XmlAttribute(), DefaultValue(true)]
        public bool calcOnSave
        {
            get
            {
                return this.calcOnSaveField;
            }
            set
            {
                this.calcOnSaveField = value;
            }
        }

        [XmlAttribute(), DefaultValue(true)]
        public bool concurrentCalc
        {
            get
            {
                return this.concurrentCalcField;
            }
            set
            {
                this.concurrentCalcField = value;
            }
        }

        /// <summary>
        /// Optional: emitted only while concurrentManualCountSpecified is true.
        /// </summary>
        [XmlAttribute()]
        public uint concurrentManualCount
        {
            get
            {
                return this.concurrentManualCountField;
            }
            set
            {
                this.concurrentManualCountField = value;
            }
        }

        /// <summary>
        /// Presence flag for concurrentManualCount, set by XmlSerializer on reading.
        /// </summary>
        [XmlIgnore()]
        public bool concurrentManualCountSpecified
        {
            get
            {
                return this.concurrentManualCountSpecifiedField;
            }
            set
            {
                this.concurrentManualCountSpecifiedField = value;
            }
        }

        /// <summary>
        /// No DefaultValue, so presence is governed only by forceFullCalcSpecified; this lets
        /// forceFullCalc="false" be written and kept apart from an absent attribute.
        /// </summary>
        [XmlAttribute()]
        public bool forceFullCalc
        {
            get
            {
                return this.forceFullCalcField;
            }
            set
            {
                this.forceFullCalcField = value;
            }
        }

        /// <summary>
        /// Presence flag for forceFullCalc, excluded from the XML by XmlIgnore.
        /// </summary>
        [XmlIgnore()]
        public bool forceFullCalcSpecified
        {
            get
            {
                return this.forceFullCalcSpecifiedField;
            }
            set
            {
                this.forceFullCalcSpecifiedField = value;
            }
        }
    }

    /// <summary>
    /// One definedName element: many attributes plus text content held in Value. Two internal
    /// members track names this one refers to; XmlSerializer handles only public members, so they
    /// are never written or read from XML.
    /// </summary>
    [Serializable()]
    [CLSCompliant(false)]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://schemas.openxmlformats.org/spreadsheetml/2006/main")]
    [DebuggerStepThrough()]
    public class CT_DefinedName
    {

        private string nameField;

        private string commentField;

        private string customMenuField;
        
        private string descriptionField;
        
        private string helpField;
        
        private string statusBarField;
        
        /// <summary>
        /// Stays 0 unless set; whether it is written depends on localSheetIdSpecifiedField, not on
        /// its value.
        /// </summary>
        private uint localSheetIdField;
        
        private bool localSheetIdSpecifiedField;
        private bool hiddenField;
        
        private bool functionField;
        
        private bool vbProcedureField;
        
        private bool xlmField;
        
        private uint functionGroupIdField;

        private bool functionGroupIdSpecifiedField;

        private string shortcutKeyField;

        private bool publishToServerField;

        private bool workbookParameterField;

        private string valueField;

        /// <summary>
        /// True only when referredCustomNameList is non-null and has at least one entry: null gives
        /// false, an empty list gives false, a list with one name gives true. Computed on each
        /// call, so it follows whatever list the internal setter last assigned.
        /// </summary>
        internal bool referToCustomName
        {
            get
            {
                return ((this.referredCustomNameList != null) && (this.referredCustomNameList.Count > 0));
            }
        }

        /// <summary>
        /// Not initialised by the constructor, so it is null until a caller assigns a list.
        /// </summary>
        private System.Collections.Generic.List<string> referredCustomNameListField;

        /// <summary>
        /// Internal, so outside the XML mapping; the list object is stored as given and is not
        /// copied.
        /// </summary>
        internal System.Collections.Generic.List<string> referredCustomNameList
        {
            get
            {
                return this.referredCustomNameListField;
            }
            set
            {
                this.referredCustomNameListField = value;
            }
        }


        /// <summary>
        /// Restates false for each flag that has DefaultValue(false), keeping new names free of
        /// those attributes. localSheetId and functionGroupId stay unspecified.
        /// </summary>
        public CT_DefinedName()
        {
            this.hiddenField = false;
            this.functionField = false;
            this.vbProcedureField = false;
            this.xlmField = false;
            this.publishToServerField = false;
            this.workbookParameterField = false;
        }

        [XmlAttribute()]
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

        [XmlAttribute()]
        public string comment
        {
            get
            {
                return this.commentField;
            }
            set
            {
                this.commentField = value;
            }
        }

        [XmlAttribute()]
        public string customMenu
        {
            get
            {
                return this.customMenuField;
            }
            set
            {
                this.customMenuField = value;
            }
        }

        [XmlAttribute()]
        public string description
        {
            get
            {
                return this.descriptionField;
            }
            set
            {
                this.descriptionField = value;
            }
        }

        [XmlAttribute()]
        public string help
        {
            get
            {
                return this.helpField;
            }
            set
            {
                this.helpField = value;
            }
        }

        [XmlAttribute()]
        public string statusBar
        {
            get
            {
                return this.statusBarField;
            }
            set
            {
                this.statusBarField = value;
            }
        }

        /// <summary>
        /// Because 0 is a legal value, absence cannot be told from 0 by the number alone;
        /// localSheetIdSpecified carries that, so localSheetId="0" appears only when the flag is
        /// true.
        /// </summary>
        [XmlAttribute()]
        public uint localSheetId
        {
            get
            {
                return this.localSheetIdField;
            }
            set
            {
                this.localSheetIdField = value;
            }
        }

        /// <summary>
        /// Presence flag for localSheetId, set by XmlSerializer when the attribute is read.
        /// </summary>
        [XmlIgnore()]
        public bool localSheetIdSpecified
        {
            get
            {
                return this.localSheetIdSpecifiedField;
            }
            set
            {
                this.localSheetIdSpecifiedField = value;
            }
        }

        [XmlAttribute(), DefaultValue(false)]
        public bool hidden
        {
            get
            {
                return this.hiddenField;
            }
            set
            {
                this.hiddenField = value;
            }
        }

        [XmlAttribute(), DefaultValue(false)]
        public bool function
        {
            get
            {
                return this.functionField;
            }
            set
            {
                this.functionField = value;
            }
        }

        [XmlAttribute(), DefaultValue(false)]
        public bool vbProcedure
        {
            get
            {
                return this.vbProcedureField;
            }
            set
            {
                this.vbProcedureField = value;
            }
        }

        [XmlAttribute(), DefaultValue(false)]
        public bool xlm
        {
            get
            {
                return this.xlmField;
            }
            set
            {
                this.xlmField = value;
            }
        }

        /// <summary>
        /// Optional uint written only while functionGroupIdSpecified is true.
        /// </summary>
        [XmlAttribute()]
        public uint functionGroupId
        {
            get
            {
                return this.functionGroupIdField;
            }
            set
            {
                this.functionGroupIdField = value;
            }
        }

        /// <summary>
        /// Presence flag for functionGroupId.
        /// </summary>
        [XmlIgnore()]
        public bool functionGroupIdSpecified
        {
            get
            {
                return this.functionGroupIdSpecifiedField;
            }
            set
            {
                this.functionGroupIdSpecifiedField = value;
            }
        }

        [XmlAttribute()]
        public string shortcutKey
        {
            get
            {
                return this.shortcutKeyField;
            }
            set
            {
                this.shortcutKeyField = value;
            }
        }

        [XmlAttribute(), DefaultValue(false)]
        public bool publishToServer
        {
            get
            {
                return this.publishToServerField;
            }
            set
            {
                this.publishToServerField = value;
            }
        }

        [XmlAttribute(), DefaultValue(false)]
        public bool workbookParameter
        {
            get
            {
                return this.workbookParameterField;
            }
            set
            {
                this.workbookParameterField = value;
            }
        }

        /// <summary>
        /// XmlText maps this to the element's text content rather than an attribute, so a
        /// definedName with text between its tags reads that text into Value, and null writes no
        /// text.
        /// </summary>
        [XmlText()]
        public string Value
        {
            get
            {
                return this.valueField;
            }
            set
            {
                this.valueField = value;
            }
        }
    }

    /// <summary>
    /// Holds only a relationships-namespace id attribute, written qualified like CT_PivotCache.id.
    /// </summary>
    [Serializable()]
    [CLSCompliant(false)]
    [XmlType(Namespace = "http://schemas.openxmlformats.org/spreadsheetml/2006/main")]
    [DebuggerStepThrough()]
    [DesignerCategory("code")]
    public class CT_ExternalReference
    {
        
        private string idField;


        [XmlAttribute(Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "http://schemas.openxmlformats.org/officeDocument/2006/relationships")]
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
    }

    /// <summary>
    /// One functionGroup element with a single optional name attribute.
    /// </summary>
    [Serializable()]
    [CLSCompliant(false)]
    [XmlType(Namespace = "http://schemas.openxmlformats.org/spreadsheetml/2006/main")]
    [DebuggerStepThrough()]
    [DesignerCategory("code")]
    public class CT_FunctionGroup
    {
        
        private string nameField;


        [XmlAttribute()]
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
    }

    /// <summary>
    /// Container for functionGroup elements plus a builtInGroupCount attribute whose default the
    /// constructor seeds.
    /// </summary>
    [Serializable()]
    [CLSCompliant(false)]
    [XmlType(Namespace = "http://schemas.openxmlformats.org/spreadsheetml/2006/main")]
    [DebuggerStepThrough()]
    [DesignerCategory("code")]
public class CT_FunctionGroups
    {
        
        private CT_FunctionGroup[] functionGroupField;
        
        private uint builtInGroupCountField;


        /// <summary>
        /// Seeds builtInGroupCount with 16, the same number the DefaultValue names.
        /// </summary>
        public CT_FunctionGroups()
        {
            this.builtInGroupCountField = 16;
        }

        /// <summary>
        /// XmlElement gives repeated functionGroup children directly inside functionGroups, with no
        /// wrapper; null writes none.
        /// </summary>
        [XmlElement("functionGroup")]
        public CT_FunctionGroup[] functionGroup
        {
            get
            {
                return this.functionGroupField;
            }
            set
            {
                this.functionGroupField = value;
            }
        }

        /// <summary>
        /// uint attribute with an int-typed DefaultValue of "16"; values other than 16 are written.
        /// </summary>
        [DefaultValue(typeof(int), "16"), XmlAttribute()]
        public uint builtInGroupCount
        {
            get
            {
                return this.builtInGroupCountField;
            }
            set
            {
                this.builtInGroupCountField = value;
            }
        }
    }
}
