/*
 * Carries Rapid Spanning Tree Protocol (RSTP) settings between components. RSTPData is a
 * serializable record for one setting: its device value, edit flag, mode and UI binding. RstpInfo
 * gathers the string keys that name the RSTP operations and settings.
 */
using System;

namespace CommonDtmShared.Ethernet
{
    /// <summary>
    /// Class to hold the RSTP information
    /// </summary>
    [Serializable]
    public class RSTPData
    {
        #region Fields

        public string currentValue;

        public bool isDirectMode;

        public bool modifiedValue;

        public string uiControl;

        public object uiValue;

        #endregion

    }

    public class RstpInfo
    {
        /// <summary>
        /// These operation names are separate from the setting keys below.
        /// </summary>
        public const string GetRstpInfo = "GetRstpInfo";
        public const string EnableRstp = "EnableRstp";


        /// <summary>
        /// The key text is "RSTPState", not the constant's own name.
        /// </summary>
        public const string RstpStatus = "RSTPState";
        public const string BridgePriority = "BridgePriority";
        public const string HelloTime = "HelloTime";
        public const string MaxAgeTime = "MaxAgeTime";
        public const string Port1Priority = "Port1Priority";
        public const string Port1PathCost = "Port1PathCost";
        public const string Port1Select = "Port1Select";

        public const string Port2Priority = "Port2Priority";
        public const string Port2PathCost = "Port2PathCost";
        public const string Port2Select = "Port2Select";
    }
}
