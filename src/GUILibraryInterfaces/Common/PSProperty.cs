/*
 * PSProperty is an empty common base for grid-editable settings. PSReferencedPanel derives from it
 * and shows as an expandable entry holding the id of the panel it refers to.
 */
using System.ComponentModel;
using GUILibraryInterfaces.BaseClassContainer;


namespace GUILibraryInterfaces.Common
{
    public class PSProperty
    {
       
    }

    [Category("PS_PROPERTIES")]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class PSReferencedPanel : PSProperty
    {
        private string referencedPanel = "PANEL_TO_REFERENCED";

        [Browsable(true)]
        [Description("Specify the referenced panel")]

        public string identifierPanel { get { return referencedPanel; } set { referencedPanel = value; } }

    }
}
