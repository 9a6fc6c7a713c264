using System;

namespace CommonDtmShared.UnitCustomization
{
    /// <summary>
    /// Contains the Unit cusutomization data.
    /// </summary>
    [Serializable]
    public class UnitCustomizationData
    {
       
        /// <summary>
        /// contains ui control data
        /// </summary>
        public string UiControl;

        /// <summary>
        /// contains the ui value
        /// </summary>
        public object UiValue;

        /// <summary>
        /// contains the selected value
        /// </summary>
        public string SelectedValue;

        /// <summary>
        ///contians the default value
        /// </summary>
        public string DefaultValue;

        /// <summary>
        /// contains the ReadOnly flag
        /// </summary>
        public bool ReadOnly;
    }
}
