/*
 * Cancellable event data that carries the name of a new wizard page.
 */
using System.ComponentModel;

namespace HMIDeviceLibrary.Wizard
{
    public class WizardPageEventArgs : CancelEventArgs
    {
        public string NewPage { get; set; }
    }
}
