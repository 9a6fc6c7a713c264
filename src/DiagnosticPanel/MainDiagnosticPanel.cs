/*
 * Hosts diagnostic sub-panels beside a tree. Selecting a tree node swaps the control shown in the
 * split container's right side. A persist check box mirrors the PersistDiagnostic setting read
 * through the presenter and writes it back. diagnosticPanelPresenter must be set by
 * CreatePresenter before BuildLayout, which reads settings through it. previousDisplayControl
 * tracks the hosted control so it can be removed, repositioned or released.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using CommonFmkHmiLib.TreeViewScreenPanel;
using GUILibraryInterfaces.BaseClassContainer;
using Syncfusion.Windows.Forms.Tools;

namespace DiagnosticPanel
{
    public partial class MainDiagnosticPanel : TreeViewScreenPanel
    {
        /// <summary>
        /// Key under which the two-color array is pushed to each displayed panel in
        /// UpdatePanelColors.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        private const String _COLORS = "COLORS";
        private Color darkColor;
        private Color mainColor;

        protected DiagnosticPanelPresenter diagnosticPanelPresenter;
        /// <summary>
        /// True while BuildLayout sets chkPersist, so chkPersist_CheckedChanged does not write that
        /// value back.
        /// </summary>
        private bool loading;

        public MainDiagnosticPanel()
        {
            InitializeComponent();
            RootConfigName = "Diagnostic.";
            OnSplitWindowGripClicked += new SplitWindowGripClickHandler(DiagnosticPanel_OnSplitWindowGripClicked);
            OnNodeSelected += new OnNodeSelectedEventHandler(MainDiagnosticPanel_OnNodeSelected);
        }

        public override void BuildLayout(string context)
        {
            base.BuildLayout(context);
            loading = true;
            // Both replies are unboxed directly, so a null or non-bool answer throws here.
            bool persistActive = (bool)diagnosticPanelPresenter.GetInfo("PersistDiagnostic");
            bool show = (bool)diagnosticPanelPresenter.GetInfo("ShowPersistDiagnostic");
            this.checkBoxPanel.Visible = show;
            this.chkPersist.Checked = persistActive;
            this.chkPersist.Enabled = AllowModification;

            // The strip may have been shown or hidden, so the hosted control is repositioned. With
            // the strip visible, the control is undocked and placed at y equal to the strip
            // height. Otherwise it fills Panel2 from the top.
            if (previousDisplayControl != null && splitContainer.Panel2.Controls.Contains(previousDisplayControl))
            {
                previousDisplayControl.Dock = show ? DockStyle.None : DockStyle.Fill;
                previousDisplayControl.Location = new Point(0, show ? this.checkBoxPanel.Height : 0);
            }

            loading = false;
        }

        public override void SetAllowModificationValue(bool allowModification)
        {
            // Control properties must be changed on their owning thread, so the call is re-run
            // there and this caller waits for it.
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(delegate { this.SetAllowModificationValue(allowModification); }));
                return;
            }
            base.SetAllowModificationValue(allowModification);
            this.chkPersist.Enabled = allowModification;
        }

        public override void Unload()
        {
            base.Unload();
            // A new delegate for the same method and instance compares equal, so this detaches the
            // handlers added in the constructor.
            OnSplitWindowGripClicked -= new SplitWindowGripClickHandler(DiagnosticPanel_OnSplitWindowGripClicked);
            OnNodeSelected -= new OnNodeSelectedEventHandler(MainDiagnosticPanel_OnNodeSelected);
            this.previousDisplayControl = null;
        }

        public override TreeViewScreenHMIPresenter CreatePresenter(String id)
        {
            // Only the first call records panelId and creates the presenter; later calls return
            // that instance whatever id they pass.
            if (diagnosticPanelPresenter == null)
            {
                panelId = id;
                diagnosticPanelPresenter = new DiagnosticPanelPresenter(this);
            }
            return diagnosticPanelPresenter;
        }

        private void MainDiagnosticPanel_OnNodeSelected(CommonFmkHmiLib.Controls.ExtPSTreeView.ExtPSTreeView trView, TreeNodeAdv selectedNode, IPanelContainer panel)
        {
            // Re-selecting the current panel does nothing, so it is not destroyed and rebuilt.
            if (!ReferenceEquals(panel, base.CurrentSelectedPanel))
            {
                DisplayPanel(panel);
            }
        }

        private Control previousDisplayControl;
        protected override void DisplayPanel(IPanelContainer panelToDisplay)
        {
            if (this.InvokeRequired)
            {
                // Unlike SetAllowModificationValue, the call is queued without waiting for it to
                // finish.
                this.BeginInvoke((MethodInvoker)delegate { this.DisplayPanel(panelToDisplay); });
                return;
            }

            // Order matters: the current layout is destroyed and the old control removed before
            // the new one is added, placed, built and colored.
            if (base.CurrentSelectedPanel != null)
            {
                base.CurrentSelectedPanel.DestroyLayout();
            }

            if (previousDisplayControl != null && splitContainer.Panel2.Controls.Contains(previousDisplayControl))
            {
                splitContainer.Panel2.Controls.Remove(previousDisplayControl);
                previousDisplayControl = null;
            }
            if (panelToDisplay != null)
            {
                // Throws InvalidCastException if the panel is not a Control.
                Control ctrl = (Control)(panelToDisplay);
                splitContainer.Panel2.Controls.Add(ctrl);
                ctrl.Dock = this.checkBoxPanel.Visible ? DockStyle.None : DockStyle.Fill;
                ctrl.Location = new Point(0, this.checkBoxPanel.Visible ? this.checkBoxPanel.Height : 0);
                this.previousDisplayControl = ctrl;
                panelToDisplay.BuildLayout(String.Empty);
                UpdatePanelColors(panelToDisplay);
            }
        }

        private void UpdatePanelColors(IPanelContainer panel)
        {
            // Index 0 holds the main color and index 1 the dark color.
            Color[] colors = new Color[2];
            colors[0] = mainColor;
            colors[1] = darkColor;

            if (panel != null)
            {
                base.UpdatePanelProperty(panel, _COLORS, colors);
            }
        }

        private void splitContainerAdv_Click(object sender, EventArgs e)
        {
            // Toggles the tree pane, then reads the state back from the container so
            // IsPanelCollapsed matches it.
            splitContainer.Panel1Collapsed = !IsPanelCollapsed;
            IsPanelCollapsed = splitContainer.Panel1Collapsed;
        }

        private void DiagnosticPanel_OnSplitWindowGripClicked()
        {
            // Same toggle as splitContainerAdv_Click, raised by the grip instead.
            splitContainer.Panel1Collapsed = !IsPanelCollapsed;
            IsPanelCollapsed = splitContainer.Panel1Collapsed;
        }

        private void chkPersist_CheckedChanged(object sender, EventArgs e)
        {
            if (loading)
            {
                return;
            }
            // Only unchecking asks for confirmation. If the answer is the boolean false, the box
            // is re-checked. That raises this handler again, which stores true. A non-bool answer
            // lets the uncheck be stored.
            if (!this.chkPersist.Checked)
            {
                object value = this.diagnosticPanelPresenter.GetInfo("AskUserForConfirmation");
                if (value is bool && !(bool)value)
                {
                    this.chkPersist.Checked = true;
                    return;
                }
            }
            this.diagnosticPanelPresenter.SetInfo("PersistDiagnostic", this.chkPersist.Checked);
        }
    }
}
