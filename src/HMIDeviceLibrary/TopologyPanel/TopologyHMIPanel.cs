using System;
using System.Drawing;
using System.Windows.Forms;
using GUILibrary.Controls.Syncfusion;
using GUILibraryInterfaces.DialogBox;
using GUILibraryInterfaces.UIPresenter;

namespace HMIDeviceLibrary.TopologyPanel
{
    /// <summary>
    /// Base of the topology edition dialogs: the dialog body is the subclass' layout; a bottom
    /// action strip (panelTopologyActions) holds the Help, Cancel and OK buttons. OK runs
    /// ClickingButtonOK (the subclass applies its selection), then validates and closes with
    /// Result[0] = OK; Cancel closes with Result[0] = Cancel. OK is enabled only while the edited
    /// topology can be applied (SetOKButtonState / TopologyDataChanged).
    /// </summary>
    public partial class TopologyHMIPanel : PSDialogBoxGeneric, ITopologyPanel
    {
        protected Panel panelTopologyActions;
        protected PSButton psButtonHelp;
        protected PSButton psButtonCancel;
        protected PSButton psButtonOK;

        /// <summary>The screen presenter (created by the subclass' CreateHMIPresenter).</summary>
        protected HMIPresenter topologyHMIPresenter;

        public TopologyHMIPanel()
        {
            panelTopologyActions = new Panel();
            panelTopologyActions.Name = "panelTopologyActions";
            panelTopologyActions.Dock = DockStyle.Bottom;
            panelTopologyActions.Height = 36;

            psButtonOK = CreateButton("psButtonOK", "OK");
            psButtonCancel = CreateButton("psButtonCancel", "Cancel");
            psButtonHelp = CreateButton("psButtonHelp", "Help");
            psButtonOK.Anchor = AnchorStyles.Right | AnchorStyles.Bottom;
            psButtonCancel.Anchor = AnchorStyles.Right | AnchorStyles.Bottom;
            psButtonHelp.Anchor = AnchorStyles.Left | AnchorStyles.Bottom;
            panelTopologyActions.Controls.Add(psButtonHelp);
            panelTopologyActions.Controls.Add(psButtonCancel);
            panelTopologyActions.Controls.Add(psButtonOK);
            panelTopologyActions.Resize += PanelTopologyActions_Resize;

            psButtonOK.Click += PsButtonOK_Click;
            psButtonCancel.Click += PsButtonCancel_Click;
            Controls.Add(panelTopologyActions);
            LayoutButtons();
        }

        /// <summary>Raised when the edited topology changes; the argument tells whether it can be applied.</summary>
        public event TopologyDataChangedDelegate TopologyDataChanged;

        /// <summary>Applies the edited topology (as the OK button does).</summary>
        public virtual void ApplyTopology(object sender)
        {
            ClickingButtonOK();
        }

        /// <summary>Enables or disables the OK button.</summary>
        public virtual void SetOKButtonState(bool state)
        {
            if (InvokeRequired)
            {
                BeginInvoke((MethodInvoker)delegate { SetOKButtonState(state); });
                return;
            }
            psButtonOK.Enabled = state;
        }

        /// <summary>The subclass applies the user's choice here (before the dialog validates and closes).</summary>
        protected virtual void ClickingButtonOK()
        {
        }

        private void PsButtonOK_Click(object sender, EventArgs e)
        {
            ClickingButtonOK();
            if (Result != null && Result.Length > 0)
            {
                Result[0] = DialogBoxResult.OK;
            }
            ValidateAndClose();
        }

        private void PsButtonCancel_Click(object sender, EventArgs e)
        {
            if (Result != null && Result.Length > 0)
            {
                Result[0] = DialogBoxResult.Cancel;
            }
            CloseDialogBox();
        }

        private void PanelTopologyActions_Resize(object sender, EventArgs e)
        {
            LayoutButtons();
        }

        private void LayoutButtons()
        {
            int margin = 6;
            int top = (panelTopologyActions.Height - psButtonOK.Height) / 2;
            psButtonOK.Location = new Point(panelTopologyActions.Width - margin - psButtonOK.Width, top);
            psButtonCancel.Location = new Point(psButtonOK.Left - margin - psButtonCancel.Width, top);
            psButtonHelp.Location = new Point(margin, top);
        }

        private static PSButton CreateButton(string name, string text)
        {
            PSButton button = new PSButton();
            button.Name = name;
            button.Text = text;
            button.Size = new Size(80, 24);
            return button;
        }
    }
}
