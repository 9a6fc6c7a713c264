using System;
using System.ComponentModel;
using System.Windows.Forms;
using GUILibraryInterfaces.UIPresenter;

namespace GUILibraryInterfaces.DialogBox
{
    /// <summary>
    /// Panel shown in a dialog window by the functions manager. SetUserData receives the caller's
    /// data; the dialog writes its answer into Result (slot 0, user data copied from slot 1 on),
    /// and CloseDialogBox hands Result to the business presenter ("DialogResult") and closes the
    /// window. The caller gets Result back.
    /// </summary>
    public class PSDialogBoxGeneric : GUILibraryInterfaces.FunctionalPanel.FunctionalPanel
    {
        private object[] result = new object[1];
        private object[] userData;
        private string title = string.Empty;

        public PSDialogBoxGeneric()
        {
        }

        /// <summary>
        /// Raised by CloseDialogBox, after the result was handed on (true when validated).
        /// </summary>
        public event EventHandler<DialogBoxClosedEventArgs> DialogBoxClosed;

        /// <summary>
        /// Raised when Title changes, so the hosting window can follow.
        /// </summary>
        public event EventHandler TitleChanged;

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public object[] Result
        {
            get { return result; }
            set { result = value; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public object[] UserData
        {
            get { return userData; }
        }

        [Localizable(true)]
        public string Title
        {
            get { return title; }
            set
            {
                title = value ?? string.Empty;
                Form form = FindForm();
                if (form != null)
                {
                    form.Text = title;
                }
                if (TitleChanged != null)
                {
                    TitleChanged(this, EventArgs.Empty);
                }
            }
        }

        private bool showTitleBar = true;

        /// <summary>
        /// Whether the hosting window shows a title bar (false: a borderless window). Applied to
        /// the window at once when the dialog is already hosted.
        /// </summary>
        [DefaultValue(true)]
        public bool ShowTitleBar
        {
            get { return showTitleBar; }
            set
            {
                showTitleBar = value;
                Form form = FindForm();
                if (form != null && form != (object)this)
                {
                    form.FormBorderStyle = value ? FormBorderStyle.FixedDialog : FormBorderStyle.None;
                }
            }
        }

        /// <summary>
        /// Set when the dialog closed through an accepted ValidateDialog.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsValidated { get; private set; }

        /// <summary>
        /// Keeps the caller's data; Result gets one more slot than the data, slot 0 being the
        /// answer.
        /// </summary>
        public virtual void SetUserData(params object[] userData)
        {
            this.userData = userData;
            if (userData == null || userData.Length == 0)
            {
                result = new object[1];
            }
            else
            {
                result = new object[userData.Length + 1];
                userData.CopyTo(result, 1);
            }
        }

        /// <summary>
        /// Checks the user's input before the dialog closes with OK; false keeps it open.
        /// </summary>
        protected virtual bool ValidateDialog()
        {
            return true;
        }

        /// <summary>
        /// Asked before the window closes; false keeps it open.
        /// </summary>
        public virtual bool BeforeClosing()
        {
            return CanBeClosed;
        }

        /// <summary>
        /// Validates, then closes the dialog. Returns false when ValidateDialog refused.
        /// </summary>
        public bool ValidateAndClose()
        {
            if (!ValidateDialog())
            {
                return false;
            }
            IsValidated = true;
            CloseDialogBox();
            return true;
        }

        /// <summary>
        /// Hands Result to the business presenter and closes the hosting window.
        /// </summary>
        protected virtual void CloseDialogBox()
        {
            if (InvokeRequired)
            {
                BeginInvoke((MethodInvoker)CloseDialogBox);
                return;
            }

            // A dialog that overrides GetHMIPresenter (MiviRia.TopologyPanel.FortisTopology) keeps its presenter there, not in CurrentHMIPresenter.
            HMIPresenter presenter = CurrentHMIPresenter ?? GetHMIPresenter(PanelId);
            if (presenter != null)
            {
                try
                {
                    presenter.SetInfo("DialogResult", result);
                }
                catch (Exception ex)
                {
                    System.Diagnostics.Trace.WriteLine("PSDialogBoxGeneric.CloseDialogBox: " + ex.Message);
                }
            }

            if (DialogBoxClosed != null)
            {
                DialogBoxClosed(this, new DialogBoxClosedEventArgs(result, IsValidated));
            }

            Form form = FindForm();
            if (form != null && form.Modal)
            {
                form.DialogResult = IsValidated ? DialogResult.OK : DialogResult.Cancel;
            }
            else if (form != null)
            {
                form.Close();
            }
        }
    }

    public class DialogBoxClosedEventArgs : EventArgs
    {
        public DialogBoxClosedEventArgs(object[] result, bool validated)
        {
            Result = result;
            Validated = validated;
        }

        public object[] Result { get; private set; }

        public bool Validated { get; private set; }
    }
}
