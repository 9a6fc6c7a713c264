using System;
using System.Windows.Forms;
using GUILibraryInterfaces.DialogBox;
using ParametersManager.Valorizations.Attributes;

namespace ElneNo
{
    /// <summary>
    /// Radio Button Dialog Box: to manage the changement between Standard and Expert Mode
    /// </summary>
    public partial class ElneNo : PSDialogBoxStandard
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public ElneNo()
        {
            InitializeComponent();
        }

        /// <summary>
        /// To show to the user the current Mode value
        /// </summary>
        /// <param name="userData"></param>
        public override void SetUserData(params object[] userData)
        {
            // userData[0] must be a bool; anything else makes this cast throw.
            Boolean isStandardMode = (bool)userData[0];
            if (isStandardMode == true)
            {
                     radioBtnStandard.Checked = true;
            }
            else
            {
                    radioBtnExpert.Checked = true;                   
            }
            base.SetUserData(userData);
        }

        /// <summary>
        /// To send to the function the value selected by the user
        /// </summary>
        protected override bool ValidateDialog()
        {
            Boolean isStandardMode = false;

            // Standard only when its button alone is checked; if neither button is checked, the
            // result is expert (false).
            if (radioBtnStandard.Checked == true && radioBtnExpert.Checked == false)
            {
                isStandardMode = true;
            }

            base.Result[0] = isStandardMode;

            return true;
        }
    }
}
