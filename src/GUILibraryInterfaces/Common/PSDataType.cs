/*
 * Holds one free-text data type name for a control, shown in the property grid under the
 * PSProperties category; it starts as an empty string.
 */
using System.ComponentModel;

namespace GUILibraryInterfaces.Common
{
    [Browsable(true)]
    [DefaultValue(0)]
    [Category(Constants.PS_PROPERTIES_CATEGORY_NAME)]
    [Description("Specify the data type")]

    public class PSDataType
    {
        private string dataType = "";

        [Description("Specify the data type of the control")]
        public string DataType
        {
            get { return dataType; }
            set { dataType = value; }
        }
    }
}
