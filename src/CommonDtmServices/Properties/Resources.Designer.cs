// Strongly typed access to the resources of CommonDtmServices (Resources.resx beside this file), in the form of the other namespaces'
// Properties/Resources.Designer.cs files. Written from its callers.
namespace CommonDtmServices.Properties {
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
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("CommonDtmServices.Properties.Resources", typeof(Resources).Assembly);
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
        internal static string Duplicate_Value {
            get {
                return ResourceManager.GetString("Duplicate_Value", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string (its key is its text).
        /// </summary>
        internal static string Import_Msg_Title {
            get {
                return ResourceManager.GetString("Import_Msg_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string (its key is its text).
        /// </summary>
        internal static string Import_Successful {
            get {
                return ResourceManager.GetString("Import_Successful", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string (its key is its text).
        /// </summary>
        internal static string Invalid_Value {
            get {
                return ResourceManager.GetString("Invalid_Value", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] MANIFEST {
            get {
                object obj = ResourceManager.GetObject("MANIFEST", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string (its key is its text).
        /// </summary>
        internal static string Parameter_not_exist {
            get {
                return ResourceManager.GetString("Parameter_not_exist", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string (its key is its text).
        /// </summary>
        internal static string Parameter_out_of_range {
            get {
                return ResourceManager.GetString("Parameter_out_of_range", resourceCulture);
            }
        }
    }
}
