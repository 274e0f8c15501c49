/*
 * Exposes localized strings from the embedded FxStrings_runtime resources as static properties,
 * each of which asks one lazily built ResourceManager for the entry whose key equals the property
 * name. The optional Culture override is shared by every property; while it stays null, lookups
 * use the calling thread's current UI culture. No string value is cached, so every property read
 * performs a fresh lookup that falls back through parent cultures to the neutral resources.
 */
namespace Infragistics.Web.UI.Resources
{
    /// <summary>
    /// The runtime Infragistics Asp.Net Ajax string resources directory.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    internal class FxStrings_runtime
    {
        /// <summary>
        /// Created on the first ResourceManager read and then kept for the life of the application
        /// domain. The null check and the assignment are not locked, so simultaneous first reads
        /// can each build a manager; both read the same resources, and the last assignment is the
        /// one kept.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        /// <summary>
        /// Null until Culture is set; a null culture passed to GetString makes the manager use the
        /// CurrentUICulture of the thread doing the lookup. Because the field is static, setting it
        /// changes lookups for every caller and thread.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;
        /// <summary>
        /// Initializes a new instance of the FxStrings_runtime class.
        /// </summary>
        internal FxStrings_runtime()
        {
        }
        /// <summary>
        /// Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if ((resourceMan == null))
                {
                    // The base name must match the manifest name of the embedded resources in this
                    // class's assembly. If no resource set can be found for the culture or any of
                    // its fallbacks, GetString throws MissingManifestResourceException rather than
                    // returning null.
                    resourceMan = new global::System.Resources.ResourceManager("Infragistics.Web.UI.Resources.FxStrings_runtime", typeof(FxStrings_runtime).Assembly);
                }
                return resourceMan;
            }
        }
        /// <summary>
        /// Overrides the current thread's CurrentUICulture property for all
        ///  resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        /// <summary>
        /// Each getter passes its own property name as the key. If the key is renamed in the
        /// resources without the property, or the reverse, the getter returns null instead of
        /// failing at build time.
        /// </summary>
        internal static string DA_EX_DataReaderDeletingNotSupport
        {
            get
            {
                return ResourceManager.GetString("DA_EX_DataReaderDeletingNotSupport", resourceCulture);
            }
        }

        internal static string DA_EX_DataReaderInsertingNotSupport
        {
            get
            {
                return ResourceManager.GetString("DA_EX_DataReaderInsertingNotSupport", resourceCulture);
            }
        }

        internal static string DA_EX_DataReaderUpdatingNotSupport
        {
            get
            {
                return ResourceManager.GetString("DA_EX_DataReaderUpdatingNotSupport", resourceCulture);
            }
        }

        internal static string DA_EX_DataReaderUpdatingRecordNotSupport
        {
            get
            {
                return ResourceManager.GetString("DA_EX_DataReaderUpdatingRecordNotSupport", resourceCulture);
            }
        }

        internal static string DA_EX_DataSourceDeletesNotSupported
        {
            get
            {
                return ResourceManager.GetString("DA_EX_DataSourceDeletesNotSupported", resourceCulture);
            }
        }

        internal static string DA_EX_DataSourceEmpty
        {
            get
            {
                return ResourceManager.GetString("DA_EX_DataSourceEmpty", resourceCulture);
            }
        }

        internal static string DA_EX_DataSourceInsertNotSupported
        {
            get
            {
                return ResourceManager.GetString("DA_EX_DataSourceInsertNotSupported", resourceCulture);
            }
        }

        internal static string DA_EX_DataSourceUpdatesNotSupported
        {
            get
            {
                return ResourceManager.GetString("DA_EX_DataSourceUpdatesNotSupported", resourceCulture);
            }
        }

        internal static string DA_EX_ItemNotCreated
        {
            get
            {
                return ResourceManager.GetString("DA_EX_ItemNotCreated", resourceCulture);
            }
        }

        internal static string DA_EX_ItemNotFound
        {
            get
            {
                return ResourceManager.GetString("DA_EX_ItemNotFound", resourceCulture);
            }
        }

        internal static string DA_EX_ItemTypeNotSpecified
        {
            get
            {
                return ResourceManager.GetString("DA_EX_ItemTypeNotSpecified", resourceCulture);
            }
        }

        internal static string DB_EX_ConvertTypeNull
        {
            get
            {
                return ResourceManager.GetString("DB_EX_ConvertTypeNull", resourceCulture);
            }
        }

        internal static string FX_DR_FilterIncorrect
        {
            get
            {
                return ResourceManager.GetString("FX_DR_FilterIncorrect", resourceCulture);
            }
        }

        internal static string FX_LE_NoJQuery
        {
            get
            {
                return ResourceManager.GetString("FX_LE_NoJQuery", resourceCulture);
            }
        }

        internal static string FX_LE_NoJQueryIG
        {
            get
            {
                return ResourceManager.GetString("FX_LE_NoJQueryIG", resourceCulture);
            }
        }

        internal static string FX_LE_NoJQueryUI
        {
            get
            {
                return ResourceManager.GetString("FX_LE_NoJQueryUI", resourceCulture);
            }
        }
    }
}
