using System.ComponentModel;
using System.Windows.Forms;

namespace ScopePanel.CommonControls
{
    /// <summary>
    /// Drop-down list of the scope widgets: a list-only combo box that does not change its
    /// selection on mouse wheel while closed (so scrolling a widget does not edit a setting).
    /// </summary>
    [ToolboxItem(false)]
    public class ComboBoxEx : ComboBox
    {
        public ComboBoxEx()
        {
            this.DropDownStyle = ComboBoxStyle.DropDownList;
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            HandledMouseEventArgs handled = e as HandledMouseEventArgs;
            if (!this.DroppedDown && handled != null)
            {
                handled.Handled = true;
                return;
            }

            base.OnMouseWheel(e);
        }
    }
}
