/*
 * Lets the user pick download and upload rights from the DlrValue and UlrValue enums and writes
 * them into a ProtectionOptions object. The constructor fills two drop-down lists with every
 * member of each enum and lays each list beside its caption in a two-column table. SetUserData
 * selects the entries matching the options' current Dlr and Ulr. ValidateDialog writes the chosen
 * members, as Int16 numbers, into the options found in Result[1].
 */
using System;
using System.Windows.Forms;
using CommonDtmShared.Protection;
using GUILibraryInterfaces.DialogBox;

namespace CommonDtmFunctions.Protection
{
    /// <summary>
    /// The transfer rights editor (ids TransferRightWhenPasswordDefinedDialogBox, TransferRightWhenPasswordNotDefinedDialogBox):
    /// user data the ProtectionOptions read; OK gives them back with the chosen download (DLR) and upload (ULR) rights.
    /// </summary>
    public class TransferRightsDialogBox : PSDialogBoxStandard
    {
        private readonly ComboBox comboBoxDlr = new ComboBox();
        private readonly ComboBox comboBoxUlr = new ComboBox();
        private readonly TableLayoutPanel table = new TableLayoutPanel { Dock = DockStyle.Top, AutoSize = true, ColumnCount = 2, Padding = new Padding(8) };

        public TransferRightsDialogBox()
        {
            Title = Properties.Resource.TITLE_TRANSFER_RIGHT;
            Fill(comboBoxDlr, "comboBoxDlr", "Download rights", Enum.GetValues(typeof(ProtectionOptions.DlrValue)));
            Fill(comboBoxUlr, "comboBoxUlr", "Upload rights", Enum.GetValues(typeof(ProtectionOptions.UlrValue)));
            Controls.Add(table);
            Size = new System.Drawing.Size(360, 140);
        }

        private void Fill(ComboBox box, string name, string caption, Array values)
        {
            box.Name = name;
            box.Width = 180;
            // DropDownList forbids typed text, so only enum members can be chosen.
            box.DropDownStyle = ComboBoxStyle.DropDownList;
            foreach (object value in values)
            {
                box.Items.Add(value);
            }
            table.Controls.Add(new Label { Text = caption, AutoSize = true, Anchor = AnchorStyles.Left });
            table.Controls.Add(box);
        }

        public override void SetUserData(params object[] userData)
        {
            base.SetUserData(userData);
            ProtectionOptions options = (ProtectionOptions)userData[0];
            // Dlr is cast to the enum so that IndexOf can match the boxed enum items. A number
            // that is no member of the enum gives -1, which leaves the box with nothing selected.
            comboBoxDlr.SelectedIndex = comboBoxDlr.Items.IndexOf((ProtectionOptions.DlrValue)options.Dlr);
            comboBoxUlr.SelectedIndex = comboBoxUlr.Items.IndexOf((ProtectionOptions.UlrValue)options.Ulr);
        }

        protected override bool ValidateDialog()
        {
            // When a box has no selection, the right it stands for is left as it was in the
            // options.
            ProtectionOptions options = (ProtectionOptions)Result[1];
            if (comboBoxDlr.SelectedItem != null)
            {
                // Convert.ToInt16 on an enum item yields its underlying number; a member whose
                // value is 2 is stored as 2.
                options.Dlr = Convert.ToInt16(comboBoxDlr.SelectedItem);
            }
            if (comboBoxUlr.SelectedItem != null)
            {
                options.Ulr = Convert.ToInt16(comboBoxUlr.SelectedItem);
            }
            return true;
        }
    }
}
