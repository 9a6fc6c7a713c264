using System.ComponentModel;
using System.Windows.Forms;

namespace GUILibraryInterfaces.DialogBox
{
    /// <summary>
    /// Dialog box with its own command bar at the bottom: OK validates and closes (Result[0] =
    /// OK), Cancel closes (Result[0] = Cancel), Apply validates without closing.
    /// </summary>
    public class PSDialogBoxStandard : PSDialogBoxGeneric
    {
        private readonly CommandBar commandBar;

        public PSDialogBoxStandard()
        {
            commandBar = new CommandBar();
            commandBar.Name = "commandBar";
            commandBar.Dock = DockStyle.Bottom;
            commandBar.DialogBoxStyle = DialogBoxStyle.MOk_Cancel;
            commandBar.ButtonClickedEvent += OnCommandBarButtonClicked;
            Controls.Add(commandBar);
            // A box shown as it is (no designer of its own sets a size) shows its buttons whole.
            Size = new System.Drawing.Size(360, 120);
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CommandBar CommandBar
        {
            get { return commandBar; }
        }

        public DialogBoxStyle DialogBoxStyle
        {
            get { return commandBar.DialogBoxStyle; }
            set { commandBar.DialogBoxStyle = value; }
        }

        private void OnCommandBarButtonClicked(object sender, int code)
        {
            switch ((DialogBoxResult)code)
            {
                case DialogBoxResult.OK:
                    Result[0] = DialogBoxResult.OK;
                    ValidateAndClose();
                    break;
                case DialogBoxResult.Apply:
                    ValidateDialog();
                    break;
                case DialogBoxResult.Cancel:
                    Result[0] = DialogBoxResult.Cancel;
                    CloseDialogBox();
                    break;
                case DialogBoxResult.Help:
                    if (CurrentHMIPresenter != null)
                    {
                        CurrentHMIPresenter.ShowHelp(PanelId);
                    }
                    break;
            }
        }
    }
}
