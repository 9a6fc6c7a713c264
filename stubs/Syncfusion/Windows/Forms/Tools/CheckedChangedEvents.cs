// Stand-in for the missing third-party WinForms library: CheckedChangedEventArgs/Handler (raised by CheckBoxAdv).
using System;
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms.Tools
{
    public class CheckedChangedEventArgs : EventArgs
    {
        public CheckedChangedEventArgs(CheckState checkState)
        {
            CheckState = checkState;
        }

        public CheckState CheckState { get; private set; }

        public bool Checked
        {
            get { return CheckState != CheckState.Unchecked; }
        }
    }

    public delegate void CheckedChangedEventHandler(object sender, CheckedChangedEventArgs e);
}
