/*
 * Models a schema entry with three namespace-qualified string attributes, each kept in a private
 * backing field. The constructor gives uri an empty string, and the matching DefaultValue on uri
 * makes XmlSerializer leave the attribute out while it still holds that value.
 */
namespace FarPoint.Excel.EntityClassLibrary.DrawingVML {
    using System.Xml.Serialization;
    
    
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CLSCompliantAttribute(false)]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="CT_Schema", Namespace="http://schemas.openxmlformats.org/schemaLibrary/2006/main")]
    public partial class CT_Schema {
        
        private string uriField;
        
        private string manifestLocationField;
        
        private string schemaLocationField;
        
        public CT_Schema() {
            // Matches the DefaultValue on uri, so a fresh object serializes with no uri attribute,
            // and reading a document without uri keeps this value.
            this.uriField = "";
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
        [System.ComponentModel.DefaultValueAttribute("")]
        public string uri {
            get {
                return this.uriField;
            }
            set {
                this.uriField = value;
            }
        }
        
        /// <summary>
        /// manifestLocation and schemaLocation start as null and are omitted from the output while
        /// null.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute(Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
        public string manifestLocation {
            get {
                return this.manifestLocationField;
            }
            set {
                this.manifestLocationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
        public string schemaLocation {
            get {
                return this.schemaLocationField;
            }
            set {
                this.schemaLocationField = value;
            }
        }
    }
}
