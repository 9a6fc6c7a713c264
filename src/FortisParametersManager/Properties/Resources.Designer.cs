namespace FortisParametersManager.Properties {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("FortisParametersManager.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Acc/Dec.
        /// </summary>
        internal static string ACC_LongLabel {
            get {
                return ResourceManager.GetString("ACC_LongLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ACC/DEC.
        /// </summary>
        internal static string ACC_ShortLabel {
            get {
                return ResourceManager.GetString("ACC_ShortLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Active Conf.
        /// </summary>
        internal static string ACTIVE_CONF_TITLE {
            get {
                return ResourceManager.GetString("ACTIVE_CONF_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Activation of next configuration.
        /// </summary>
        internal static string ActiveConfiguration {
            get {
                return ResourceManager.GetString("ActiveConfiguration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please wait. Fortis is updating a parameter configuration {0}..
        /// </summary>
        internal static string ConfChangeInProgress {
            get {
                return ResourceManager.GetString("ConfChangeInProgress", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Initializing Parameters.
        /// </summary>
        internal static string INITIALIZING_PARAMETERS {
            get {
                return ResourceManager.GetString("INITIALIZING_PARAMETERS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Assembly is invalid..
        /// </summary>
        internal static string Invalid_Assembly {
            get {
                return ResourceManager.GetString("Invalid_Assembly", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Motor reference mapping configuration not present..
        /// </summary>
        internal static string MotorReferenceMappingConfigMissing {
            get {
                return ResourceManager.GetString("MotorReferenceMappingConfigMissing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Motor reference mapping schema not present..
        /// </summary>
        internal static string MotorReferenceMappingSchemaMissing {
            get {
                return ResourceManager.GetString("MotorReferenceMappingSchemaMissing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Personalize {0}.
        /// </summary>
        internal static string PARAMETER_PERSONALIZATION_STATUS_MESSAGE {
            get {
                return ResourceManager.GetString("PARAMETER_PERSONALIZATION_STATUS_MESSAGE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Parameters Personalization.
        /// </summary>
        internal static string PARAMETER_PERSONALIZATION_TITLE {
            get {
                return ResourceManager.GetString("PARAMETER_PERSONALIZATION_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TCC.
        /// </summary>
        internal static string TCC_ShortLabel {
            get {
                return ResourceManager.GetString("TCC_ShortLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Updating Gatting OFF.
        /// </summary>
        internal static string UPDATE_GATTINGOFF {
            get {
                return ResourceManager.GetString("UPDATE_GATTINGOFF", resourceCulture);
            }
        }
    }
}
