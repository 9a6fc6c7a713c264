/*
 * Lists the hoisting parameters changed from factory in a read-only grid and keeps their current
 * values up to date. BuildLayout binds the table returned by "GetModifiedParametersList", then
 * sends "InitializeControls". Value events come back through PageEventPresenter into OnEvent,
 * which writes each HoistingSummaryInfo into the matching grid rows.
 */
using System.Data;
using System.Windows.Forms;
using CalveRen;
using CommonDtmPanels.Common;
using GUILibraryInterfaces.UIPresenter;
using KernelInterfaces.Techno;
using UIMessagesLibrary.UISpecificMessages;

namespace DalvoNo.Hoisting
{
    /// <summary>
    /// Plain hoisting summary page: the hoisting wizard parameters changed from factory
    /// ("GetModifiedParametersList") in a grid whose values follow the drive ("InitializeControls").
    /// </summary>
    public class HoistingSummary : SketchViewCommonPanel
    {
        private readonly DataGridView grid = new DataGridView { Name = "grdSummary", Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false };

        public HoistingSummary()
        {
            Controls.Add(grid);
        }

        public override HMIPresenter CreateHMIPresenter(string id)
        {
            // Creates the presenter on the first call only and stores it in both hmiPresenter and
            // SketchViewPresenter.
            return hmiPresenter ?? (SketchViewPresenter = hmiPresenter = new PageEventPresenter(id, this, OnEvent));
        }

        public override void BuildLayout(string context)
        {
            // Bound before InitializeControls is sent, because OnEvent drops every update while
            // the data source is not a DataTable.
            grid.DataSource = hmiPresenter.SendGetInfoRequest("GetModifiedParametersList");
            hmiPresenter.SendGetInfoRequest("InitializeControls");
            base.BuildLayout(context);
        }

        private void OnEvent(UiEventMessage message)
        {
            HoistingSummaryInfo info = message is EventInfo ? ((EventInfo)message).Value as HoistingSummaryInfo : null;
            DataTable table = grid.DataSource as DataTable;
            if (info != null && table != null)
            {
                // Quotes in Code are doubled for the filter expression, so a code O'B becomes
                // 'O''B'. Every row with that code is updated; no match means no change.
                foreach (DataRow row in table.Select("Code = '" + info.Code.Replace("'", "''") + "'"))
                {
                    row["CurrentValue"] = info.CurrentValue;
                }
            }
        }
    }
}
