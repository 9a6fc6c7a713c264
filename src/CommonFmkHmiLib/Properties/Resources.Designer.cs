// Strongly typed access to the resources of CommonFmkHmiLib (Resources.resx beside this file), in the form of the other libraries'
// Properties/Resources.Designer.cs files. Written from its callers.
namespace CommonFmkHmiLib.Properties {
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
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("CommonFmkHmiLib.Properties.Resources", typeof(Resources).Assembly);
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
        internal static string ADDRESS_MATCH_ALREADY_EXIST {
            get {
                return ResourceManager.GetString("ADDRESS_MATCH_ALREADY_EXIST", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string (its key is its text).
        /// </summary>
        internal static string ADDRESS_MATCH_NOT_FOUND {
            get {
                return ResourceManager.GetString("ADDRESS_MATCH_NOT_FOUND", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Arrow_Down {
            get {
                object obj = ResourceManager.GetObject("Arrow_Down", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Arrow_Remove {
            get {
                object obj = ResourceManager.GetObject("Arrow_Remove", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Arrow_Up {
            get {
                object obj = ResourceManager.GetObject("Arrow_Up", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Arrow_add {
            get {
                object obj = ResourceManager.GetObject("Arrow_add", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Code.
        /// </summary>
        internal static string COLUMN_CODE {
            get {
                return ResourceManager.GetString("COLUMN_CODE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Selected.
        /// </summary>
        internal static string COLUMN_SELECTED {
            get {
                return ResourceManager.GetString("COLUMN_SELECTED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string (its key is its text).
        /// </summary>
        internal static string CONFIRMATION_DIALOG_TITLE {
            get {
                return ResourceManager.GetString("CONFIRMATION_DIALOG_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string (its key is its text).
        /// </summary>
        internal static string DELETE_CONFIRMATION_MSG {
            get {
                return ResourceManager.GetString("DELETE_CONFIRMATION_MSG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string (its key is its text).
        /// </summary>
        internal static string INVALID_ADDRESS {
            get {
                return ResourceManager.GetString("INVALID_ADDRESS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string (its key is its text).
        /// </summary>
        internal static string MAX_LIMIT_REACHED {
            get {
                return ResourceManager.GetString("MAX_LIMIT_REACHED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to All.
        /// </summary>
        internal static string SEARCH_COMBOBOXITEM_ALL {
            get {
                return ResourceManager.GetString("SEARCH_COMBOBOXITEM_ALL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to mbAddress.
        /// </summary>
        internal static string SEARCH_MBADDRESS {
            get {
                return ResourceManager.GetString("SEARCH_MBADDRESS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string (its key is its text).
        /// </summary>
        internal static string SEARCH_NOT_FOUND {
            get {
                return ResourceManager.GetString("SEARCH_NOT_FOUND", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap find_next {
            get {
                object obj = ResourceManager.GetObject("find_next", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
