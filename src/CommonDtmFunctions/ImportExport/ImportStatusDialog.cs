/*
 * Shows the progress text of an import and closes itself with a result of 1 once the shared
 * ImportStatusData reports completion. SetUserData takes the status object from the second
 * user-data slot and subscribes to its change event. Every refresh runs ShowStatus on the UI
 * thread through BeginInvoke: after each change, once the handle is created, and once from
 * SetUserData. ShowStatus copies Status into the label and closes the dialog when the import is
 * complete.
 */
using System;
using System.Windows.Forms;
using CommonDtmShared;
using GUILibraryInterfaces.DialogBox;

namespace CommonDtmFunctions.ImportExport
{
    /// <summary>
    /// The status of an import to the device (id ImportStatusDialog; user data: the id, the ImportStatusData the import
    /// fills). Shows its Status and closes once ImportCompleted is set.
    /// </summary>
    public class ImportStatusDialog : PSDialogBoxGeneric
    {
        private readonly Label labelStatus = new Label();
        private ImportStatusData data;

        public ImportStatusDialog()
        {
            labelStatus.Name = "labelStatus";
            labelStatus.Dock = DockStyle.Fill;
            labelStatus.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            Controls.Add(labelStatus);
            Size = new System.Drawing.Size(400, 120);
        }

        public override void SetUserData(params object[] userData)
        {
            base.SetUserData(userData);
            // Slot 0 holds the dialog id. If slot 1 is missing or is not an ImportStatusData, data
            // stays null and ShowStatus returns at once.
            data = userData != null && userData.Length > 1 ? userData[1] as ImportStatusData : null;
            if (data != null)
            {
                data.ImportStatusDataChanged += (sender, e) =>
                {
                    // BeginInvoke needs a window handle and throws without one. Changes raised
                    // before the handle exists are picked up by the call in OnHandleCreated.
                    if (IsHandleCreated)
                    {
                        BeginInvoke((MethodInvoker)ShowStatus);
                    }
                };
            }
            if (IsHandleCreated)
            {
                BeginInvoke((MethodInvoker)ShowStatus);
            }
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            BeginInvoke((MethodInvoker)ShowStatus);
        }

        private void ShowStatus()
        {
            if (data == null || IsDisposed)
            {
                return;
            }
            labelStatus.Text = data.Status;
            // Several queued ShowStatus calls can all see ImportCompleted; the IsValidated test
            // lets only one of them set the result and close.
            if (data.ImportCompleted && !IsValidated)
            {
                Result[0] = 1;
                ValidateAndClose();
            }
        }
    }
}
