#region Using Directives

using System.Windows.Forms;

using CommonSafetyPanel.src.Settings.Common;

#endregion Using Directives

namespace CommonSafetyPanel.Settings
{
    public partial class SettingSafetyPanel2
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel panelSelection;
        private System.Windows.Forms.Panel panelContents;
        private System.Windows.Forms.Button btnCreate;
        private System.Windows.Forms.Button btnOpen;

        private enum SafetyMode
        {
            PLCMOD = 1,
            INTLOG = 2,
        }
    }
}
