using System.Windows.Forms;

namespace DeviceView.TabsPanel
{
    /// <summary>
    /// A tab page of the device view's tab control that can be shown but not selected: the tab
    /// control paints it with the disabled colours and keeps the selection on another tab.
    /// </summary>
    public class TabPageEx : TabPage
    {
        public TabPageEx()
        {
            this.Selectable = true;
        }

        public TabPageEx(string text)
            : base(text)
        {
            this.Selectable = true;
        }

        /// <summary>
        /// False when the user may not select the tab.
        /// </summary>
        public bool Selectable { get; set; }
    }
}
