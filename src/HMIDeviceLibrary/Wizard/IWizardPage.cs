using System;
using System.Drawing;
using System.ComponentModel;

namespace HMIDeviceLibrary.Wizard
{
    /// <summary>
    /// Delegate for page enable state change event.
    /// </summary>
    public delegate void PageEnableStateChangeDelegate(string pageIdToAddOrRemove, bool isPageEnabled);

    /// <summary>
    /// This interface defines all the methods and the related events that has to be implemented by the wizard pages.
    /// </summary>
    public interface IWizardPage
    {
        /// <summary>
        /// Gets or sets the base wizard control.
        /// </summary>
        Wizard BaseWizard { get; set; }

        /// <summary>
        /// Gets or sets the panel id of the container panel.
        /// </summary>
        string PagePanelId { get; set; }

        /// <summary>
        /// Gets or sets the flag to indicate whether the page has advance pages or not.
        /// </summary>
        bool HasAdvancePage { get; set; }

        /// <summary>
        /// Gets or sets the attribute Id of the advance pages
        /// </summary>
        string Id { get; set; }

        /// <summary>
        /// Gets or sets the flag to indicate whether the page has multiple advance pages or not.
        /// </summary>
        bool HasMultipleAdvancePage { get; set; }
        
        /// <summary>
        /// Gets or sets the flag to indicate whether the page is anadvance page or not
        /// </summary>
        bool IsAdvancePage { get; set; }

        /// <summary>
        /// Returns the advance page with the given advance page id.
        /// </summary>
        /// <param name="advancePageId"></param>
        /// <returns></returns>
        IWizardPage GetChildPage(string advancePageId);

        /// <summary>
        /// Returns the advance page. 
        /// If multiple advance page is there, the function returns the active advance page.
        /// </summary>
        /// <returns></returns>
        IWizardPage GetChildPage();

        /// <summary>
        /// Adds an advance page to this page.
        /// </summary>
        /// <param name="childPage"></param>
        /// <param name="wizardContext"></param>
        void AddPage(IWizardPage childPage, string wizardContext);

        /// <summary>
        /// Sets the context of the page.
        /// </summary>
        /// <param name="context"></param>
        void OnSetContext(string context);

        /// <summary>
        /// This function is called when the page is about to be active and shown in the Wizard. 
        /// </summary>
        /// <param name="e"></param>
        void OnSetActive(System.ComponentModel.CancelEventArgs e);

        /// <summary>
        /// This function is called when the Next button of the Wizard is clicked and this page setting up 
        /// the next page of the Wizard.
        /// Useful to check whether some validation is required or not in the transition point.
        /// </summary>
        /// <param name="e"></param>
        void OnWizardNext(WizardPageEventArgs e);

        /// <summary>
        /// This function is called when the Back button of the Wizard is clicked and this page setting up 
        /// the next page of the Wizard.
        /// Useful to check whether some validation is required or not in the transition point.
        /// </summary>
        /// <param name="e"></param>
        void OnWizardBack(WizardPageEventArgs e);

        /// <summary>
        /// This function is called when the finish button of the Wizard is clicked.
        /// Useful to check whether some validation is required or not in the transition point.
        /// </summary>
        /// <param name="e"></param>
        void OnWizardFinish(System.ComponentModel.CancelEventArgs e);

        /// <summary>
        /// This function is called when the Ok button of the Wizard is clicked.
        /// Useful to check whether some validation is required or not in the transition point.
        /// </summary>
        /// <param name="e"></param>
        void OnWizardOk(System.ComponentModel.CancelEventArgs e);

        /// <summary>
        /// This function is called when the cancel button of the Wizard is clicked.
        /// Useful to check whether some validation is required or not in the transition point.
        /// </summary>
        /// <param name="e"></param>
        void OnWizardCancel(System.ComponentModel.CancelEventArgs e);

        /// <summary>
        /// This function is called when the Close button of the Wizard is clicked.
        /// Useful to check whether some validation is required or not in the transition point.
        /// </summary>
        /// <param name="e"></param>
        void OnQueryCancel(System.ComponentModel.CancelEventArgs e);

        /// <summary>
        /// Gets or sets the Page Title of the Page.
        /// </summary>
        string PageTitle { get; set; }

        /// <summary>
        /// Gets or sets the flag, IsPageEnabled, to indicate whether the page is enabled or not.
        /// </summary>
        bool IsPageEnabled { get; set; }

        /// <summary>
        /// Title is separate from PageTitle, so an implementation has to supply both. Nothing in
        /// this interface keeps their values in step. The Appearance category only tells designer
        /// tools, such as the Windows Forms property grid, where to group the property. It does not
        /// change how the value is stored or checked.
        /// </summary>
        [Category("Appearance")]
        string Title { get; set; }

        /// <summary>
        /// The type is Image, so any subclass such as a Bitmap can be returned. The interface sets
        /// no rule on null values or on who disposes the image, so callers should not assume
        /// either.
        /// </summary>
        [Category("Appearance")]
        System.Drawing.Image Image { get; set; }

        /// <summary>
        /// Description is a plain string with no length or null rule stated here. Like Title and
        /// Image, it is grouped under Appearance only for designer display.
        /// </summary>
        [Category("Appearance")]
        string Description { get; set; }

        /// <summary>
        /// Occurs when the page is enabled or disabled
        /// </summary>
        event PageEnableStateChangeDelegate PageEnableStateChangedEvent;
    }

    /// <summary>
    /// An enumeration that defines the available Wizard Buttons.
    /// </summary>
    [Flags]
    public enum WizardButtons
    {
        /// <summary>
        /// No Wizard Buttons.
        /// </summary>
        None = 0x0,
        /// <summary>
        /// Back Wizard Buttons.
        /// </summary>
        Back = 0x1,
        /// <summary>
        /// Next Wizard Buttons.
        /// </summary>
        Next = 0x2,
        /// <summary>
        /// Finish Wizard Buttons.
        /// </summary>
        Finish = 0x4,
        /// <summary>
        /// Advanced Wizard Buttons.
        /// </summary>
        Advanced = 0x8,
        /// <summary>
        /// Ok Wizard Buttons.
        /// </summary>
        Ok = 0x20,
        /// <summary>
        /// Cancel Wizard Buttons.
        /// </summary>
        Cancel = 0x40
    }

    /// <summary>
    /// An enumeration that defines the linear gradient mode.
    /// </summary>
    public enum LinearGradientMode : int
    {
        /// <summary>
        /// Linear Gradient moves in horizontal direction.
        /// </summary>
        Horizontal = 0,
        /// <summary>
        /// Linear Gradient moves in vertical direction.
        /// </summary>
        Vertical = 1,
        /// <summary>
        /// Linear Gradient moves in forward diagonal direction.
        /// </summary>
        ForwardDiagonal = 2,
        /// <summary>
        /// Linear Gradient moves in backward diagonal direction.
        /// </summary>
        BackwardDiagonal = 3,
        /// <summary>
        /// No Linear Gradient moment.
        /// </summary>
        None = 4
    }
}
