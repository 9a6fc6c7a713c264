/*
 * A settings panel that shows safety-module input and output parameters in collapsible groups.
 * BuildLayout fills six assignment rows with fixed resource text and locks them before base layout
 * runs. SetControlValue moves to the UI thread, lets the base apply the value, and reports page
 * status to the presenter once the row holds that value. Group resizes adjust each group's bottom
 * margin.
 */
using CommonDtmPanels.Common;
using CommonDtmShared.Common;
using CommonDtmShared.SafetyModule;
using CommonSafetyPanel.Common;
using CommonSafetyPanel.Properties;
using System;
using System.Collections;
using System.Diagnostics;
using System.Windows.Forms;
using CommonDtmControls.CustomControls;

namespace CommonSafetyPanel.Settings
{
    public partial class Input_Output_Integrated : CommonBaseSafetyPanel
    {
        #region Data Member

        /// <summary>
        /// Set by BuildLayout and sent as the first item of every PageStatus payload, so it is null
        /// until BuildLayout has run.
        /// </summary>
        string panelContext;

        #endregion

        #region Constructor

        public Input_Output_Integrated()
        {
            InitializeComponent();
           
        }
        #endregion

        #region Public Methods

		/// <summary>
		/// Exposed method to initialize the panel.
		/// </summary>
		/// <param name="context">The context of panel.</param>
		public override void BuildLayout(string context)
        {
            // These six rows have no linked parameter name in the designer, so their text comes
            // from resources and their value controls are disabled to keep them read-only.
            SketchviewUserControl1.Value = Resources.IslSC27TextBoxValue;
            SketchviewUserControl2.Value = Resources.IslSC22TextBoxValue;
            sketchviewUserControl3.Value = Resources.IslSC09TextBoxValue;
            sketchviewUserControl4.Value = Resources.IslSC11TextBoxValue;
            sketchviewUserControl5.Value = Resources.IslSC24TextBoxValue;
            sketchviewUserControl6.Value = Resources.IslSC23TextBoxValue;

            SketchviewUserControl1.ValueControlEnabled = false;
            SketchviewUserControl2.ValueControlEnabled = false;
            sketchviewUserControl3.ValueControlEnabled = false;
            sketchviewUserControl4.ValueControlEnabled = false;
            sketchviewUserControl5.ValueControlEnabled = false;
            sketchviewUserControl6.ValueControlEnabled = false;

            panelContext = context;

            base.BuildLayout(context);
        }

        /// <summary>
        /// Sets the value of individual controls in the panel.
        /// </summary>
        /// <param name="controlInfo">The control information carrying the new value.</param>
        public override void SetControlValue(SketchviewControlInfo controlInfo)
        {
            var stopWatch = new Stopwatch();
            stopWatch.Start();

            // A null update is dropped without touching any control or page status.
            if (controlInfo == null)
            {
                return;
            }

            else if (InvokeRequired)
            {
                // Queues the same call onto the UI thread; the real work happens on that later
                // pass, not here.
                BeginInvoke(setControlValueDelegate, new object[] { controlInfo });
            }
            else
            {
                base.SetControlValue(controlInfo);

                SketchviewUserControl userControl = null;
                // An Id with no registered row leaves userControl null, which skips the status
                // updates below.
                userControls.TryGetValue(controlInfo.Id, out userControl);

                // Status is only reported when the row is non-empty and already equals the
                // incoming value, meaning the base call applied it.
                if ( userControl != null && !string.IsNullOrEmpty(userControl.Value.ToString()) && controlInfo.Value.Equals(userControl.Value))
                {
                    // Marks the listed pages as configured for this context, then flags the
                    // SubProtocol page as mandate-updated.
                    hmiPresenter.SetInfo("PageStatus", new ArrayList() { panelContext, new ArrayList() { (panelIdPositions)(panelIdPositions.SQ1), (panelIdPositions)(panelIdPositions.SQ2), (panelIdPositions)(panelIdPositions.SubProtocol), (panelIdPositions)(panelIdPositions.STO),(panelIdPositions)(panelIdPositions.SBC) }, "PageConfigured", true });
                    hmiPresenter.SetInfo("PageStatus", new ArrayList() { panelContext, new ArrayList() { (panelIdPositions)(panelIdPositions.SubProtocol) }, "PageMandateUpdated", true });
                    stopWatch.Stop();
                }
            }
        }

        private void OnSizeChanged(object sender, EventArgs e)
        {
            SetMarginToPanel(sender as CustomCollapseGroupContainer);
        }

        /// <summary>
        /// Collapsed groups keep a 3-pixel bottom margin and expanded groups get none; a null
        /// container is ignored.
        /// </summary>
        public void SetMarginToPanel(CustomCollapseGroupContainer customCollapseGroupContainer)
        {
            if (customCollapseGroupContainer != null)
            {
                if (customCollapseGroupContainer.Collapse)
                {
                    customCollapseGroupContainer.Margin = new Padding(3, 0, 3, 3);
                }
                else
                {
                    customCollapseGroupContainer.Margin = new Padding(3, 0, 3, 0);
                }
            }
        }
        #endregion
    }
}
