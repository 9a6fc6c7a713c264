// Stand-in for the missing drive-family controls library: CustomFlowLayoutPanel, the double-buffered flow layout panel of ScopePanel (DBFlowLayout).
namespace DalvoNoControls.CustomControls
{
    public class CustomFlowLayoutPanel : ScopePanel.CommonControls.DBFlowLayout
    {
    }
}
