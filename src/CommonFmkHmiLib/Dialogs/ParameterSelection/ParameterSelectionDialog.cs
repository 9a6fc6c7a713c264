/*
 * Lets the user build a list of selected parameters by checking entries in a list of supported
 * parameters, with text or address search, column sorting, reordering and an optional selection
 * limit. SetUserData fetches the supported, current and column lists through the presenter created
 * by CreateHMIPresenter, so CreateHMIPresenter must run first or the dialog stays empty. The
 * parameters are loaded into two DataTables, supportedTable and currentTable, and the two list
 * views are rebuilt from them. The check handlers keep both list views, both tables, two code
 * dictionaries and the remaining capacity in step with each other. Closing with btnClose writes
 * the selected codes into Result, and btnCancel writes a cancel marker instead.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using CommonFmkHmiLib.Controls;
using CommonFmkHmiLib.Properties;
using GUILibraryInterfaces.DataObjects.ParameterSelection;
using GUILibraryInterfaces.DialogBox;
using GUILibraryInterfaces.UIPresenter;
using GUILibraryInterfaces;


namespace CommonFmkHmiLib.Dialogs.ParameterSelection
{
    public partial class ParameterSelectionDialog : PSDialogBoxGeneric
    {
        #region Private Member Variables

        /// <summary>
        /// Column positions in the all-parameters list: the check column first, then code, long
        /// label, bit length and logical address, matching the column order of supportedTable rows.
        /// </summary>
        private const int selectColumnIndex = 0;
        private const int CodeColumnIndex = 1;
        private const int LongLabelColumnIndex = 2;
        private const int BitLengthColumnIndex = 3;
        private const int LogicalAddressColumnIndex = 4;
        /// <summary>
        /// The selected-parameters list has no check column, so the code is its first column and
        /// the other indexes are one lower there.
        /// </summary>
        private const int SelectedListCodeColumnIndex = 0;
        /// <summary>
        /// Divisor that turns a bit length into the number of capacity units a parameter uses. A
        /// 32-bit parameter uses 2, a 16-bit one uses 1, and an 8-bit one uses 0 because of integer
        /// division.
        /// </summary>
        private const int MinParamDataSize = 16;
        /// <summary>
        /// Codes of the rows that came from an exact-address search. PopulateListView keeps tagging
        /// these rows "Internal" when the list is later rebuilt from supportedTable.
        /// </summary>
        private IList<string> InternalPrametersCodes = new List<string>();
        private int allParametersFocusIndex;
        private int selectedParametersFocusIndex;
        private readonly List<int> selectedRowIndex = new List<int>();
        /// <summary>
        /// Remaining capacity. It is set from the settings and current rows, lowered when an item
        /// is checked and raised when one is unchecked. IsCheckAllowed compares against it.
        /// </summary>
        private int maxParameterSelectable;
        /// <summary>
        /// Limit from the dialog settings. A value of zero or less turns the selection limit off;
        /// see setSelectionLimit.
        /// </summary>
        private int maxParameterAllowed;
        /// <summary>
        /// Number of parameters checked during this session, kept between 0 and
        /// maxParameterAllowed.
        /// </summary>
        private int newParameterCount;
        private int selectedParameterSortColumn;
        private int allParameterSortColumn;
        private bool selectLmitReached;
        private bool setSelectionLimit;
        private bool isInitializing;
        private bool supportsBlockAddRemove;
        private bool supportsReorder;
        private bool currentParametersSortable;
        private bool currentParametersMutable;
        /// <summary>
        /// Set by lvAllParamters_ItemCheck or by a left mouse-down on an item.
        /// lvAllParamters_ItemChecked acts only while it is true and clears it when done.
        /// </summary>
        private bool userChecked;
        private bool allowInternalParameters;
        private bool checkSelectionLimitByBitLength;
        int initialRowCount;
        private ParamSelectionHmiPresenter _hmiPresenter;
        private List<SupportedRowData> listofSupportedParameters;
        private List<RowData> listofCurrentParameters;
        IList<string> currentParameterList = new List<string>();
        private List<ColumnData> listofColumns;
        private readonly List<ColumnData> searchComboBox = new List<ColumnData>();
        /// <summary>
        /// Codes currently in the selected list, used to check membership. Entries are added and
        /// removed together with the rows of currentTable.
        /// </summary>
        private Dictionary<string,int> dictCurrentParaToRowindex;
        /// <summary>
        /// Codes present in supportedTable, including current and address-search parameters that
        /// were appended to it.
        /// </summary>
        private Dictionary<string, int> dictSupportedParaToRowindex;
        /// <summary>
        /// supportedTable has a leading bool Selected column; currentTable has only the string
        /// columns.
        /// </summary>
        private DataTable supportedTable;
        private DataTable currentTable;
        /// <summary>
        /// New check state captured by ItemCheck, which is raised before the change, for use by
        /// ItemChecked, which is raised after it.
        /// </summary>
        private CheckState itemChecked;
        private SortOrder allParameterSortOrder = SortOrder.Descending;
        private SortOrder selectedParameterSortOrder = SortOrder.Ascending;
        ColumnSorter allParameterListColumnSorter;
        ColumnSorter selectedParameterListColumnSorter;

        #endregion

        #region Public Functions

        public ParameterSelectionDialog()
        {
            InitializeComponent(); 
        }

        /// <summary>
        /// Stores the presenter. SetUserData sends all of its data requests through it and does
        /// nothing when it has not been created.
        /// </summary>
        public override HMIPresenter CreateHMIPresenter(string id)
        {
            _hmiPresenter = new ParamSelectionHmiPresenter(id, this);
            return _hmiPresenter;
        }

        public override void SetUserData(params object[] userData)
        {
            // Marks the load as in progress until the end of this method.
            isInitializing = true;
            base.SetUserData(userData);

            if (userData != null && userData.Length != 0)
            {
                // if fetched user controls data is of type container Container class
                var dialogSettings = userData[0] as ParameterSelectionDialogSettings;

                if (dialogSettings != null)
                {
                    if (_hmiPresenter != null)
                    {
                        // The presenter replies are cast with "as", so a reply of another type
                        // becomes null and the matching grid is skipped by the null checks further
                        // on.
                        listofSupportedParameters = _hmiPresenter.SendPerformActionRequest("SupporteParameters", dialogSettings.SupportedParamtersGroup) as List<SupportedRowData>;
                        listofCurrentParameters = _hmiPresenter.SendPerformActionRequest("CurrentParameters", dialogSettings.CurrentParamtersGroup) as List<RowData>;
                    
                        // When the settings supply an ordered code list,
                        // InitializeCurrentParamGrid follows that order instead of the order of
                        // the presenter's list.
                        if (dialogSettings.CurrentParameterList != null)
                        {
                            currentParameterList = dialogSettings.CurrentParameterList;
                        }
                        listofColumns = _hmiPresenter.SendPerformActionRequest("GetColumnList", string.Empty) as List<ColumnData>;
                       
                        maxParameterAllowed = dialogSettings.MaxAllowed;
                        setSelectionLimit = maxParameterAllowed > 0;
                        currentParametersMutable = dialogSettings.CurrentParametersMutable;
                        currentParametersSortable = dialogSettings.CurrentParametersSortable;
                        supportsReorder = dialogSettings.SupportsReorder;
                        allowInternalParameters = dialogSettings.AllowInternalParameters;
                        // The all-parameters list is always sorted. The selected list gets a
                        // sorter only when it is sortable; otherwise its order stays equal to the
                        // row order of currentTable, which MoveItem depends on.
                        allParameterListColumnSorter = new ColumnSorter() { SortColumn = allParameterSortColumn, Order = allParameterSortOrder };
                        lvAllParamters.ListViewItemSorter = allParameterListColumnSorter;
                        lvAllParamters.Sorting = allParameterSortOrder;
                        if (currentParametersSortable)
                        {
                            selectedParameterListColumnSorter = new ColumnSorter() { SortColumn = selectedParameterSortColumn, Order = selectedParameterSortOrder };
                            lvSelectedParamters.ListViewItemSorter = selectedParameterListColumnSorter;
                            lvSelectedParamters.Sorting = selectedParameterSortOrder;
                        }

                        // Defines the list view columns before the tables are built, and fills
                        // searchComboBox as it goes.
                        DefineGridColumns(listofColumns);
                    
                        // Only the supported table gets the Selected column, which is why
                        // supportedTable rows carry one more leading value than currentTable rows.
                        supportedTable = CreateTableStructure(listofColumns,true);
                        currentTable = CreateTableStructure(listofColumns,false);
                        // The current grid must be filled first. The supported grid appends
                        // current parameters missing from it and checks items whose codes are in
                        // dictCurrentParaToRowindex, and both rely on the current grid's data.
                        InitializeCurrentParamGrid(listofCurrentParameters);
                        InitializeSupportedParamGrid(listofSupportedParameters);

                        if (searchComboBox.Count > 0)
                        {
                            // The "All" entry goes at index 0. btnClear_Click resets the combo to
                            // index 0, and GetRowFilter compares the combo text with this label.
                            searchComboBox.Insert(0, new ColumnData() { Label = Resources.SEARCH_COMBOBOXITEM_ALL, MappedPMAttribute = Resources.SEARCH_COMBOBOXITEM_ALL });
                            cboSearchList.DataSource = searchComboBox;
                            cboSearchList.DisplayMember = "Label";
                            cboSearchList.ValueMember = "MappedPMAttribute";
                        }

                        checkSelectionLimitByBitLength = dialogSettings.SelectionLimitByBitLength;
                        if(currentTable != null)
                        {
                            initialRowCount = currentTable.Rows.Count;
                        }
                        // Computed only after currentTable is filled, because both modes count its
                        // rows.
                        maxParameterSelectable = InitializeMaxSelectableParameters();
                        // No remaining capacity at load means the limit is already reached.
                        selectLmitReached = maxParameterSelectable <= 0;
                        UpdateButtonVisibility(dialogSettings);
                        UpdateButtonStatus();
                    }
                }             
            }
            isInitializing = false;
        }

        /// <summary>
        /// Returns the starting capacity, or 0 when there is no current table. In count mode it is
        /// allowed minus current rows, so 10 allowed and 3 rows give 7. In bit-length mode, 32
        /// units minus the units of the current rows caps the allowed count. For example, current
        /// rows of 16 and 32 bits use 1+2=3 units, giving 29, and an allowed count of 10 then
        /// yields 10.
        /// </summary>
        private int InitializeMaxSelectableParameters()
        {
            int maxSelectable = 0;
            if(currentTable != null)
            {
                if(!checkSelectionLimitByBitLength)
                {
                    maxSelectable = (maxParameterAllowed - currentTable.Rows.Count);
                }
                else
                {
                    int parameterAddress = maxParameterAllowed;
                    int maxAddress = (32) - GetParameterCountFromBitLenght(currentTable);
                    if (parameterAddress > maxAddress)
                    {
                        maxSelectable = maxAddress;
                    }
                    else { maxSelectable = parameterAddress; }
                }
            }
            return maxSelectable;
        }

        /// <summary>
        /// Gives the capacity after a check or uncheck. In count mode it is recomputed from the row
        /// count, which the caller has already changed: 10 allowed and 4 rows give 6. In bit-length
        /// mode the running value is adjusted instead: checking a 32-bit parameter with 7 left
        /// gives 5, and unchecking it gives 9. A bit length that does not parse counts as 0 units
        /// and leaves the value unchanged.
        /// </summary>
        private int ComputeMaxParameterSelectable(string bitLength,bool isChecked)
        {
            int computedMaxParameterSelectable = 0;
            int parameterBitLength = 0;
            if(currentTable != null)
            {
                if (!checkSelectionLimitByBitLength)
                {
                    computedMaxParameterSelectable = (maxParameterAllowed - currentTable.Rows.Count);
                }
                else
                {
                    int.TryParse(bitLength,out parameterBitLength);
                    if(isChecked)
                        computedMaxParameterSelectable = this.maxParameterSelectable - (parameterBitLength / MinParamDataSize);
                    else
                        computedMaxParameterSelectable = this.maxParameterSelectable + (parameterBitLength / MinParamDataSize);

                }
            }
            return computedMaxParameterSelectable;
        }

        /// <summary>
        /// Sums bitLength/16 over the rows, reading column 2, which holds the bit length in
        /// currentTable's code, label, bit length, address layout. For example, 24 bits add 1, and
        /// unparsable text adds 0.
        /// </summary>
        private int GetParameterCountFromBitLenght(DataTable currentTable)
        {
            int parameterCount = 0;
            int bitLength = 0;
            if (currentTable != null)
            {
                foreach (var row in currentTable.Rows)
                {
                    int.TryParse(((DataRow)row)[2].ToString(), out bitLength);
                    parameterCount += bitLength / MinParamDataSize;
                }
            }
            return parameterCount;
        }

        private void UpdateButtonVisibility(ParameterSelectionDialogSettings dialogSettings)
        {
            // The reorder buttons follow the settings. The add and remove buttons are always
            // hidden and supportsBlockAddRemove is set to false, so the block branch of
            // UpdateButtonStatus does not run.
            btnMoveUp.Visible = btnMoveDown.Visible = supportsReorder;
            btnAdd.Visible = btnRemove.Visible = supportsBlockAddRemove = false;
        }

        /// <summary>
        /// Checks, selects and focuses each all-parameters item whose code is both in the current
        /// dictionary and in the supported dictionary. FindItemWithText with includeSubItems true
        /// and exact matching finds the code in the item's subitems.
        /// </summary>
        private void SelectSupportedParameters()
        {
            if (lvAllParamters.Items.Count > 0 && dictCurrentParaToRowindex != null && dictSupportedParaToRowindex != null)
            {
                foreach (var code in dictCurrentParaToRowindex)
                {
                    int index = 0;

                    if (dictSupportedParaToRowindex.TryGetValue(code.Key, out index))
                    {
                        ListViewItem item = lvAllParamters.Items.Count > 0 ? lvAllParamters.FindItemWithText(code.Key, true, 0, false) : null;
                        if (item != null)
                        {
                            item.Checked = true;
                            item.Selected = true;
                            item.Focused = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fills currentTable and the selected list. With an ordered code list, each entry is split
        /// on "§" and its trimmed first part is taken as the code, so "P1 § x" gives "P1". Entries
        /// without a matching current parameter are skipped. Without such a list, every current
        /// parameter is added in list order. A repeated code makes Dictionary.Add throw, and this
        /// method does not catch it.
        /// </summary>
        private void InitializeCurrentParamGrid(List<RowData> listofCurrentParameters)
        {
            if (currentTable.Columns.Count > 0 && listofCurrentParameters != null)
            {
                dictCurrentParaToRowindex = new Dictionary<string, int>();
                int index = 0;
                if (currentParameterList != null && currentParameterList.Count > 0)
                {
                    foreach (var code in currentParameterList)
                    {
                        var parts = code.Split(new string[] { "§" }, StringSplitOptions.None);
                        if (parts.Length > 0)
                        {
                            string paramCode = parts[0].Trim();
                            var param = listofCurrentParameters.Find(delegate(RowData p) { return p.Code == paramCode; });
                            if (param != null)
                            {
                                // The row values must follow the column order of listofColumns,
                                // minus the Selected column: code, long label, bit length,
                                // address.
                                object[] row = new object[] { param.Code, param.LongLabel, param.BitLength, param.Address };
                                currentTable.Rows.Add(row);
                                dictCurrentParaToRowindex.Add(row[0].ToString(), index);
                                index++;
                            }
                        }
                    }
                }
                else
                {
                    foreach (var param in listofCurrentParameters)
                    {
                        object[] row = new object[] { param.Code, param.LongLabel, param.BitLength, param.Address };
                        currentTable.Rows.Add(row);
                        dictCurrentParaToRowindex.Add(row[0].ToString(), index);
                        index++;
                    }
                }
                // false selects the selected-parameters list as the target.
                PopulateListView(currentTable, false);
            }

        }

        /// <summary>
        /// Fills supportedTable with one row per supported parameter, its Selected value first,
        /// then appends current parameters that are missing and rebuilds the all-parameters list.
        /// Any exception, such as a repeated code in Dictionary.Add, is caught and ignored, and the
        /// list view is then not rebuilt.
        /// </summary>
        private void InitializeSupportedParamGrid(List<SupportedRowData> listofSupportedParameters)
        {

            try
            {
                if (supportedTable.Columns.Count > 0 && listofSupportedParameters != null)
                {
                    dictSupportedParaToRowindex = new Dictionary<string, int>();

                    int index = 0;
                    foreach (var param in listofSupportedParameters)
                    {
                        object[] row = new object[] { param.Selected, param.Code, param.LongLabel, param.BitLength, param.Address };
                        supportedTable.Rows.Add(row);
                        dictSupportedParaToRowindex.Add(param.Code, index);
                        index++;
                    }

                    // Appended before PopulateListView so that current parameters missing from the
                    // supported list still appear and can be checked.
                    PopulateInternalParameters(supportedTable);
                    PopulateListView(supportedTable, true);
                }
            }
            catch (Exception)
            {
                
            }

        }

        /// <summary>
        /// Adds every current parameter that has no row in supportedTable, marked Selected.
        /// FindRowInSupportedTable sets the table's DefaultView.RowFilter as a side effect, and
        /// that filter remains until SearchGrid replaces it.
        /// </summary>
        private void PopulateInternalParameters(DataTable supportedTable)
        {
         
            if (listofCurrentParameters != null)
            {
                foreach (var param in listofCurrentParameters)
                {
                    if (!FindRowInSupportedTable(param.Code))
                    {
                        object[] row = new object[] { true, param.Code, param.LongLabel, param.BitLength, param.Address };
                        if (!dictSupportedParaToRowindex.ContainsKey(param.Code))
                        {
                            supportedTable.Rows.Add(row);
                            // The stored value is the row count after the add, not the new row's
                            // zero-based position.
                            dictSupportedParaToRowindex.Add(param.Code, supportedTable.Rows.Count);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds one list view from a table: the all-parameters list when selectable is true,
        /// otherwise the selected list. Each row becomes one item with one subitem per remaining
        /// column, in table column order. The sorter is switched off while items are added and back
        /// on before a single Sort.
        /// </summary>
        private void PopulateListView(DataTable table, bool selectable)
        {
            userChecked = false;
            if (selectable)
            {
                lvAllParamters.Items.Clear();
                EnableSortingOnList(lvAllParamters, false);
                lvAllParamters.BeginUpdate();
                foreach (DataRow tablerow in table.Rows)
                {

                    if (selectable)
                    {

                        // The check column's text is blanked and the row's Selected value is not
                        // turned into a check state; only SelectSupportedParameters checks items,
                        // by code.
                        ListViewItem item = new ListViewItem(tablerow[Resources.COLUMN_SELECTED].ToString());

                        foreach (DataColumn col in table.Columns)
                        {

                            if (col.ColumnName == Resources.COLUMN_SELECTED)
                            {
                                item.Text = "";
                            }
                            else
                            {
                                item.SubItems.Add(tablerow[col.ColumnName].ToString());
                            }
                        }
                        // Rows from an exact-address search come in a table named
                        // "InternalParamTable"; their codes are remembered so the tag survives
                        // later rebuilds from other tables.
                        if (table.TableName == "InternalParamTable")
                        {
                            item.Tag = "Internal";
                            if (!InternalPrametersCodes.Contains(tablerow[CodeColumnIndex].ToString()))
                            {
                                InternalPrametersCodes.Add(tablerow[CodeColumnIndex].ToString());
                            }
                        }
                        else if (InternalPrametersCodes.Contains(tablerow[CodeColumnIndex].ToString()))
                        {
                            item.Tag = "Internal";
                        }
                        lvAllParamters.Items.Add(item);
                    }

                }
                // Checks the current parameters after all items exist and before EndUpdate.
                SelectSupportedParameters();
                lvAllParamters.EndUpdate();
                EnableSortingOnList(lvAllParamters, true);
                lvAllParamters.Sort();
                // Shows the sort icon for the remembered column and order, so a rebuild keeps the
                // user's last sort.
                lvAllParamters.SetSortIcon(allParameterSortColumn, allParameterSortOrder);
            }
            else
            {
                // The selected list is sorted only when it is sortable, so otherwise its item
                // order stays equal to the row order of currentTable.
                lvSelectedParamters.Items.Clear();
                EnableSortingOnList(lvSelectedParamters, false);
                lvSelectedParamters.BeginUpdate();
                foreach (DataRow tablerow in table.Rows)
                {
                    ListViewItem item = new ListViewItem(tablerow[Resources.COLUMN_CODE].ToString());
                    foreach (DataColumn col in table.Columns)
                    {
                        if (col.ColumnName != Resources.COLUMN_CODE)
                        {
                            item.SubItems.Add(tablerow[col.ColumnName].ToString());
                        }
                    }
                    lvSelectedParamters.Items.Add(item);
                }
                lvSelectedParamters.EndUpdate();
                EnableSortingOnList(lvSelectedParamters, true);
                if (currentParametersSortable)
                {
                    lvSelectedParamters.Sort();
                    lvSelectedParamters.SetSortIcon(selectedParameterSortColumn, selectedParameterSortOrder);
                }
            }
        }

        /// <summary>
        /// Sets the SortEnabled flag of the list's ColumnSorter. It does nothing when the list has
        /// no such sorter, as with a non-sortable selected list.
        /// </summary>
        private void EnableSortingOnList(ListView listView, bool state)
        {
            ColumnSorter colomnSorter = listView.ListViewItemSorter as ColumnSorter;
            if (colomnSorter != null)
            {
                colomnSorter.SortEnabled = state;
            }
        }

        /// <summary>
        /// Builds an empty table named "List" with one column per column description, in the same
        /// order. The Selected column is bool, defaults to false and is added only when selectable
        /// is true. The other columns are read-only strings whose Caption holds the mapped
        /// attribute. The method returns null when no column list was given.
        /// </summary>
        private DataTable CreateTableStructure(List<ColumnData> listofColumns, bool selectable)
        {
            DataTable table = null;
            if (listofColumns != null)
            {
                table = new DataTable("List");
                foreach (var columnDescriptionInformation in listofColumns)
                {
                    if (columnDescriptionInformation.Label.Equals(Resources.COLUMN_SELECTED))
                    {
                        if (selectable)
                        {
                            var col = new DataColumn(columnDescriptionInformation.Label, typeof(bool)) { Caption = columnDescriptionInformation.MappedPMAttribute, DefaultValue = false };
                            table.Columns.Add(col);
                        }
                    }
                    else
                    {
                        var col = new DataColumn(columnDescriptionInformation.Label, typeof(string)) { Caption = columnDescriptionInformation.MappedPMAttribute, ReadOnly = true };
                        table.Columns.Add(col);
                    }

                }

            }
            return table;
        }

        /// <summary>
        /// Adds list view columns named by their labels. The Selected column goes only into the
        /// all-parameters list. The other columns go into both lists, 10 pixels wider in the
        /// selected list, and into the search combo once each.
        /// </summary>
        private void DefineGridColumns(List<ColumnData> listofColumns)
        {
            if (listofColumns != null)
            {
                foreach (var columnDescriptionInformation in listofColumns)
                {
                    //Default Column width will be set by Dialog file itself only when column width in application is empty 
                    short index = 70;
                    // An empty or unparsable width falls back to 70. A width of "120" gives 120 in
                    // the all-parameters list and 130 in the selected list.
                    if (!short.TryParse(columnDescriptionInformation.ColumnWidth, out index))
                    {
                        index = 70;
                    }

                    if (columnDescriptionInformation.Label.Equals(Resources.COLUMN_SELECTED))
                    {
                        lvAllParamters.Columns.Add(columnDescriptionInformation.Label, index);
                    }
                    else
                    {
                        lvAllParamters.Columns.Add(columnDescriptionInformation.Label, index);
                        lvSelectedParamters.Columns.Add(columnDescriptionInformation.Label, index + 10);
                        if (!searchComboBox.Contains(columnDescriptionInformation))
                        {
                            searchComboBox.Add(columnDescriptionInformation);
                        }
                    }
                }
            }
        }
        #endregion

        #region Event Functions

        /// <summary>
        /// Marks the coming check change as user-driven and records its new state for
        /// lvAllParamters_ItemChecked.
        /// </summary>
        private void lvAllParamters_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            userChecked =true;
            itemChecked = e.NewValue;
        }

        /// <summary>
        /// Keeps the selected list in step with the checks. A new check adds the code to the
        /// selected list, currentTable and the dictionaries, unless the code is already present or
        /// the limit refuses it. An uncheck removes the code everywhere when it is allowed;
        /// otherwise the check is restored.
        /// </summary>
        private void lvAllParamters_ItemChecked(object sender, ItemCheckedEventArgs e) {
            
            if (userChecked)
            {
                string code = e.Item.SubItems[CodeColumnIndex].Text;
                if (itemChecked == CheckState.Checked)
                {
                    // Avoids adding a duplicate when the code is already in the selected list, for
                    // example when a current parameter is checked during a rebuild.
                    if (lvSelectedParamters.Items.Count == 0 || lvSelectedParamters.FindItemWithText(code, true, 0, false) == null)
                    {
                        // The limit is only checked when MaxAllowed was positive.
                        if(setSelectionLimit && !IsCheckAllowed(e.Item.SubItems[BitLengthColumnIndex].Text))
                        {
                            selectLmitReached = true;
                            // The flag is cleared before the item is unchecked, so the item ends
                            // unchecked with nothing added and a limit message shown.
                            userChecked = false;
                            e.Item.Checked = false;
                            ShowInfoMessage(Resources.MAX_LIMIT_REACHED);
                            return;
                        }
                        HideInfoMessage();
                        ListViewItem item = new ListViewItem(code);
                        item.SubItems.Add(e.Item.SubItems[LongLabelColumnIndex].Text);
                        item.SubItems.Add(e.Item.SubItems[BitLengthColumnIndex].Text);
                        item.SubItems.Add(e.Item.SubItems[LogicalAddressColumnIndex].Text);
                        lvSelectedParamters.Items.Add(item);

                        object[] row = new object[] { e.Item.SubItems[CodeColumnIndex].Text, e.Item.SubItems[LongLabelColumnIndex].Text, e.Item.SubItems[BitLengthColumnIndex].Text, e.Item.SubItems[LogicalAddressColumnIndex].Text }; 
                                                   
                        if (currentTable != null && dictCurrentParaToRowindex != null)
                        {
                            currentTable.Rows.Add(row);
                            dictCurrentParaToRowindex.Add(code, currentTable.Rows.Count);

                            // An "Internal" item from an address search is also added to
                            // supportedTable, so it stays listed when the list is rebuilt from
                            // that table by a later search.
                            if (e.Item.Tag != null && e.Item.Tag.ToString() == "Internal" && dictSupportedParaToRowindex != null && !dictSupportedParaToRowindex.ContainsKey(code))
                            {
                                object[] intRow = new object[] { true, code, e.Item.SubItems[LongLabelColumnIndex].Text, e.Item.SubItems[BitLengthColumnIndex].Text, e.Item.SubItems[LogicalAddressColumnIndex].Text };
                                supportedTable.Rows.Add(intRow);
                                dictSupportedParaToRowindex.Add(code, supportedTable.Rows.Count);
                            }

                            if (newParameterCount < maxParameterAllowed)
                            {
                                newParameterCount++;
                            }
                            // Recomputed after the row has been added, so count mode already sees
                            // the new row count.
                            maxParameterSelectable = ComputeMaxParameterSelectable(e.Item.SubItems[BitLengthColumnIndex].Text, true);
                        }
                    }
                }
                else if (currentParametersMutable || !(listofCurrentParameters.Find(delegate(RowData p) { return p.Code == code; }) != null))
                {
                    // Runs on an uncheck when current parameters are mutable, or when the code was
                    // not in the initial current list. It removes the selected-list item, its
                    // currentTable row and its dictionary entry, and for an "Internal" item also
                    // its supportedTable row.
                    ListViewItem item = lvSelectedParamters.Items.Count > 0 ? lvSelectedParamters.FindItemWithText(code, true, 0, false) : null;
                    if (item != null)
                    {
                        item.Remove();
                        RemoveRowFromTable(currentTable, code);

                        if (dictCurrentParaToRowindex.ContainsKey(code))
                        {
                            dictCurrentParaToRowindex.Remove(code);

                            if (e.Item.Tag != null && e.Item.Tag.ToString() == "Internal" && dictSupportedParaToRowindex.ContainsKey(code))
                            {
                                RemoveRowFromTable(supportedTable, code);
                                dictSupportedParaToRowindex.Remove(code);
                            }
                        }
                        if (newParameterCount > 0)
                        {
                            newParameterCount--;
                        }

                        // Clears the limit flag once the session count drops below the remaining
                        // capacity.
                        if (newParameterCount < maxParameterSelectable)
                        {
                            selectLmitReached = false;
                        }

                        // Column 2 of the removed selected-list item holds the bit length, which
                        // is given back to the capacity.
                        maxParameterSelectable = ComputeMaxParameterSelectable(item.SubItems[2].Text, false);
                    }
                }
                else 
                {
                    // Unchecking an initial current parameter while current parameters are not
                    // mutable is undone here, so that parameter cannot be removed.
                    userChecked = false;
                    e.Item.Checked = true;
                }
                // Cleared after every handled change, so the next change needs a fresh ItemCheck
                // or mouse-down.
                userChecked = false;
            }
        }

        /// <summary>
        /// Count mode allows a check while any capacity remains. Bit-length mode allows it when the
        /// capacity left after subtracting the parameter's units is at least zero. With 1 unit
        /// left, a 32-bit parameter gives -1 and is refused, a 16-bit one gives 0 and is allowed,
        /// and an 8-bit one uses 0 units and is allowed.
        /// </summary>
        private bool IsCheckAllowed(string bitLength)
        {
            bool isAllowed = false;
            int parameterBitLength = 0;
            if(!checkSelectionLimitByBitLength)
            {
                isAllowed = maxParameterSelectable > 0;
            }
            else
            {
                int.TryParse(bitLength, out parameterBitLength);
                isAllowed = (this.maxParameterSelectable - (parameterBitLength / MinParamDataSize)) > -1;
            }
            return isAllowed;
        }
        /// <summary>
        /// Removes every row whose code equals the given code, using a DataTable.Select equality
        /// filter with quotes escaped.
        /// </summary>
        private void RemoveRowFromTable(DataTable table, string code)
        {
            string filter = string.Format(Resources.COLUMN_CODE +" = '{0}'", EscapeFilterValue(code));
            DataRow[] rows = table.Select(filter);
            foreach (DataRow row in rows)
            {
                table.Rows.Remove(row);
            }
        }

        /// <summary>
        /// Doubles single quotes, as DataColumn expression string literals require, so "a'b"
        /// becomes "a''b". A null value becomes an empty string.
        /// </summary>
        private static string EscapeFilterValue(string value)
        {
            return value == null ? string.Empty : value.Replace("'", "''");
        }

        /// <summary>
        /// After escaping quotes, wraps the LIKE wildcards *, % and the brackets in brackets so
        /// they match literally. For example, "50%" becomes "50[%]".
        /// </summary>
        private static string EscapeLikeValue(string value)
        {
            StringBuilder builder = new StringBuilder();
            foreach (char character in EscapeFilterValue(value))
            {
                if (character == '*' || character == '%' || character == '[' || character == ']')
                {
                    builder.Append('[').Append(character).Append(']');
                }
                else
                {
                    builder.Append(character);
                }
            }
            return builder.ToString();
        }
        
        /// <summary>
        /// Clicking the current sort column flips its order; clicking another column sorts it
        /// ascending. The sorter and the remembered column and order are updated together, so later
        /// rebuilds in PopulateListView keep the user's choice.
        /// </summary>
        private void lvAllParamters_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            if (allParameterListColumnSorter != null)
            {
                if (e.Column == allParameterListColumnSorter.SortColumn)
                {
                    if (allParameterListColumnSorter.Order == SortOrder.Ascending)
                    {
                        allParameterListColumnSorter.Order = allParameterSortOrder = SortOrder.Descending;
                    }
                    else
                    {
                        allParameterListColumnSorter.Order = allParameterSortOrder = SortOrder.Ascending;
                    }
                }
                else
                {
                    allParameterListColumnSorter.SortColumn = allParameterSortColumn = e.Column;
                    allParameterListColumnSorter.Order = allParameterSortOrder = SortOrder.Ascending;
                    lvAllParamters.SetSortIcon(e.Column, SortOrder.Ascending);
                }
                lvAllParamters.Sort();
                lvAllParamters.SetSortIcon(allParameterSortColumn, allParameterSortOrder);
            }
        }

        /// <summary>
        /// Sets supportedTable's row filter from the search text, or clears it when the text is
        /// empty. In exact-address mode it asks the presenter for the parameter at the typed
        /// address and shows that single result; otherwise it shows the filtered rows. An empty
        /// result only shows a message and leaves the list as it was. Any exception is caught and
        /// ignored.
        /// </summary>
        private void SearchGrid()
        {
            try
            {
                if (!string.IsNullOrEmpty(txtSearchBox.Text))
                {
                    supportedTable.DefaultView.RowFilter = GetRowFilter();
                }
                else
                {
                    supportedTable.DefaultView.RowFilter = string.Empty;
                }
                if (cbExactAddress.Checked)
                {
                    ushort logicalAddress;
                    // The address must parse as a ushort, 0 to 65535; anything else shows the
                    // invalid-address message.
                    if(ushort.TryParse(txtSearchBox.Text,out logicalAddress))                     
                    {
                        var address = AddressSearch(logicalAddress);
                        if(address != null && address.Length == 4)
                        {
                            if(address[0] == "true")
                            {
                                HideInfoMessage();
                                DataTable table = CreateTableStructure(listofColumns, true);
                                // This table name makes PopulateListView tag the item "Internal"
                                // and remember its code.
                                table.TableName = "InternalParamTable";
                                if (table != null)
                                {
                                    // Row layout: Selected false, then the code, long label and
                                    // bit length from the lookup, then the typed address.
                                    table.Rows.Add(new object[] { false, address[1], address[2], address[3], logicalAddress });
                                    PopulateListView(table, true);
                                }
                            }
                            else
                            {
                                ShowInfoMessage(Resources.ADDRESS_MATCH_NOT_FOUND);
                            }

                        }
                    }
                    else
                    {
                        ShowInfoMessage(Resources.INVALID_ADDRESS);
                    }
                }
                else
                {
                    // ToTable copies only the rows that pass the row filter just set.
                    DataTable filteredTable = supportedTable.DefaultView.ToTable();
                    if (filteredTable != null && filteredTable.Rows.Count > 0)
                    {
                        PopulateListView(supportedTable.DefaultView.ToTable(), true);
                    }
                    else
                    {
                        ShowInfoMessage(Resources.SEARCH_NOT_FOUND);
                    }
                }
            }
            catch (Exception)
            {
                
            }

        }

        private void HideInfoMessage()
        {
            lblDialogInfo.Visible = false;
            lblDialogInfo.Text = "";
        }

        private void ShowInfoMessage(string message)
        {
            lblDialogInfo.Visible = true;
            lblDialogInfo.Text = message;
        }

        /// <summary>
        /// Returns four strings. Slot 0 is "true" when the presenter replied with a string array,
        /// and slots 1 to 3 then hold that array's first three values: code, long label and bit
        /// length. Without a presenter, or with any other reply, slot 0 is "false" and slot 1 holds
        /// a fixed message.
        /// </summary>
        public string[] AddressSearch(ushort address)
        {
            string[] results = new string[4];
            results[1] = "Not a Valid address";
            results[0] = "false";
            if (_hmiPresenter != null)
            {
                object[] paramaters = new object[1] { address };
                var rowData = _hmiPresenter.SendPerformActionRequest("GetParameterByAddress", paramaters);
                if (rowData is string[])
                {
                    string[] values = rowData as string[];
                    results[1] = values[0];
                    results[2] = values[1];
                    results[3] = values[2];
                    results[0] = "true";
                }
            }
            return results;
        }

        /// <summary>
        /// With "All" selected, builds a LIKE test for every column except Selected, joined by OR.
        /// For columns Code and Label and the text "ab", it gives "[Code] Like '%ab%' OR [Label]
        /// Like '%ab%'". Otherwise the combo text is used as the column name, which works because
        /// the combo shows each column's Label, and CreateTableStructure names columns by Label.
        /// </summary>
        private string GetRowFilter()
        {
            string filter = string.Empty;
            if (cboSearchList.Text != null)
            {
                if (cboSearchList.Text.Equals(Resources.SEARCH_COMBOBOXITEM_ALL))
                {
                    StringBuilder builder = new StringBuilder();
                    foreach (DataColumn column in supportedTable.Columns)
                    {
                        if (column.ColumnName != Resources.COLUMN_SELECTED)
                        {
                            builder.Append(string.Format("[{0}] Like '%{1}%'", column.ColumnName, EscapeLikeValue(txtSearchBox.Text)));
                            builder.Append(" OR ");
                        }
                    }
                    if (!string.IsNullOrEmpty(builder.ToString()))
                    {
                        // Drops the trailing " OR ", which is four characters.
                        builder = builder.Remove(builder.ToString().LastIndexOf(" OR "), 4);
                        filter = builder.ToString();
                    }
                }
                else
                {
                    filter = string.Format("[{0}] Like '%{1}%'", cboSearchList.Text, EscapeLikeValue(txtSearchBox.Text));
                }
            }
            return filter;
        }

        /// <summary>
        /// Reports whether supportedTable has a row with this code by setting its DefaultView row
        /// filter. That filter remains in place afterwards.
        /// </summary>
        private bool FindRowInSupportedTable(string code)
        {
            string searchFilter=string.Empty;
            searchFilter = string.Format("["+Resources.COLUMN_CODE+"]= '{0}'", EscapeFilterValue(code));
            if (supportedTable != null)
            {
                supportedTable.DefaultView.RowFilter = searchFilter;
            }
            return supportedTable.DefaultView.Count > 0;
        }
        /// <summary>
        /// The sorter is disabled around the move so the list keeps the moved position.
        /// </summary>
        private void OnMoveUpButtonClick(object sender, EventArgs e)
        {
            EnableSortingOnList(lvSelectedParamters, false);
            MoveItem(-1);
            EnableSortingOnList(lvSelectedParamters, true);
        }

        private void OnMoveDownButtonClick(object sender, EventArgs e)
        {
            EnableSortingOnList(lvSelectedParamters, false);
            MoveItem(+1);
            EnableSortingOnList(lvSelectedParamters, true);
        }

        /// <summary>
        /// Moves the selected item one step up (-1) or down (+1) and keeps currentTable rows in the
        /// same order as the list items. The row values are copied into a new row before the
        /// original is removed, then inserted at the target index. The list item is rebuilt from
        /// that row and inserted at the same index, and the dictionary values of the two swapped
        /// codes are exchanged. For example, moving index 2 up puts it at 1 and shifts the item at
        /// 1 to 2.
        /// </summary>
        private void MoveItem(int direction)
        {
            
            // The move buttons are enabled only with exactly one selected item; see
            // UpdateButtonStatus.
            if ((lvSelectedParamters.SelectedItems == null) || (lvSelectedParamters.SelectedItems.Count < 0))
                return;

            int initialIndex = lvSelectedParamters.SelectedItems[0].Index;
            int nextIndex = lvSelectedParamters.SelectedItems[0].Index + direction;
            // A move past either end is ignored.
            if (nextIndex < 0 || nextIndex >= lvSelectedParamters.Items.Count)
                return;

            string currentItemCode= lvSelectedParamters.SelectedItems[0].SubItems[SelectedListCodeColumnIndex].Text;
            string filter = string.Format(Resources.COLUMN_CODE +" = '{0}'", EscapeFilterValue(currentItemCode));
            DataRow[] rows = currentTable.Select(filter);
            DataRow rowToMove = currentTable.NewRow(); 
            rowToMove.ItemArray = rows[0].ItemArray;
            //updating the rowindex value of dictionary items swept during while moving up or down
            if (lvSelectedParamters.Items[initialIndex].SubItems[SelectedListCodeColumnIndex] != null)
                dictCurrentParaToRowindex[lvSelectedParamters.Items[initialIndex].SubItems[SelectedListCodeColumnIndex].Text] = nextIndex;
            if (lvSelectedParamters.Items[nextIndex].SubItems[SelectedListCodeColumnIndex] != null)
                dictCurrentParaToRowindex[lvSelectedParamters.Items[nextIndex].SubItems[SelectedListCodeColumnIndex].Text] = initialIndex;

            currentTable.Rows.Remove(rows[0]);

            if (lvSelectedParamters.Items.Count > 0)
            {
                lvSelectedParamters.FindItemWithText(currentItemCode, true, 0, false).Remove();
            }
            
            currentTable.Rows.InsertAt(rowToMove, nextIndex);

            ListViewItem item = new ListViewItem(rowToMove[Resources.COLUMN_CODE].ToString());
            foreach (DataColumn col in currentTable.Columns)
            {
                if (col.ColumnName != Resources.COLUMN_CODE)
                {
                    item.SubItems.Add(rowToMove[col.ColumnName].ToString());
                }
            }
           
            lvSelectedParamters.Items.Insert(nextIndex, item);

            // Moves the selection to the item's new position; initialIndex now holds the
            // neighbour.
            lvSelectedParamters.Items[initialIndex].Selected = false;
            lvSelectedParamters.SelectedItems.Clear();
            lvSelectedParamters.Items[nextIndex].Selected = true;
            
            UpdateButtonStatus();
        }

        /// <summary>
        /// Both buttons share this handler. Close stores the selection and Cancel stores a cancel
        /// marker in slot 0 of Result, and the dialog closes in both cases.
        /// </summary>
        private void OnCloseCancelButtonClick(object sender, EventArgs e)
        {
            var button = sender as Button;
            if (button == btnClose)
            {
                ValidateTheDialog();
            }
            else if (button == btnCancel)
            {
                CancelDialog();
            }

            CloseDialogBox();
        }

        /// <summary>
        /// Resets the search text, the combo (to "All") and the address option, then reruns the
        /// search. With empty text the filter is cleared and the full supported list is shown
        /// again.
        /// </summary>
        private void btnClear_Click(object sender, EventArgs e)
        {
            txtSearchBox.Text=string.Empty;
            cboSearchList.SelectedIndex = 0;
            cbExactAddress.Checked = false;
            HideInfoMessage();
            SearchGrid();
        }

        private void OnFindNextButtonClick(object sender, EventArgs e)
        {
            SearchGrid();
        }

        /// <summary>
        /// Enables Find Next only for text that is not blank. Showing an empty message leaves the
        /// info label visible with no text.
        /// </summary>
        private void OnSearchBoxTextChanged(object sender, EventArgs e)
        {
            var textbox = sender as TextBox;
            if (textbox != null)
            {
                textbox.ForeColor = Color.Black;
                btnFindNext.Enabled = !string.IsNullOrEmpty(textbox.Text.Trim());
                ShowInfoMessage(string.Empty);
            }
        }

        private void OnSearchBoxKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Return)
            {
                SearchGrid();
            }
        }

        /// <summary>
        /// Collects the codes in the order currently shown in the selected list, which reflects any
        /// sort or manual reorder.
        /// </summary>
        private void ValidateTheDialog()
        {
            List<string> selectedparameterCodes = new List<string>(lvSelectedParamters.Items.Count);
            foreach (ListViewItem row in lvSelectedParamters.Items)
            {
                selectedparameterCodes.Add(row.SubItems[SelectedListCodeColumnIndex].Text);
            }
            ((object[])Result)[0] = new object[] { selectedparameterCodes, "OK" };
        }

        private void CancelDialog()
        {
            ((object[])Result)[0] = new object[] { "Cancel" };
        }

        /// <summary>
        /// Up is enabled unless the selected item is first, and Down unless it is last. With no
        /// selection, both are disabled; the list allows at most one selected item.
        /// </summary>
        private void UpdateButtonStatus()
        {
            // Block add/remove
            if (supportsBlockAddRemove)
            {
                btnAdd.Enabled = selectedRowIndex.Count >= 1;
                btnRemove.Enabled = dictCurrentParaToRowindex.Count >= 1;
            }

            // Reorder
            if (supportsReorder)
            {
                if (lvSelectedParamters.SelectedItems.Count == 1)
                {
                    btnMoveUp.Enabled = (lvSelectedParamters.SelectedItems[0].Index > 0) && (lvSelectedParamters.Items.Count > 1);
                    btnMoveDown.Enabled = lvSelectedParamters.SelectedItems[0].Index < lvSelectedParamters.Items.Count - 1;
                }
                else
                {
                    btnMoveUp.Enabled = btnMoveDown.Enabled = false;
                }
            }
        }
        private void lvSelectedParamters_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateButtonStatus();
        }

        private void cboSearchList_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The exact-address option is offered only when the chosen column's mapped attribute
            // equals the address entry and the settings allow internal parameters.
            cbExactAddress.Visible = cboSearchList.SelectedValue.ToString() == Resources.SEARCH_MBADDRESS && allowInternalParameters;
            HideInfoMessage();
        }

        private void lvAllParamters_MouseDown(object sender, MouseEventArgs e)
        {
            // A left click on an item counts as a user check change for
            // lvAllParamters_ItemChecked.
            if ((e.Button == MouseButtons.Left) && lvAllParamters.GetItemAt(e.X, e.Y) != null)
                userChecked = true;
        }

        /// <summary>
        /// Same toggle logic as the all-parameters list. It has an effect only when current
        /// parameters are sortable, since only then does the sorter exist.
        /// </summary>
        private void lvSelectedParamters_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            if (selectedParameterListColumnSorter != null)
            {
                if (e.Column == selectedParameterListColumnSorter.SortColumn)
                {
                    if (selectedParameterListColumnSorter.Order == SortOrder.Ascending)
                    {
                        selectedParameterListColumnSorter.Order = selectedParameterSortOrder = SortOrder.Descending;
                    }
                    else
                    {
                        selectedParameterListColumnSorter.Order = selectedParameterSortOrder = SortOrder.Ascending;
                    }
                }
                else
                {
                    selectedParameterListColumnSorter.SortColumn = selectedParameterSortColumn = e.Column;
                    selectedParameterListColumnSorter.Order = selectedParameterSortOrder = SortOrder.Ascending;
                    lvSelectedParamters.SetSortIcon(e.Column, SortOrder.Ascending);
                }
                lvSelectedParamters.Sort();
                lvSelectedParamters.SetSortIcon(selectedParameterSortColumn, selectedParameterSortOrder);
            }
        }
        #endregion


    }
}
