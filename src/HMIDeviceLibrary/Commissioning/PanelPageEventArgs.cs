using System.ComponentModel;

namespace HMIDeviceLibrary.Commissioning
{
    /// <summary>
    /// Arguments of a wizard page change (Next/Back): a page may cancel the change or name the
    /// panel to go to.
    /// </summary>
    public class PanelPageEventArgs : CancelEventArgs
    {
        public PanelPageEventArgs()
        {
        }

        public PanelPageEventArgs(string newPanelLabel)
        {
            NewPanelLabel = newPanelLabel;
        }

        /// <summary>Id of the panel the wizard goes to.</summary>
        public string NewPanelLabel { get; set; }
    }
}
