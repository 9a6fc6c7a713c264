/*
 * Collects the shared names, tags, separators and the view type used across the interface library,
 * such as the property-grid category names and the keys and delimiters for service and HHID
 * strings.
 */
using System;
using GUILibraryInterfaces.BaseClassContainer;

namespace GUILibraryInterfaces.Common
{
    public class Constants
    {
        public const string PS_PROPERTIES_CATEGORY_NAME = "PSProperties";
        public const string PS_SETTINGS_CATEGORY_NAME = "PSSettings";
        public const string PS_ACTIONS_CATEGORY_NAME = "PSActions";
        public const string PS_MISCELEANEOUS_CATEGORY_NAME = "PSMisceleaneous";
        /// <summary>
        /// Splits a service id from its arguments, as in the "service1#arg1#arg2" form shown in the
        /// ActionProperty descriptions.
        /// </summary>
        public const Char SEPARATOR_ACTION_ID = '#';
        public const int ACTION_PARAMETERS_NUMBER = 1;
        public const string SYNCHRONOUS_SERVICE_TAG = "SYNC";
        public const string SINGLE_ASYNCHRONOUS_SERVICE_TAG = "ASYNC";
        public const string LOOP_ASYNCHRONOUS_SERVICE_TAG = "ASYNCLOOP";
        public const string _HHID = "HHID";
        public const char _HHID_DELIMITER = ';';
        public const string _COMMANDPANEL_CHECKED = "CommandPanelChecked";
        public const string _COMMANDPANEL_HIDDEN = "CommandPanelHidden";
        public const string ACTION_AREA_VISIBILITY_STATUS = "ActionAreaVisibilityStatus";
        public const string CLOSE_HMI = "CloseApplication";
        public const string HIDE_SHOW_DEVICESTATUS = "HideShowDeviceStatusPanel";
        
        /// <summary>
        /// Static readonly rather than const, because a Type value cannot be a compile-time
        /// constant.
        /// </summary>
        public readonly static Type _TYPE_OF_VIEW = typeof(PanelContainer);

    }
}
