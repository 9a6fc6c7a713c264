/*
 * Shows the encoder parameters passed to SetUserData as rows in a scrolling list and asks the user
 * to confirm the import. The choice goes back in slot 0 of Result: Continue stores OK through
 * ValidateDialog and then closes, while Close and Cancel store Cancel and then close. SetUserData
 * must run before the dialog is shown.
 */
using static CommonDtmShared.CommonEnums;
using HMIDeviceLibrary.src.Controls.CustomControls;
using GUILibraryInterfaces.DialogBox;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CommonSafetyControls;

namespace CommonSafetyPanel.Dialogs
{
    public partial class ImportMotorEncoderConfig : PSDialogBoxGeneric
    {
        private IContainer components = null;

        public ImportMotorEncoderConfig()
        {
            this.InitializeComponent();
        }

        public override void SetUserData(params object[] userData)
        {
            base.SetUserData(userData);

            // Clearing first lets a repeated call replace the rows instead of appending to them,
            // and also removes the designer's placeholder label.
            flowLayoutPanel1.Controls.Clear();

            if (userData != null)
            {
                // userData[1] must hold parallel lists at indexes 1 to 4 (values, codes, names,
                // error texts). The code and name lists must be at least as long as the values
                // list, or the indexing below throws.
                if (userData[1] is List<List<string>> parameters)
                {
                    List<string> paramValues = parameters[1];
                    List<string> paramCode = parameters[2];
                    List<string> paramName = parameters[3];
                    List<string> erroParam = parameters[4];                 

                    lblHeader.Text = Properties.Resources.ImportMotorEncoderConfigHeader;
                    lblTitleText.Text = Properties.Resources.ImportMotorEncoderConfigTitle;
                    // Resets the footer so an error from an earlier call does not linger.
                    this.ErrorMessageIcon.Image = null;
                    this.lblErrorMessage.Text = string.Empty;

                    for (int i = 0; i < paramValues.Count; i++)
                    {
                        ImportConfigUserControl importUserControl = new ImportConfigUserControl();
                        importUserControl.Code = paramCode[i];
                        importUserControl.Parameter = paramName[i];
                        importUserControl.ErrorIcon = false;

                        // Only an SC06 row with at least one error text is flagged. The footer
                        // shows the first error text.
                        if (paramCode[i] == "SC06" && erroParam != null && erroParam.Count > 0)
                        {
                            importUserControl.ErrorIcon = true;
                            this.lblErrorMessage.Text = erroParam[0];
                            this.ErrorMessageIcon.Image = Properties.Resources.ErrorInfo;
                        }

                        // SC04 rows are built but never added, so they stay out of the list.
                        if (paramCode[i] != "SC04")
                        {
                            importUserControl.Value = paramValues[i];
                            // Each row takes the panel's width at this moment; later resizes are
                            // not applied.
                            importUserControl.Width = flowLayoutPanel1.Width - 5;
                            flowLayoutPanel1.Controls.Add(importUserControl);
                        }
                    }
                }
            }
        }

        #region  [ Events ]

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Stores OK before closing, so the caller reads OK on Continue.
            this.ValidateDialog();
            this.CloseDialogBox();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            ClosePopup();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            ClosePopup();
        }

        #endregion [ Events ]

        #region [ Methods ]

        private void ClosePopup()
        {
            ((object[])this.Result)[0] = ModalResult.Cancel;
            this.CloseDialogBox();
        }

        protected override bool ValidateDialog()
        {
            ((object[])this.Result)[0] = ModalResult.OK;
            return base.ValidateDialog();
        }


        #endregion [ Methods ]

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
