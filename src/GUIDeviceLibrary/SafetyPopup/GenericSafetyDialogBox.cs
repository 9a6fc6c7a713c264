/*
 * Hosts a SafetyPopupControl docked to fill the dialog and turns its buttons into a dialog result:
 * the OK button closes with Result[0] = 1 through ValidateAndClose, and the Cancel button closes
 * with Result[0] = 0 through CloseDialogBox.
 */
using System;
using System.Windows.Forms;
using GUILibraryInterfaces.DialogBox;
using static DD.FM.Architecture.SafetyParams;

namespace GUIDeviceLibrary.SafetyPopup
{
    /// <summary>
    /// Safety message dialog: a SafetyPopupControl filling the dialog. OK (or Yes) closes it with
    /// Result[0] = 1, Cancel (or No) with Result[0] = 0.
    /// </summary>
    public class GenericSafetyDialogBox : PSDialogBoxGeneric
    {
        protected SafetyPopupControl safetyPopupControl = new SafetyPopupControl();

        public GenericSafetyDialogBox(eSafetyType safetyType, string title, ePopupButtonType popupButtonType)
        {
            safetyPopupControl.Name = "safetyPopupControl";
            safetyPopupControl.Dock = DockStyle.Fill;
            safetyPopupControl.InitializeSafetyPopup(safetyType, title, popupButtonType);
            safetyPopupControl.OkButton.Click += (sender, e) => Close(1);
            safetyPopupControl.CancelButton.Click += (sender, e) => Close(0);
            Controls.Add(safetyPopupControl);
            Size = new System.Drawing.Size(460, 300);
        }

        /// <summary>
        /// Each statement setter passes null for the other two, which SetStatements keeps, so the
        /// three statements may be set in any order.
        /// </summary>
        public string StatementOfHazard
        {
            set { safetyPopupControl.SetStatements(value, null, null); }
        }

        public string StatementOfAvoidance
        {
            set { safetyPopupControl.SetStatements(null, value, null); }
        }

        public string StatementOfConsequence
        {
            set { safetyPopupControl.SetStatements(null, null, value); }
        }

        private void Close(int answer)
        {
            // A missing or empty Result is replaced by a one-element array so the answer always
            // has a slot.
            if (Result == null || Result.Length == 0)
            {
                Result = new object[1];
            }
            Result[0] = answer;
            // Only the answer 1 goes through validation before closing.
            if (answer == 1)
            {
                ValidateAndClose();
            }
            else
            {
                CloseDialogBox();
            }
        }
    }
}
