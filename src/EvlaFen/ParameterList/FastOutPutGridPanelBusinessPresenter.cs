/*
 * Shows a flat grid of channel rows. LoadGridData builds an empty DataTable with one string column
 * per Normal-type column setting. UpdateGridOnProfileChange then clears that same table, refills
 * it in key order from a dictionary of row data, and sends it to the view in a "Reload" event
 * under this panel's id. LoadGridData must therefore run before any profile change.
 * TreatCurrentRequest answers only flat grid settings requests; a null request or any other
 * request type gets the default response.
 */
using KernelInterfaces.Techno;
using System.Collections.Generic;
using System.Linq;
using UIMessagesLibrary.UISpecificMessages;
using System.Data;
using GUILibraryInterfaces.DataObjects.FlatGridModel;
using CommonDtmShared.Ethernet;

namespace EvlaFen.ParameterList
{
    public class FastOutPutGridPanelBusinessPresenter : IOScanFlatGridBusinessPresenterBase
    {
        #region GridData

        /// <summary>
        /// Set only by LoadGridData and refilled in place by each profile change; null until
        /// LoadGridData has run.
        /// </summary>
        private System.Data.DataTable _gridDataTable;

        #endregion GridData


        public override bool InitializePresenter(string panelId)
        {
            bool success = true;
            this.panelId = panelId;
            // Since success starts as true, the &= makes the returned value equal to the base
            // result.
            return success &= base.InitializePresenter(panelId);
        }

        public override UiResponseMessage TreatCurrentRequest(UiRequestMessage request)
        {
            var returnval = default(UiResponseMessage);

            if (request != null)
            {
                if (request is GetFlatGridSettingsRequest)
                {
                    returnval = this.GetListGridSettings();
                }
            }

            return returnval;
        }

        public override System.Data.DataTable LoadGridData()
        {
            // If ColumnsSettings is not a List<ColumnSetting>, the as-cast yields null, so the
            // table, and the return value, are null.
            _gridDataTable = CreateGridDataStructure(this.gridSettings.ColumnsSettings as List<ColumnSetting>);

            return _gridDataTable;

        }



        public override void UpdateGridOnProfileChange(Dictionary<string, RowData> tableRowData)
        {


            // Throws if LoadGridData has not run yet or returned null, since the table is then
            // null.
            _gridDataTable.Rows.Clear();

            int Line = 0;
            int i = 0;

            // Sorts the entries by key so that rows and their 1-based numbers follow key order.
            tableRowData = tableRowData.OrderBy(d => d.Key).ToDictionary(d => d.Key, d => d.Value);

            // Finds the index of the last entry that has data; e.g. for values at indexes 0 and 2
            // of four entries, Line ends as 2.
            for (int index = 0; index < tableRowData.Count; index++)
            {
                if (tableRowData.ElementAt(index).Value != null)
                {
                    Line = index;

                }
            }

            foreach (var variable in tableRowData)
            {
                if (variable.Value != null)
                {
                    // Values fill the columns by position, so the Normal column settings must be
                    // in this order: row number, code, description, address, key, length.
                    _gridDataTable.Rows.Add(++i, variable.Value.Code, variable.Value.LongLabel, variable.Value.Address, variable.Key,variable.Value.Length);
                }
                else if (i < Line)
                {
                    _gridDataTable.Rows.Add(++i, "-", "Not used" , "0000", variable.Key,"0");
                }
                else
                {
                    _gridDataTable.Rows.Add(++i, "", "", "", variable.Key,"0");
                }
            }


            // Sends the whole refilled table to the view in one Reload event.
            NotifyHMIEventOccured(new UiEventMessage[] { new UIMessagesLibrary.UISpecificMessages.HMIEventMessage(panelId, "Reload", _gridDataTable) }, false);
        }



        private System.Data.DataTable CreateGridDataStructure(List<ColumnSetting> columnsSettings)
        {
            System.Data.DataTable dataTable = default(System.Data.DataTable);
            if (columnsSettings != null)
            {

                // Only Normal columns are added, each typed as string and named by its label; null
                // settings give a null table.
                dataTable = new DataTable("List");

                columnsSettings.ForEach(cs =>
                {

                    if (cs.ColumnDisplayType == ColumnDisplayType.Normal)
                    {
                        // Two Normal settings with the same label make Add throw a
                        // DuplicateNameException.
                        dataTable.Columns.Add(new DataColumn(cs.Label, typeof(System.String)));
                    }
                });
            }

            return dataTable;
        }



    }
}
