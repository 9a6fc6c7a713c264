// Stand-in for the missing GUI library: PSGridGrouping, the grouping grid of the screens (a GridGroupingControl linked to the parameter model).
using System.ComponentModel;
using GUILibraryInterfaces.Common;
using Syncfusion.Windows.Forms.Grid.Grouping;

namespace GUILibrary.Controls.Syncfusion
{
    /// <summary>
    /// The grouping grid used by the screens: a GridGroupingControl with the designer-set link of
    /// its text to the parameter model (PSText).
    /// </summary>
    public class PSGridGrouping : GridGroupingControl
    {
        private readonly PropertyModel psText = new PropertyModel(0);

        public PSGridGrouping()
        {
        }

        /// <summary>Type of the object whose properties the grid shows (designer setting; null: none).</summary>
        [DefaultValue(null)]
        public System.Type PropertyObjectType { get; set; }

        /// <summary>Version of the control (designer setting).</summary>
        [DefaultValue("1.0.0.0")]
        public string VersionInfo { get; set; } = "1.0.0.0";

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public PropertyModel PSText
        {
            get { return psText; }
        }
    }
}
