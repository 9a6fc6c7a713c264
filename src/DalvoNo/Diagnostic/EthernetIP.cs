using System.Windows.Forms;
using DalvoNo.Properties;
using GUILibraryInterfaces.Common;
using GUILibraryInterfaces.UIPresenter;
using KernelInterfaces.Techno;
using System.ComponentModel;
using DiagnosticPanel.Panels;
using UIMessagesLibrary.UISpecificMessages;
using HMIDeviceLibrary.SketchView;
using DiagnosticCommon;
using GUILibraryInterfaces.BaseClassContainer;

namespace DalvoNo.Diagnostic
{
    /// <summary>
    /// EthernetIP - EthernetIP panel.
    /// </summary>
    public class EthernetIP : SketchViewBase
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components;

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="EthernetIP"/> class.
        /// </summary>
        public EthernetIP()
        {
            // No resources or background image are applied here, and scaling is inherited from the
            // parent.
            InitializeComponent();
        }

        #endregion
        #region Public Methods

        /// <summary>
        /// Create the HMI presenter.
        /// </summary>
        /// <param name="id">The presenter id which need to be created.</param>
        /// <returns>Returns the HMI Presenter instance.</returns>
        public override HMIPresenter CreateHMIPresenter(string id)
        {
            // EthernetIPPresenter adds nothing to its base presenter.
            EthernetIPPresenter panelPresenter = new EthernetIPPresenter(id, this);
            // Stored so that GetHMIPresenter can return it. A later call replaces the stored
            // presenter.
            SketchViewPresenter = panelPresenter;
            return panelPresenter;
        }

        /// <summary>
        /// Gets HMI panels presenter.
        /// </summary>
        /// <param name="id">HMI panel id.</param>
        /// <returns>HMI presenter</returns>
        public override HMIPresenter GetHMIPresenter(string id)
        {
            // The id is ignored. This returns null until CreateHMIPresenter has run.
            return this.SketchViewPresenter;
        }
        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // EthernetIP
            // 
            this.AutoScaleMode = AutoScaleMode.Inherit;
            this.Name = "EthernetIP";
            this.PSBackColor.AttributeName = "";
            this.PSBackColor.AttributeType = "";
            this.PSBackColor.Operation = default(GUILibraryInterfaces.Common.PropertyModel.OperationValue);
            this.PSVisible.AttributeName = "";
            this.PSVisible.AttributeType = "";
            this.PSVisible.Operation = default(GUILibraryInterfaces.Common.PropertyModel.OperationValue);
            this.PSWidgetIdentifer.AttributeName = "";
            this.PSWidgetIdentifer.AttributeType = "";
            this.PSWidgetIdentifer.Operation = default(GUILibraryInterfaces.Common.PropertyModel.OperationValue);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
