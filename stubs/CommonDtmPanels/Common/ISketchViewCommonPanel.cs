// Stand-in for the missing common panels library: ISketchViewCommonPanel, the designer-visible properties of a sketch view page.
using GUILibraryInterfaces.Common;

namespace CommonDtmPanels.Common
{
    public interface ISketchViewCommonPanel
    {
        PropertyModel PSBackColor { get; }

        PropertyModel PSVisible { get; }

        PropertyModel PSWidgetIdentifer { get; }
    }
}
