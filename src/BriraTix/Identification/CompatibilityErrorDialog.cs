/*
 * Shows a borderless message dialog with a header, an information text and an OK/Cancel button
 * pair, and reports the user's choice through the first slot of the dialog's Result array.
 * SetUserData fills the labels from the caller's arguments and can reduce the buttons to a single
 * OK. The two click handlers close the dialog and store YES or NO.
 */
using System;
using System.Windows.Forms;
using GUILibraryInterfaces.DialogBox; 

using CommonDtmShared.PanelBuilder;

namespace BriraTix.Identification
{
    public partial class CompatibilityErrorDialog : PSDialogBoxGeneric
    {


        #region Constructor

        public CompatibilityErrorDialog()
        {
            InitializeComponent();
        }
        #endregion
        #region EventHandler

        private void curvedBtnYES_Click(object sender, EventArgs e)
        {
            CloseDialogBox();
            ((Object[])Result)[0] = DialogBoxResult.YES;
        }

        #endregion

        /// <summary>
        /// With two or three items only the labels change and both buttons stay. A fourth item is
        /// parsed case-insensitively as a ButtonType name, so "ok" selects OK, and a name matching
        /// no member makes Enum.Parse throw.
        /// </summary>
        public override void SetUserData(params Object[] userData)
        {
            base.SetUserData(userData);
            ShowTitleBar = false;
            if (userData != null)
            {
                // data[0] = header text
                // data[1] = information message
                // data[3] = type of button used
                ButtonType buttonType = ButtonType.OK;

                // The identification's caller passes three items (header, message, image).
                if (userData.Length > 1)
                {
                    lblHeader.Text = userData[0].ToString();
                    lblInformation.Text = userData[1].ToString();
                }

                if (userData.Length > 3)
                {
                    lblHeader.Text = userData[0].ToString();
                    lblInformation.Text = userData[1].ToString();
                    buttonType = (ButtonType)Enum.Parse(typeof(ButtonType), userData[3].ToString(), true);
                    // if only one button OK we have to change text of button
                    if (buttonType == ButtonType.OK)
                    {
                        // With Cancel hidden, reversing the flow direction keeps the single OK
                        // button at the right edge.
                        btnOk.Text = "OK";
                        flowLayoutPanel1.FlowDirection = FlowDirection.RightToLeft;
                        btnCancel.Visible = false;
                    }
                }
            }
        }

        private void curvedBtnCancel_Click(object sender, EventArgs e)
        {
            CloseDialogBox();
            ((Object[])Result)[0] = DialogBoxResult.NO;
        }
    }
}
