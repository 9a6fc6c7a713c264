/*
 * Shows the alarm settings grid as an OK/Apply/Cancel dialog. BuildLayout fills the dialog with
 * the grid panel, hooks the grid's edit events and reads the motor state once. After that, the
 * nested Presenter keeps the state current from incoming "MotorRunning" messages. Each edited cell
 * goes to the presenter at once, but the edits are written to the model only when ApplyDialog
 * runs, on Apply or on OK through ValidateDialog. While the motor runs, SetMotorRunning locks both
 * the grid and the OK and Apply buttons.
 */
using System.Linq;
using System.Windows.Forms;
using CommonDtmPanels.UnitCustomization;
using FortisDriveCommon;
using GUILibraryInterfaces.UIPresenter;
using KernelInterfaces.Techno;
using UIMessagesLibrary.UISpecificMessages;

namespace SyroNix.Diagnostic
{
    /// <summary>
    /// Alarm group settings dialog: the alarm grid ("AlarmSettingsPanel") whose cell edits go to
    /// the business side ("UpdateGridTable"); OK and Apply write them to the model
    /// ("UpdateParamModel"); no edits while the motor runs ("MotorRunning").
    /// </summary>
    public class AlarmGroupSettings : PsDialogBoxOkApplyCancel
    {
        private const string GridPanelId = "AlarmSettingsPanel";
        private DataGridView grid;

        public AlarmGroupSettings()
        {
            Size = new System.Drawing.Size(640, 320);
        }

        public override HMIPresenter CreateHMIPresenter(string id)
        {
            return new Presenter(id, this);
        }

        public override void BuildLayout(string context)
        {
            base.BuildLayout(context);
            Control gridPanel = GetPanel(GridPanelId) as Control;
            if (gridPanel != null)
            {
                gridPanel.Dock = DockStyle.Fill;
                Controls.Add(gridPanel);
                // Bringing the panel to the front makes it dock last, so it fills only the space
                // the dialog's other docked controls leave free.
                gridPanel.BringToFront();
                // Single throws if the panel's direct children hold no DataGridView or more than
                // one, so the panel must contain exactly one grid.
                grid = gridPanel.Controls.OfType<DataGridView>().Single();
                grid.CellValueChanged += OnCellValueChanged;
                // Committing on the dirty-state change makes check box and combo box cells raise
                // CellValueChanged right away, not only when the cell loses focus.
                grid.CurrentCellDirtyStateChanged += (s, e) => grid.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
            object running = CurrentHMIPresenter.GetInfo("MotorRunning");
            // A missing or non-bool answer counts as not running, so the buttons and grid stay
            // editable.
            SetMotorRunning(running is bool && (bool)running);
        }

        private void SetMotorRunning(bool running)
        {
            buttonOK.Enabled = buttonApply.Enabled = !running;
            if (grid != null)
            {
                // With no grid panel found, only the buttons are locked.
                grid.ReadOnly = running;
            }
        }

        private void OnCellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Header rows (index -1) and column 0 are skipped, because column 0 holds the alarm
            // code. For example, an edit in row 2, column 3 sends the code from row 2's first
            // cell, the column index 3 and the new value.
            if (e.RowIndex >= 0 && e.ColumnIndex > 0)
            {
                string code = System.Convert.ToString(grid.Rows[e.RowIndex].Cells[0].Value);
                CurrentHMIPresenter.SetInfo("UpdateGridTable", new AlarmGrpSetting(code, e.ColumnIndex, grid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value));
            }
        }

        protected override void ApplyDialog()
        {
            CurrentHMIPresenter.SetInfo("UpdateParamModel", null);
        }

        protected override bool ValidateDialog()
        {
            ApplyDialog();
            // Always reports success after applying, so the dialog's validation never blocks on
            // the grid content.
            return true;
        }

        private class Presenter : HMIPresenterGeneric
        {
            private readonly AlarmGroupSettings page;

            public Presenter(string id, AlarmGroupSettings page)
                : base(id, page)
            {
                this.page = page;
            }

            public override void SetMessagesFromExternal(UiEventMessage[] eventMessages)
            {
                base.SetMessagesFromExternal(eventMessages);
                // A null batch is treated as empty, and only the last "MotorRunning" message in
                // the batch counts. A non-bool value leaves the current state unchanged.
                EventInfo running = (eventMessages ?? new UiEventMessage[0]).OfType<EventInfo>().LastOrDefault(m => m.InfoId == "MotorRunning");
                if (running != null && running.Value is bool)
                {
                    page.SetMotorRunning((bool)running.Value);
                }
            }
        }
    }
}
