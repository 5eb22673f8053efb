/*
 * Supplies the localized log message texts used by the Excel import and export code, each read by
 * key from the assembly's embedded resource set named "FarPoint.Com.Excel.Resources". One
 * ResourceManager is created on first use and kept in a static field, and every string property
 * asks it for its key together with the shared Culture value. Because both fields are static,
 * setting Culture changes the language of every later lookup in the process. Leaving Culture null
 * makes each lookup fall back to the current UI culture. Nothing is cached per string, so each
 * property read performs a fresh GetString call.
 */
namespace FarPoint.Com.Excel
{
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Globalization;
    using System.Resources;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Every useful member is static and callers read them as Resources.Name; the empty internal
    /// constructor holds no state.
    /// </summary>
    [CompilerGenerated, GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0"),
     DebuggerNonUserCode]
    internal class Resources
    {
        /// <summary>
        /// Stays null until the ResourceManager property is first read, then holds the manager for
        /// the rest of the process.
        /// </summary>
        private static ResourceManager resourceMan;

        /// <summary>
        /// Passed as the culture argument of every GetString call; null means the manager uses the
        /// thread's current UI culture.
        /// </summary>
        private static CultureInfo resourceCulture;

        internal Resources()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)] internal static ResourceManager ResourceManager
        {
            get
            {
                // The manager is built only while the field is still null, so the first reader
                // pays the cost of creating it and later reads reuse the same instance.
                if (object.ReferenceEquals(resourceMan, null))
                {
                    // The base name must match the embedded resource name in this assembly
                    // exactly; if the namespace or resource file is renamed without updating it,
                    // GetString throws MissingManifestResourceException on the first lookup.
                    var temp = new ResourceManager("FarPoint.Com.Excel.Resources", typeof (Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        /// <summary>
        /// Assigning a culture does not rebuild the manager; it only changes the culture argument
        /// used by later property reads, including reads already in progress elsewhere.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        /// <summary>
        /// Each property below follows one pattern: the key string is identical to the property
        /// name, and a key missing from both the chosen culture and the neutral resources yields
        /// null instead of an exception. Adding a message therefore needs both a new property and a
        /// matching resource entry.
        /// </summary>
        internal static string LOG_CELLOBJECTSNOTSUPPORTED
        {
            // The lookup runs on every read, so reading this property before and after a Culture
            // change can return text in two different languages.
            get { return ResourceManager.GetString("LOG_CELLOBJECTSNOTSUPPORTED", resourceCulture); }
        }

        internal static string LOG_CLOSE_EXPORT
        {
            get { return ResourceManager.GetString("LOG_CLOSE_EXPORT", resourceCulture); }
        }

        internal static string LOG_CLOSE_IMPSHEET
        {
            get { return ResourceManager.GetString("LOG_CLOSE_IMPSHEET", resourceCulture); }
        }

        internal static string LOG_CLOSE_IMPWB
        {
            get { return ResourceManager.GetString("LOG_CLOSE_IMPWB", resourceCulture); }
        }

        internal static string LOG_CURRENCYMULTIPLECHARS
        {
            get { return ResourceManager.GetString("LOG_CURRENCYMULTIPLECHARS", resourceCulture); }
        }

        internal static string LOG_CURRENCYNOTFIRST
        {
            get { return ResourceManager.GetString("LOG_CURRENCYNOTFIRST", resourceCulture); }
        }

        internal static string LOG_CUSTFUNCNOTSUPPORTED
        {
            get { return ResourceManager.GetString("LOG_CUSTFUNCNOTSUPPORTED", resourceCulture); }
        }

        internal static string LOG_CUSTHEADERNOTSUPPORTED
        {
            get { return ResourceManager.GetString("LOG_CUSTHEADERNOTSUPPORTED", resourceCulture); }
        }

        internal static string LOG_DATEFORMATNOTSUPPORTED
        {
            get { return ResourceManager.GetString("LOG_DATEFORMATNOTSUPPORTED", resourceCulture); }
        }

        /// <summary>
        /// Keys are matched case-sensitively by the default ResourceManager, so the literal must
        /// keep the exact capitalization of the resource entry.
        /// </summary>
        internal static string LOG_DATEOUTOFRANGE
        {
            get { return ResourceManager.GetString("LOG_DATEOUTOFRANGE", resourceCulture); }
        }

        internal static string LOG_EXPORTBUTTON
        {
            get { return ResourceManager.GetString("LOG_EXPORTBUTTON", resourceCulture); }
        }

        internal static string LOG_EXPORTCHECKBOX
        {
            get { return ResourceManager.GetString("LOG_EXPORTCHECKBOX", resourceCulture); }
        }

        internal static string LOG_EXPORTCOMBOBOX
        {
            get { return ResourceManager.GetString("LOG_EXPORTCOMBOBOX", resourceCulture); }
        }

        internal static string LOG_EXPORTSTATICTEXT
        {
            get { return ResourceManager.GetString("LOG_EXPORTSTATICTEXT", resourceCulture); }
        }

        internal static string LOG_FEB291900
        {
            get { return ResourceManager.GetString("LOG_FEB291900", resourceCulture); }
        }

        internal static string LOG_FLOATOUTOFBOUNDS
        {
            get { return ResourceManager.GetString("LOG_FLOATOUTOFBOUNDS", resourceCulture); }
        }

        internal static string LOG_FORMAT0FORCED
        {
            get { return ResourceManager.GetString("LOG_FORMAT0FORCED", resourceCulture); }
        }

        internal static string LOG_FORMAT0IGNORED
        {
            get { return ResourceManager.GetString("LOG_FORMAT0IGNORED", resourceCulture); }
        }

        internal static string LOG_FORMATFRACTION
        {
            get { return ResourceManager.GetString("LOG_FORMATFRACTION", resourceCulture); }
        }

        internal static string LOG_FORMATNOTSUPPORTED
        {
            get { return ResourceManager.GetString("LOG_FORMATNOTSUPPORTED", resourceCulture); }
        }

        internal static string LOG_FORMATPERCENT
        {
            get { return ResourceManager.GetString("LOG_FORMATPERCENT", resourceCulture); }
        }

        internal static string LOG_FORMATSCIENTIFIC
        {
            get { return ResourceManager.GetString("LOG_FORMATSCIENTIFIC", resourceCulture); }
        }

        internal static string LOG_FORMERROR
        {
            get { return ResourceManager.GetString("LOG_FORMERROR", resourceCulture); }
        }

        internal static string LOG_FORMPTGNOTSUPPORTED
        {
            get { return ResourceManager.GetString("LOG_FORMPTGNOTSUPPORTED", resourceCulture); }
        }

        /// <summary>
        /// Short keys work the same way as the longer ones; the manager matches only the exact
        /// string, with no prefix or partial matching.
        /// </summary>
        internal static string LOG_FP
        {
            get { return ResourceManager.GetString("LOG_FP", resourceCulture); }
        }

        internal static string LOG_FUNCFORMCELLTYPE
        {
            get { return ResourceManager.GetString("LOG_FUNCFORMCELLTYPE", resourceCulture); }
        }

        internal static string LOG_FUNCNOTSUPPORTED
        {
            get { return ResourceManager.GetString("LOG_FUNCNOTSUPPORTED", resourceCulture); }
        }

        internal static string LOG_HEADERSTUFF
        {
            get { return ResourceManager.GetString("LOG_HEADERSTUFF", resourceCulture); }
        }

        internal static string LOG_IFFUNCTIONLOAD
        {
            get { return ResourceManager.GetString("LOG_IFFUNCTIONLOAD", resourceCulture); }
        }

        internal static string LOG_IGNOREDTOKEN
        {
            get { return ResourceManager.GetString("LOG_IGNOREDTOKEN", resourceCulture); }
        }

        internal static string LOG_INTEGERCELLTYPE
        {
            get { return ResourceManager.GetString("LOG_INTEGERCELLTYPE", resourceCulture); }
        }

        internal static string LOG_INVALIDTOKEN
        {
            get { return ResourceManager.GetString("LOG_INVALIDTOKEN", resourceCulture); }
        }

        internal static string LOG_LOADFILE
        {
            get { return ResourceManager.GetString("LOG_LOADFILE", resourceCulture); }
        }

        internal static string LOG_LOADSHEET
        {
            get { return ResourceManager.GetString("LOG_LOADSHEET", resourceCulture); }
        }

        internal static string LOG_MULTIPLEFORMATS
        {
            get { return ResourceManager.GetString("LOG_MULTIPLEFORMATS", resourceCulture); }
        }

        internal static string LOG_OBJCELLTYPE
        {
            get { return ResourceManager.GetString("LOG_OBJCELLTYPE", resourceCulture); }
        }

        /// <summary>
        /// Open and close message pairs such as LOG_OPEN_EXPORT and LOG_CLOSE_EXPORT are separate,
        /// unrelated keys here; nothing in this class links or orders them.
        /// </summary>
        internal static string LOG_OPEN_EXPORT
        {
            get { return ResourceManager.GetString("LOG_OPEN_EXPORT", resourceCulture); }
        }

        internal static string LOG_OPEN_IMPSHEET
        {
            get { return ResourceManager.GetString("LOG_OPEN_IMPSHEET", resourceCulture); }
        }

        internal static string LOG_OPEN_IMPWB
        {
            get { return ResourceManager.GetString("LOG_OPEN_IMPWB", resourceCulture); }
        }

        internal static string LOG_PASSWORD
        {
            get { return ResourceManager.GetString("LOG_PASSWORD", resourceCulture); }
        }

        internal static string LOG_PICTOKENNOTSUPPORTED
        {
            get { return ResourceManager.GetString("LOG_PICTOKENNOTSUPPORTED", resourceCulture); }
        }

        internal static string LOG_PMTFUNCTIONLOAD
        {
            get { return ResourceManager.GetString("LOG_PMTFUNCTIONLOAD", resourceCulture); }
        }

        internal static string LOG_PMTFUNCTIONSAVE
        {
            get { return ResourceManager.GetString("LOG_PMTFUNCTIONSAVE", resourceCulture); }
        }

        internal static string LOG_REGISTRYPROPS
        {
            get { return ResourceManager.GetString("LOG_REGISTRYPROPS", resourceCulture); }
        }

        internal static string LOG_RICHTEXTNOTSUPPORTED
        {
            get { return ResourceManager.GetString("LOG_RICHTEXTNOTSUPPORTED", resourceCulture); }
        }

        /// <summary>
        /// Properties are listed alphabetically, but their order has no effect on lookup; only the
        /// key string decides which entry is returned.
        /// </summary>
        internal static string LOG_SAVEFILE
        {
            get { return ResourceManager.GetString("LOG_SAVEFILE", resourceCulture); }
        }

        internal static string LOG_TOOMANYCOLS
        {
            get { return ResourceManager.GetString("LOG_TOOMANYCOLS", resourceCulture); }
        }

        internal static string LOG_TOOMANYROWS
        {
            get { return ResourceManager.GetString("LOG_TOOMANYROWS", resourceCulture); }
        }

        internal static string LOG_TRUNCFUNCTIONLOAD
        {
            get { return ResourceManager.GetString("LOG_TRUNCFUNCTIONLOAD", resourceCulture); }
        }

        internal static string LOG_URLFUNCTIONNOTIFY
        {
            get { return ResourceManager.GetString("LOG_URLFUNCTIONNOTIFY", resourceCulture); }
        }

        /// <summary>
        /// Last key in the set; any message text the Excel code needs must appear as a property in
        /// this class, because callers do not query the manager with their own keys.
        /// </summary>
        internal static string LOG_XROOTFUNCTIONSAVE
        {
            get { return ResourceManager.GetString("LOG_XROOTFUNCTIONSAVE", resourceCulture); }
        }
    }
}
