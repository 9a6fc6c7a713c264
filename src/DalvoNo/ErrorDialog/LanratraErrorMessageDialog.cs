namespace DalvoNo.ErrorDialog
{
    using System.Resources;

    using CommonDtmPanels.Common;
    using CommonDtmPanels.Dialogs;
    using CommonDtmShared.Common;

    public partial class LanratraErrorMessageDialog : ErrorMessageDialog
    {

        /// <summary>
        /// Initializes a new instance of the LanratraErrorMessageDialog class.
        /// </summary>
        public LanratraErrorMessageDialog()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Pass values to show them in Error Message Dialog
        /// </summary>
        /// <param name="userData">User Error Message</param>
        public override void SetUserData(params object[] userData)
        {
            // A null or empty argument list leaves the dialog unchanged. The first argument must
            // not be null, because ToString is called on it.
            if (userData != null && userData.Length > 0)
            {
                // The first argument is the error code, used as the resource key. An unknown code
                // gives null from GetString.
                string resourceResult = DalvoNo.Properties.ErrorCodeResource.ResourceManager.GetString(userData[0].ToString());
                this.UpdatedDisplayData(userData, resourceResult);
            }
        }
        
    }
}
