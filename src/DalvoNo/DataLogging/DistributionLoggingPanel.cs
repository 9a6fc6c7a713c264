/*
 * Shows a drive log in a read-only table, with its start and stop dates in a label above it. Each
 * of the two buttons sends its own info request to the presenter and displays whatever LoggingData
 * comes back.
 */
using System.Windows.Forms;
using CalveRen;
using CommonDtmPanels.Common;

namespace DalvoNo.DataLogging
{
    /// <summary>
    /// Plain page of the distribution data logging presenter: Load shows the drive's distribution
    /// log in a table, Import also saves it on the PC.
    /// </summary>
    public class DistributionLoggingPanel : SketchViewCommonPanel
    {
        private readonly DataGridView grid = new DataGridView { Name = "grdLogging", Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false };
        private readonly Label lblDates = new Label { Name = "lblDates", Dock = DockStyle.Top };

        public DistributionLoggingPanel()
        {
            Controls.Add(grid);
            Controls.Add(lblDates);
            AddButton("Load", "LoadDistributionDataLogging");
            AddButton("Import", "ImportDistributionDataLogging");
        }

        /// <summary>
        /// Each Click handler captures its own info id, so both buttons share the same display
        /// logic.
        /// </summary>
        private void AddButton(string text, string infoId)
        {
            Button button = new Button { Name = "btn" + text, Text = text, Dock = DockStyle.Top };
            // A reply that is not LoggingData, including null, clears the table and shows a fixed
            // message instead of dates.
            button.Click += delegate
            {
                LoggingData data = hmiPresenter.SendGetInfoRequest(infoId) as LoggingData;
                lblDates.Text = data == null ? "No log read from the drive" : data.LoggingStartDate + " - " + data.LoggingStopDate;
                grid.DataSource = data != null ? data.LogData : null;
            };
            Controls.Add(button);
        }
    }
}
