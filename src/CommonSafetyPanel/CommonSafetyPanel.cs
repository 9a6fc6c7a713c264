/*
 * A Windows Forms panel lets an operator send the safety configuration down and shows whether that
 * worked, with a presenter that carries requests out and online-state events back in. The panel
 * builds its presenter lazily in CreateHMIPresenter and keeps it in a field. BuildLayout and the
 * click handler both use that field, so CreateHMIPresenter must run before layout is built. A
 * click sends the "Download_SafetyConfiguration" action synchronously and shows a success or
 * failure message box. Incoming "SetOnline" events enable or disable the transfer button.
 */
using System;
using System.Windows.Forms;
using GUILibraryInterfaces.BaseClassContainer;
using HMIDeviceLibrary.SketchView;
using System.ComponentModel;
using GUILibraryInterfaces.UIPresenter;
using System.Drawing;
using UIMessagesLibrary.UISpecificMessages;
using KernelInterfaces.Techno;
using CommonSafetyPanel.Properties;

namespace CommonSafetyPanel
{
    public class TransferSafetyConfigPanel : SketchViewBase
    {
        /// <summary>
        /// Makes the presenter-dependent setup in InitializePanel happen only once, however often
        /// the host calls BuildLayout.
        /// </summary>
        private bool _layoutBuilt;
        
        private TransferSafetyConfigPanelHmiPresenter hmiPnlPresenter = null;
        private IContainer components;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Button TransferButton;
        private System.Windows.Forms.Label label1;
        public TransferSafetyConfigPanel()
        {
            InitializeComponent();
        }


        //------------------------------------------------------------------------------------------
        //                            USER ACTION
        //------------------------------------------------------------------------------------------
        #region user action

        private void TransferButton_Click(object sender, EventArgs e)
        {
            object transferResult = hmiPnlPresenter.SendPerformActionRequest("Download_SafetyConfiguration", null);
            // Only a boxed bool true counts as success; a null, non-bool or false result all show
            // the failure message.
            if (transferResult != null && transferResult is bool && (bool)transferResult)
            {
                System.Windows.Forms.MessageBox.Show(Resources.Transfer_Success_Approved, Resources.Transfer_Title);
            }
            else
            {
                System.Windows.Forms.MessageBox.Show(Resources.Transfer_Failure, Resources.Transfer_Title);
            }
        }

        #endregion

        //------------------------------------------------------------------------------------------
        //                            CUSTOM METHODS
        //------------------------------------------------------------------------------------------
        #region custom methods

        public override void BuildLayout(string context)
        {
            base.BuildLayout(context);
            // Later calls skip this block, so they do not reset the button's enabled state set by
            // online events.
            if (!_layoutBuilt)
            {
                base.BuildLayout(context);
                InitializePanel();   
                _layoutBuilt = true;
            }
        }

        private void InitializePanel()
        {
            // Sets the button's initial state from the presenter; later changes arrive through
            // SetOnlineState.
            TransferButton.Enabled = hmiPnlPresenter.IsOnline();
        }

        public override HMIPresenter CreateHMIPresenter(string id)
        {
            // Later calls return the same presenter and ignore the new id.
            if (this.hmiPnlPresenter == null)
            {
                this.hmiPnlPresenter = new TransferSafetyConfigPanelHmiPresenter(id, this);
            }

            return this.hmiPnlPresenter;
        }
        public override HMIPresenter GetHMIPresenter(string id)
        {
            // Returns the stored presenter whatever id is passed; it is null until
            // CreateHMIPresenter has run.
            return this.hmiPnlPresenter;
        }

