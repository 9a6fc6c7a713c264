using System.Windows.Forms;
using CommonDtmPanels.Common;
using GUILibraryInterfaces.UIPresenter;
using UIMessagesLibrary.UISpecificMessages;

namespace DalvoNo.MonitoringGrid
{
    /// <summary>
    /// Plain page of the monitoring parameter grid: the monitoring group the Monitoring tree gives
    /// (DATA_SOURCE_DATASET) with its values ("GetMonitoringParamList"), reloaded as they are read.
    /// </summary>
    public class MonitoringGridPanel : SketchViewCommonPanel
    {
        private const string DataSourceDataset = "DATA_SOURCE_DATASET";
        private const string ParameterList = "GetMonitoringParamList";
        private string dataSource;
        private readonly DataGridView grid = new DataGridView { Name = "grdMonitoring", Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false };

        public MonitoringGridPanel()
        {
            Controls.Add(grid);
        }

        public override HMIPresenter CreateHMIPresenter(string id)
        {
            return hmiPresenter ?? (SketchViewPresenter = hmiPresenter = new PageEventPresenter(id, this, message =>
            {
                EventInfo info = message as EventInfo;
                if (info != null && info.InfoId == ParameterList)
                {
                    grid.DataSource = info.Value;
                }
            }));
        }

        public override void SetPropertyValue(string propertyName, object propertyValue)
        {
            base.SetPropertyValue(propertyName, propertyValue);
            // The business side sends the data source back as a property: asked once per source.
            if (propertyName == DataSourceDataset && propertyValue != null && propertyValue.ToString() != dataSource)
            {
                dataSource = propertyValue.ToString();
                hmiPresenter.SendSetInfoRequest(DataSourceDataset, dataSource);
                grid.DataSource = hmiPresenter.SendGetInfoRequest(ParameterList);
            }
        }
    }
}
