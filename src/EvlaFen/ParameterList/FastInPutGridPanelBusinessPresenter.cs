/*
 * Fills an I/O scan grid from a dictionary of row data in which a null value marks an empty slot.
 * LoadGridData builds an empty DataTable with one string column per Label column of the loaded
 * settings, and UpdateGridOnProfileChange refills that same table and pushes it to the panel in a
 * Reload event, so LoadGridData must have run first. Flat-grid settings requests are answered from
 * the shared settings; any other request gets null.
 */
using System.Linq;

namespace EvlaFen.ParameterList
{
    public class FastInPutGridPanelBusinessPresenter : IOScanFlatGridBusinessPresenterBase
    {
        private System.Data.DataTable _gridDataTable;
        public override bool InitializePresenter(string panelId)
        {
            bool returnValue = true;
            this.panelId = panelId;
            // returnValue is always true, so the result is the base initialisation's; panelId is
            // set before the base call runs.
            return returnValue & base.InitializePresenter(panelId);
        }
        public override KernelInterfaces.Techno.UiResponseMessage TreatCurrentRequest(KernelInterfaces.Techno.UiRequestMessage request)
        {
            KernelInterfaces.Techno.UiResponseMessage response = null;
            if (request != null && request is UIMessagesLibrary.UISpecificMessages.GetFlatGridSettingsRequest)
            {
                response = GetListGridSettings();
            }
            return response;
        }
        public override System.Data.DataTable LoadGridData()
        {
            // The as-cast gives null unless ColumnsSettings holds a List, and then no table is
            // built.
            _gridDataTable = CreateGridDataStructure(gridSettings.ColumnsSettings as System.Collections.Generic.List<GUILibraryInterfaces.DataObjects.FlatGridModel.ColumnSetting>);
            return _gridDataTable;
        }
        public override void UpdateGridOnProfileChange(System.Collections.Generic.Dictionary<string, CommonDtmShared.Ethernet.RowData> tableRowData)
        {
            _gridDataTable.Rows.Clear();
            int no = 0;
            int ReservedIndex = 0;
            // Keys are sorted as strings, so "10" comes before "2".
            tableRowData = tableRowData.OrderBy(d => d.Key).ToDictionary(d => d.Key, d => d.Value);

            // Leaves ReservedIndex at the position of the last non-null entry, or 0 when every
            // entry is null.
            for (int i = 0; i < tableRowData.Count; i++)
            {
                if (tableRowData.ElementAt(i).Value != null)
                {
                    ReservedIndex = i;
                }
            }
            foreach (var rowData in tableRowData)
            {
                if (rowData.Value != null)
                {
                    // Row layout is running number, code, label, address, key, length; the base
                    // class's key and menu handlers read index 0 and index 4 of such rows.
                    _gridDataTable.Rows.Add(++no, rowData.Value.Code, rowData.Value.LongLabel, rowData.Value.Address, rowData.Key, rowData.Value.Length);
                }
                else
                {
                    // no equals the current entry's position, so empty slots before the last used
                    // one show as Not used and those after it stay blank. Example: values A, null,
                    // B, null give ReservedIndex 2; position 1 becomes Not used, position 3 a
                    // blank row.
                    if (no < ReservedIndex)
                        _gridDataTable.Rows.Add(++no, "-", "Not used", "0000", rowData.Key, "0");
                    else
                        _gridDataTable.Rows.Add(++no, "", "", "", rowData.Key, "0");
                }
            }
            NotifyHMIEventOccured(new KernelInterfaces.Techno.UiEventMessage[] { new UIMessagesLibrary.UISpecificMessages.HMIEventMessage(panelId, "Reload", _gridDataTable) }, false);
        }
        private System.Data.DataTable CreateGridDataStructure(System.Collections.Generic.List<GUILibraryInterfaces.DataObjects.FlatGridModel.ColumnSetting> columnsSettings)
        {
            System.Data.DataTable table = null;
            if (columnsSettings != null)
            {
                table = new System.Data.DataTable("List");
                columnsSettings.ForEach(cs =>
                {
                    // Only Label columns become table columns, each typed as string and named by
                    // its label.
                    if (cs.ColumnDisplayType == GUILibraryInterfaces.DataObjects.FlatGridModel.ColumnDisplayType.Label)
                    {
                        table.Columns.Add(new System.Data.DataColumn(cs.Label, typeof(string)));
                    }
                });
            }
            return table;
        }
    }
}