        /// <summary>
        /// Called by the presenter when a "SetOnline" event arrives, so the button follows the
        /// connection state.
        /// </summary>
        public void SetOnlineState(bool newValue)
        {
            TransferButton.Enabled = newValue;
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the two buttons and the label, applies localized resources and colors, and wires
        /// the transfer click handler while layout is suspended.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(TransferSafetyConfigPanel));
            button2 = new System.Windows.Forms.Button();
            TransferButton = new System.Windows.Forms.Button();
            label1 = new System.Windows.Forms.Label();
            SuspendLayout();
            // 
            // button2
            // 
            button2.BackColor = System.Drawing.Color.FromArgb(247, 247, 247);
            componentResourceManager.ApplyResources(button2, "button2");
            button2.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(159, 160, 164);
            button2.Name = "button2";
            button2.UseVisualStyleBackColor = false;
            // 
            // TransferButton
            // 
            TransferButton.BackColor = System.Drawing.Color.FromArgb(0, 149, 48);
            componentResourceManager.ApplyResources(TransferButton, "TransferButton");
            TransferButton.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(159, 160, 164);
            TransferButton.ForeColor = System.Drawing.Color.White;
            TransferButton.Name = "TransferButton";
            TransferButton.UseVisualStyleBackColor = false;
            TransferButton.Click += new System.EventHandler(TransferButton_Click);
            // 
            // label1
            // 
            componentResourceManager.ApplyResources(label1, "label1");
            label1.BackColor = System.Drawing.Color.FromArgb(247, 247, 247);
            label1.ForeColor = System.Drawing.Color.FromArgb(0, 149, 48);
            label1.Name = "label1";
            // 
            // TransferSafetyConfigPanel
            // 
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            Controls.Add(TransferButton);
            Controls.Add(label1);
            Controls.Add(button2);
            Name = "TransferSafetyConfigPanel";
            //
            // PSBackColor
            //
            this.PSBackColor.AttributeName = "";
            this.PSBackColor.AttributeType = "";
            this.PSBackColor.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.Replaced;
            //
            // PSVisible
            //
            this.PSVisible.AttributeName = "";
            this.PSVisible.AttributeType = "";
            this.PSVisible.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.Replaced;
            //
            // PSWidgetIdentifer
            //
            this.PSWidgetIdentifer.AttributeName = "";
            this.PSWidgetIdentifer.AttributeType = "";
            this.PSWidgetIdentifer.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.Replaced;
            ResumeLayout(false);
            PerformLayout();
        }
    }
    /// <summary>
    /// Bridges the panel and the messaging layer: it sends action requests and turns incoming event
    /// messages into panel calls.
    /// </summary>
    public class TransferSafetyConfigPanelHmiPresenter : SketchViewBasePresenter
    {
        private TransferSafetyConfigPanel _transferPanel;

        public TransferSafetyConfigPanelHmiPresenter(string panelId, PanelContainer panelContainer)
            : base(panelId, panelContainer)
        {
            // The as-cast yields null when the container is not a TransferSafetyConfigPanel.
            _transferPanel = panelContainer as TransferSafetyConfigPanel;
        }

        public object SendPerformActionRequest(string actionId, object arguments)
        {
            // Create the request to perform the action
            PerformActionRqst requestPerfom = new PerformActionRqst(panelId, actionId);
            requestPerfom.ActionId = actionId;
            requestPerfom.Arguments = arguments;

            // Send the request
            UiResponseMessage[] replies = base.SendRequestsSync(new UiRequestMessage[] { requestPerfom });
            // Accepts exactly one reply of type PerformActionRspExt; no reply, several replies or
            // another type return null, which the panel reports as failure.
            if ((replies != null) && (replies.Length == 1))
            {
                PerformActionRspExt replyAskPerform;
                if ((replyAskPerform = replies[0] as PerformActionRspExt) != null)
                {
                    return replyAskPerform.Result;
                }
            }

            return null;
        }

        public override void SetMessagesFromExternal(UiEventMessage[] eventMessages)
        {
            for (int i = 0; i < eventMessages.Length; i++)
            {
                EventInfo eventInf;
                // Messages that are not EventInfo are skipped.
                if ((eventInf = eventMessages[i] as EventInfo) != null)
                {
                    string infoId = eventInf.InfoId;
                    object value = eventInf.Value;

                    this.SetEventInfoIdValue(infoId, value);
                }
            }
        }

        private void SetEventInfoIdValue(string infoId, object newValue)
        {
            // Only "SetOnline" is handled and other ids are ignored; its value is unboxed to bool,
            // so a non-bool value throws InvalidCastException.
            switch (infoId)
            {    
                case "SetOnline":
                    this._transferPanel.SetOnlineState((bool)newValue);
                    break;              
            }
        }

        
    }
}
