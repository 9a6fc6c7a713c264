using System;
using System.Linq;

namespace HMIDeviceLibrary.Commissioning
{
    /// <summary>
    /// This interface defines all the methods that has to be implemented by the Commissioning Wizard Headers.
    /// </summary>
    public interface IWizardHeaders
    {
        /// <summary>
        /// This property gets or sets the Base panel of the panel header.
        /// </summary>
        CRContainerPanel BasePanel { get; set; }

        /// <summary>
        /// This property gets or sets the PanelId of the panel.
        /// </summary>
        string PanelId { get; set; }

        /// <summary>
        /// This property gets or sets the PanelHeaderName of the panel.
        /// </summary>
        string PanelHeaderName { get; set; }

        /// <summary>
        /// Boolean flag to check if the panel is main commissioning panel.
        /// </summary>
        bool IsMainHeader { get; set; }

        /// <summary>
        /// Boolean flag to check if the panel is Sub commissioning panel.
        /// </summary>
        bool IsSubHeader { get; set; }

        /// <summary>
        /// Boolean flag to check if the panel is commissioning panel.
        /// </summary>
        bool IsPanelHeader { get; set; }

        /// <summary>
        /// Boolean flag to check if the panel is configured.
        /// </summary>
        bool IsConfigured { get; set; }

        /// <summary>
        /// This property gets or set the main Header Id of the page
        /// </summary>
        string MainHeaderId { get; set; }

        /// <summary>
        /// This property gets or set the main Header Name of the page
        /// </summary>
        string MainHeaderName { get; set; }

        /// <summary>
        /// This property gets or set the sub Header Id of the page
        /// </summary>
        string SubHeaderId { get; set; }

        /// <summary>
        /// This property gets or set the sub Header Name of the page
        /// </summary>
        string SubHeaderName { get; set; }

        /// <summary>
        /// This Method will be called when the navigation is required from one to another.
        /// </summary>
        void OnLeavePage(CAModelEventArgs e);

        /// <summary>
        /// This method will be called when controller is accessed.
        /// </summary>
        void OnDataModelChange(object model);

        /// <summary>
        /// This method is called to set the context of the panel.
        /// </summary>
        void OnSetContext(string context);

        /// <summary>
        /// This method will be called when the panel is set to active state.
        /// </summary>
        void OnSetActive(System.ComponentModel.CancelEventArgs e);

        /// <summary>
        /// This property is used to enable/ disable the commissioning wizard.
        /// </summary>
        bool IsPanelEnabled { get; set; }

        /// <summary>
        /// This method returns the sub menu context based on the panel id.
        /// </summary>
        IWizardHeaders GetSubMenuContent(string subMenuPanelId);

        /// <summary>
        /// This method returns the sub menu context.
        /// </summary>
        IWizardHeaders GetSubMenuContent();

        /// <summary>
        /// This property gets or sets the image path used while the commissioning wizard is in active state.
        /// </summary>
        string ActiveImagePath { get; set; }

        /// <summary>
        /// This property gets or sets the image path used while the commissioning wizard is in configured state.
        /// </summary>
        string ConfiguredImagePath { get; set; }

        /// <summary>
        /// This property gets or sets the image path used while the commissioning wizard is in non-configured state.
        /// </summary>
        string NonConfiguredImagePath { get; set; }

        /// <summary>
        /// OnNext and OnBack receive PanelPageEventArgs, not the WizardPageEventArgs that
        /// IWizardPage uses for its Next and Back handlers. Code that implements both contracts
        /// therefore needs separate methods for these steps. Every implementer must be updated if
        /// these signatures change.
        /// </summary>
        void OnNext(PanelPageEventArgs e);
        void OnBack(PanelPageEventArgs e);
        /// <summary>
        /// OnFinish and OnOk receive CancelEventArgs. An implementation can set Cancel to true to
        /// ask the caller to stop the action, for example when a setting on the panel fails
        /// validation.
        /// </summary>
        void OnFinish(System.ComponentModel.CancelEventArgs e);
        void OnOk(System.ComponentModel.CancelEventArgs e);
        /// <summary>
        /// OnReset and OnAdditionaButtonClicked take no arguments and return nothing. Unlike Finish
        /// and Ok, they cannot veto the action or report a result back through the call.
        /// </summary>
        void OnReset();
        void OnAdditionaButtonClicked();

    }

    /// <summary>
    /// An enumeration that defines the available Commissioning Wizard Panel Buttons.
    /// </summary>
    [Flags]
    public enum PanelButtons
    {
        /// <summary>
        /// No Panel buttons.
        /// </summary>
        None = 0x0,
        /// <summary>
        /// Back Panel buttons.
        /// </summary>
        Back = 0x1,
        /// <summary>
        /// Next Panel buttons.
        /// </summary>
        Next = 0x2,
        /// <summary>
        /// Reset Panel buttons.
        /// </summary>
        Reset = 0x4,
        /// <summary>
        /// Extra button.
        /// </summary>
        ExtraButton = 0x8
    }
}
