/*
 * Serializable descriptions of UI controls as identifier, text and tag strings, with subclasses
 * adding a combobox value list, a checkbox flag turned into yes or no text, and a sketch view type
 * with no members of its own.
 */
namespace CommonDtmShared.Common
{
    using CommonDtmShared.Properties;
    [System.Serializable]
    public class ControlInfo
    {
        public string ControlID { get; set; }

        public string ControlText { get; set; }

        public string ControlTag { get; set; }
    }

    [System.Serializable]
    public class ComboboxControlInfo : ControlInfo
    {
        public System.Collections.Generic.IList<string> ControlValueList { get; set; }
    }

    [System.Serializable]
    public class CheckBoxControlInfo : ControlInfo
    {
        /// <summary>
        /// Write-only: the flag itself is not stored, only its resource text in ControlText.
        /// </summary>
        public bool ControlChecked
        {
            set
            {
                ControlText = value ? Resource.StringYES : Resource.StringNO; ;
            }
        }
    }

    [System.Serializable]
    public class SketchViewCtrlInfo : ControlInfo
    {
    }
}
