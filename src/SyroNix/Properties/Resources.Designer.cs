// Strongly typed access to the resources of SyroNix (Resources.resx beside this file), in the form of the other namespaces'
// Properties/Resources.Designer.cs files. Written from its callers.
namespace SyroNix.Properties {
    using System;
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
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
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("SyroNix.Properties.Resources", typeof(Resources).Assembly);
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
        ///   Looks up a localized string (its key is its text).
        /// </summary>
        internal static string ACITVE_ELECTRIC_OUTPUT_POWER {
            get {
                return ResourceManager.GetString("ACITVE_ELECTRIC_OUTPUT_POWER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string (its key is its text).
        /// </summary>
        internal static string CURRENT_ALARM {
            get {
                return ResourceManager.GetString("CURRENT_ALARM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string (its key is its text).
        /// </summary>
        internal static string CURRENT_FAULT {
            get {
                return ResourceManager.GetString("CURRENT_FAULT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string (its key is its text).
        /// </summary>
        internal static string DRIVE_RUNNING_TIME {
            get {
                return ResourceManager.GetString("DRIVE_RUNNING_TIME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string (its key is its text).
        /// </summary>
        internal static string DRIVE_STATE {
            get {
                return ResourceManager.GetString("DRIVE_STATE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string (its key is its text).
        /// </summary>
        internal static string LAST_ERROR {
            get {
                return ResourceManager.GetString("LAST_ERROR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string (its key is its text).
        /// </summary>
        internal static string LAST_WARNING {
            get {
                return ResourceManager.GetString("LAST_WARNING", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string (its key is its text).
        /// </summary>
        internal static string MOTOR_RUNNING_TIME {
            get {
                return ResourceManager.GetString("MOTOR_RUNNING_TIME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No (alarm).
        /// </summary>
        internal static string NO_ALARMS_DISPLAY_VALUE {
            get {
                return ResourceManager.GetString("NO_ALARMS_DISPLAY_VALUE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No (fault).
        /// </summary>
        internal static string NO_FAULTS_DISPLAY_VALUE {
            get {
                return ResourceManager.GetString("NO_FAULTS_DISPLAY_VALUE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to NOF.
        /// </summary>
        internal static string NO_FAULT_VALUE {
            get {
                return ResourceManager.GetString("NO_FAULT_VALUE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string (its key is its text).
        /// </summary>
        internal static string NO_OF_MOTOR_STARTS {
            get {
                return ResourceManager.GetString("NO_OF_MOTOR_STARTS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Parameter Details.
        /// </summary>
        internal static string PARAMETER_DETAILS {
            get {
                return ResourceManager.GetString("PARAMETER_DETAILS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string (its key is its text).
        /// </summary>
        internal static string WARNING_GROUP1 {
            get {
                return ResourceManager.GetString("WARNING_GROUP1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string (its key is its text).
        /// </summary>
        internal static string WARNING_GROUP2 {
            get {
                return ResourceManager.GetString("WARNING_GROUP2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string (its key is its text).
        /// </summary>
        internal static string WARNING_GROUP3 {
            get {
                return ResourceManager.GetString("WARNING_GROUP3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string (its key is its text).
        /// </summary>
        internal static string WARNING_GROUP4 {
            get {
                return ResourceManager.GetString("WARNING_GROUP4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string (its key is its text).
        /// </summary>
        internal static string WARNING_GROUP5 {
            get {
                return ResourceManager.GetString("WARNING_GROUP5", resourceCulture);
            }
        }
    }
}
