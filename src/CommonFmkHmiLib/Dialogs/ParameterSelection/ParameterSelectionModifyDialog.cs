namespace CommonFmkHmiLib.Dialogs.ParameterSelection
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Text;
    using System.Windows.Forms;
    using CommonFmkHmiLib.Controls;
    using GUILibraryInterfaces.DataObjects.ParameterSelection;
    using GUILibraryInterfaces.DialogBox;
    using GUILibraryInterfaces.UIPresenter;

    /// <summary>
    /// Custom Dialog Box to provide Parameter selection options to user.
    /// </summary>    
    public partial class ParameterSelectionModifyDialog : PSDialogBoxGeneric
    {
        /// <summary>
        /// The parameter value for the dummy entry ("-").
        /// </summary>
        private const string DummyRowParamId = "-";

        /// <summary>
        /// Index of the selection column in the list view.
        /// </summary>
        private const int selectColumnIndex = 0;

        /// <summary>
        /// Index of the code column in the list view.
        /// </summary>
        private const int CodeColumnIndex = 1;

        /// <summary>
        /// Index of the long label column in the list view.
        /// </summary>
        private const int LongLabelColumnIndex = 2;

        /// <summary>
        /// Index of the bit length column in the list view.
        /// </summary>
        private const int BitLengthColumnIndex = 3;

        /// <summary>
        /// Index of the logical address column in the list view.
        /// </summary>
        private const int LogicalAddressColumnIndex = 4;

        /// <summary>
        /// Minimum data size of a parameter in bits.
        /// </summary>
        private const int MinParamDataSize = 16;

        /// <summary>
        /// Variable holding the presenter object.
        /// </summary>
        private ParamSelectionModifyHmiPresenter _hmiPresenter;

        /// <summary>
        /// Variable holding the index of the current focused row in all parameter.
        /// </summary>
        private int allParametersFocusIndex;

        /// <summary>
        /// Variable holding the sort column index.
        /// </summary>
        private int allParameterSortColumn;

        /// <summary>
        /// Variable holding the sort order.
        /// </summary>
        private SortOrder allParameterSortOrder = SortOrder.Descending;
        
        /// <summary>
        /// Number of internal parameters.
        /// </summary>
        private IList<string> InternalPrametersCodes = new List<string>();

        /// <summary>
        /// List holding the all the selected rows indices.
        /// </summary>
        private List<int> selectedRowIndex = new List<int>();
        
        /// <summary>
        /// Variable holding the index of the current focused row in selected parameter.
        /// </summary>
        private int selectedParametersFocusIndex;
        
        /// <summary>
        /// Variable holding the count of number of parameter allowed.
        /// </summary>
        private int maxParameterAllowed;
        private int maxParameterSelectable;

        /// <summary>
        /// Variable holding the number of new parameters added.
        /// </summary>
        private int newParameterCount;

        /// <summary>
        /// Flag indicating selection limit reached
        /// </summary>
        private bool selectLmitReached;

        /// <summary>
        /// Flag indicating whether there is any limit set for parameter selection
        /// </summary>
        private bool setSelectionLimit;

        /// <summary>
        /// Flag indicating whether the dialog is initializing or not.
        /// </summary>
        private bool isInitializing;

        /// <summary>
        /// Flag indicating whether the block add/remove is supported.
        /// </summary>
        private bool supportsBlockAddRemove;

        /// <summary>
        /// Flag indicating whether the parameter reorder is supported.
        /// </summary>
        private bool supportsReorder;

        /// <summary>
        /// Flag indicating whether check is user initialized or not.
        /// </summary>
        private bool userChecked;

        /// <summary>
        /// Flag indicating whether the list of internal parameters to be allowed for selection
        /// </summary>
        private bool allowInternalParameters;

        /// <summary>
        /// Flag indicating whether the selection is to be limited by bit-Length(for variant model)
        /// </summary>
        private bool checkSelectionLimitByBitLength;

        /// <summary>
        /// List containing the list of supported parameters from the communication genericdata group.
        /// </summary>      
        private List<SupportedRowData> listofSupportedParameters;

        /// <summary>
        /// List containing the list of current parameters.
        /// </summary>
        private List<RowData> listofCurrentParameters;

        /// <summary>
        /// List containing the list of column definitions.
        /// </summary>
        private List<ColumnData> listofColumns;

        /// <summary>
        /// Dictionary containing the mapping of parameter code to row index in supported parameter grid.
        /// </summary>
        private Dictionary<string, int> dictSupportedParaToRowindex;

        /// <summary>
        /// Dictionary containing the mapping of parameter code to row index in selected parameter grid.
        /// </summary>
        private Dictionary<string, int> dictCurrentParaToRowindex;

        //List holding the columns which physiacally present in the data.
        private List<ColumnData> searchComboBox = new List<ColumnData>();

        private DataTable supportedTable;
        private CheckState itemChecked;

        /// <summary>
        /// Variable holding the parameter selection column sorter.
        /// </summary>
        private ColumnSorter allParameterListColumnSorter;

        /// <summary> 
        /// Variable holding selected parameter id
        /// </summary>
        private string currSelectedParameterId = string.Empty;

        /// <summary>
        /// Variable holding the new selected parameter id.
        /// </summary>
        private string newSelectedParameterId = string.Empty;

        /// <summary>
        /// Flag indicating whether the check is in progress or not.
        /// </summary>
        private bool isChecking = false;
        
        /// <summary>
        /// Initializes a new instance of the parameter selection modify dialog.
        /// </summary>
        public ParameterSelectionModifyDialog()
        {
            this.InitializeComponent();            
        }
        
        /// <summary>
        /// Initialize the presenter.
        /// </summary>
        /// <param name="id">Unique Id of the presenter component from the interface side.</param>
        /// <returns>Instance of the DialogHmiPresenter.</returns>
        public override HMIPresenter CreateHMIPresenter(string id)
        {
            _hmiPresenter = new ParamSelectionModifyHmiPresenter(id, this);
            return _hmiPresenter;
        }
                
        /// <summary>
        /// Method to set the user data.
        /// </summary>
        /// <param name="userData">Object for user data.</param>
        public override void SetUserData(params object[] userData)
        {                      
            // Marks the whole setup below as initialization; the flag is cleared only at the end
            // of this method, including when no settings object is passed.
            this.isInitializing = true;
            base.SetUserData(userData);
            if (userData != null && userData.Length > 0 && userData[0] is ParameterSelectionDialogSettings)
            {
                ParameterSelectionDialogSettings settingsData = userData[0] as ParameterSelectionDialogSettings;
                if (this._hmiPresenter != null)
                {
                    this.listofSupportedParameters = this._hmiPresenter.SendPerformActionRequest("SupporteParameters", settingsData.SupportedParamtersGroup) as List<SupportedRowData>;
                    this.listofCurrentParameters = this._hmiPresenter.SendPerformActionRequest("CurrentParameters", settingsData.CurrentParamtersGroup) as List<RowData>;
                    this.listofColumns = this._hmiPresenter.SendPerformActionRequest("GetColumnList", string.Empty) as List<ColumnData>;
                    this.maxParameterAllowed = settingsData.MaxAllowed;
                    // A configured maximum of -1 or lower means no selection limit, so
                    // IsCheckAllowed is never consulted in ItemCheck.
                    this.setSelectionLimit = this.maxParameterAllowed > -1 ? true : false;
                    this.allowInternalParameters = settingsData.AllowInternalParameters;
                    
                    // Set the sorter.
                    this.allParameterListColumnSorter = new ColumnSorter { SortColumn = this.allParameterSortColumn, Order = this.allParameterSortOrder };
                    // The sorter is attached before any rows are loaded so that PopulateListView
                    // can switch it off while filling and sort once at the end.
                    this.lvAllParamters.ListViewItemSorter = this.allParameterListColumnSorter;
                    this.lvAllParamters.Sorting = this.allParameterSortOrder;
                    this.currSelectedParameterId = settingsData.SelectedParameterId;
                    
                    // Column definitions must exist before the table and list view are filled.
                    // DefineGridColumns also collects the searchable columns for the combo box.
                    this.DefineGridColumns(this.listofColumns);
                    this.supportedTable = CreateTableStructure(this.listofColumns, true);                    
                    this.InitializeSupportedParamGrid(this.listofSupportedParameters);
                    // Add all value to the combobox data source.
                    if (this.searchComboBox.Count > 0)
                    {
                        // "All" is inserted at index 0, which btnClear_Click relies on when it
                        // resets the search column with SelectedIndex = 0.
                        this.searchComboBox.Insert(0, new ColumnData { Label = Properties.Resources.SEARCH_COMBOBOXITEM_ALL, MappedPMAttribute = Properties.Resources.SEARCH_COMBOBOXITEM_ALL });
                        this.cboSearchList.DataSource = this.searchComboBox;
                        this.cboSearchList.DisplayMember = "Label";
                        this.cboSearchList.ValueMember = "MappedPMAttribute";
                    }

                    this.checkSelectionLimitByBitLength = settingsData.SelectionLimitByBitLength;
                    // The dummy id "-" means a new parameter is being added. Any other id means
                    // that parameter is being replaced.
                    bool isReplace = !settingsData.SelectedParameterId.Equals(DummyRowParamId);
                    // This runs after the grid is filled, but it reads only the current parameter
                    // list, not the grid contents.
                    this.maxParameterSelectable = this.InitializeMaxSelectableParameters(isReplace);
                }               
                
            }

            this.isInitializing = false;
        }

        /// <summary>
        /// Initialize the max number of selectable parameters.
        /// </summary>
        /// <param name="isReplace">True if the selection is for replace.</param>
        private int InitializeMaxSelectableParameters(bool isReplace)
        {
            int bitLength = 0;
            if (!this.checkSelectionLimitByBitLength)
            { 
                bitLength = this.maxParameterAllowed;
            }
            else
            {
                int maxSelectableParameter = this.maxParameterAllowed;
                // # of parameters allowed(max 32bit)- params selected
                int numOfParametersAllowed = 32 - this.GetParameterCountFromBitLenght();
                // Allowed param count less than configured max param count  and not in replace mode.
                if (maxSelectableParameter > numOfParametersAllowed && !isReplace)
                {
                    bitLength = numOfParametersAllowed;
                }
                else
                {
                    bitLength = maxSelectableParameter;
                }
            }

            return bitLength;
        }

        /// <summary>
        /// Calculates the maximum selectable parameter count
        /// </summary>
        /// <param name="bitLength">bit length of the checked parameter</param>
        /// <param name="isChecked">true if itemcheck</param>
        /// <returns>integer value of the max selectable param count</returns>
        private int ComputeMaxParameterSelectable(string bitLength, bool isChecked)
        {
            int maxCount = 0;
            int intbitLngth = 0;
            if(supportedTable != null)
            {
                if (!this.checkSelectionLimitByBitLength)
                {
                    this.maxParameterSelectable = this.maxParameterAllowed;
                }
                else
                {
                    // A non-numeric bit length parses as 0, so it neither consumes nor frees
                    // budget.
                    int.TryParse(bitLength, out intbitLngth);
                    if (isChecked)
                    {
                        // Integer division: a 24-bit parameter counts as 1 unit, and anything
                        // under 16 bits counts as 0.
                        maxCount = this.maxParameterSelectable - intbitLngth / MinParamDataSize;
                    }
                    else
                    {
                        maxCount = maxParameterSelectable + intbitLngth / MinParamDataSize;
                    }
                }
            }
            return maxCount;
        }

        /// <summary>
        /// Gets the parameter count from bit length
        /// </summary>
        /// <returns>integer value of param count</returns>
        private int GetParameterCountFromBitLenght()
        {
            int paramCount = 0;
            int intBitLegth = 0;
            if (this.listofCurrentParameters != null)
            {
                foreach (var param in listofCurrentParameters)
                {
                    int.TryParse(param.BitLength, out intBitLegth);
                    paramCount += intBitLegth / MinParamDataSize;
                }
            }
            return paramCount;
        }

        /// <summary>
        /// Initialize the supported grid.
        /// </summary>
        /// <param name="listofSupportedParameters">Instance of supported parameter list.</param>
        private void InitializeSupportedParamGrid(List<SupportedRowData> listofSupportedParameters)
        {
            try
            {                
                if (this.supportedTable.Columns.Count > 0 && listofSupportedParameters != null)
                {
                    this.dictSupportedParaToRowindex = new Dictionary<string, int>();
                    int rowIndex = 0; // 0 based index for data rows in the grid.
                    foreach (SupportedRowData rowData in listofSupportedParameters)
                    {
                        // When the current list is null, no supported row is added at all.
                        if (this.listofCurrentParameters != null)
                        {
                            if ((this.listofCurrentParameters.Find((RowData cp) => 
                                cp.Code == rowData.Code) == null) ||
                                (rowData.Code.Equals(currSelectedParameterId)))
                            {
                                object[] dataRow = { rowData.Selected, rowData.Code, rowData.LongLabel, rowData.BitLength, rowData.Address };
                                this.supportedTable.Rows.Add(dataRow);
                                // Dictionary.Add throws on a duplicate code. Any exception in this
                                // method is shown in the info label, and the grid may be left partly filled.
                                this.dictSupportedParaToRowindex.Add(rowData.Code, rowIndex);
                                rowIndex++;
                            }
                        }
                    }
                    //Populate the additional parameters from the internal data
                    this.PopulateInternalParameters(this.supportedTable);

                    // The list view is built from the table once both sources are in.
                    this.PopulateListView(this.supportedTable);
                }

            }
            catch (Exception ex)
            {
                this.ShowInfoMessage(ex.Message);
            }
        }

        /// <summary>
        /// Populate the additional parameters from the internal data
        /// </summary>
        /// <param name="supportedTable">Instance of supported table.</param>
        private void PopulateInternalParameters(DataTable supportedTable)
        {
            foreach (RowData rowData in this.listofCurrentParameters)
            {
                // FindRowInSupportedTable leaves its code filter on the table's DefaultView.
                // SearchGrid always resets that filter before it reads the view.
                if (this.FindRowInSupportedTable(rowData.Code) == false && this.listofCurrentParameters != null)
                {
                    if ((this.listofCurrentParameters.Find((RowData cp) =>
                        cp.Code == rowData.Code) == null) ||
                        (rowData.Code.Equals(currSelectedParameterId)))
                    {
                        object[] dataRow = { true, rowData.Code, rowData.LongLabel, rowData.BitLength, rowData.Address };
                        if (!this.dictSupportedParaToRowindex.ContainsKey(rowData.Code))
                        {
                            supportedTable.Rows.Add(dataRow);
                            // The stored index is the row count after the add, one higher than the
                            // 0-based index used in InitializeSupportedParamGrid.
                            this.dictSupportedParaToRowindex.Add(rowData.Code, supportedTable.Rows.Count);
                        }
                    }
                }                
            }
        }

        /// <summary>
        /// Defines the table structure.
        /// </summary>
        /// <param name="listofColumns">List of column names.</param>
        /// <returns>Returns a data structure containing the column list.</returns>
        private DataTable CreateTableStructure(List<ColumnData> listofColumns, bool selectable)
        {
            DataTable table = null;
            if (listofColumns != null)
            {
                table = new DataTable("List");
                foreach (ColumnData column in listofColumns)
                {
                    // Columns are matched by label against the resource text, so the table column
                    // names are the display labels.
                    if (column.Label.Equals(Properties.Resources.COLUMN_SELECTED))
                    {
                        if (selectable)
                        {
                            DataColumn dataColumn = new DataColumn(column.Label, typeof(bool))
                            {
                                Caption = column.MappedPMAttribute,
                                DefaultValue = false                                
                            };
                            table.Columns.Add(dataColumn);
                        }                       
                    }
                    else
                    {
                        DataColumn dataColumn = new DataColumn(column.Label, typeof(string))
                        {
                            Caption = column.MappedPMAttribute,
                            ReadOnly = true
                        };
                        table.Columns.Add(dataColumn);
                    }
                }
            }

            return table;
         }

        /// <summary>
        /// Defines the grid columns.
        /// </summary>
        /// <param name="listofColumns">List of column names.</param>
        private void DefineGridColumns(List<ColumnData> listofColumns)
        {
            if (listofColumns != null)
            {
                foreach (ColumnData column in listofColumns)
                {
                    short colWidth = 70;
                    if (!short.TryParse(column.ColumnWidth, out colWidth))
                    {
                        colWidth = 70;
                    }
                    if (column.Label.Equals(Properties.Resources.COLUMN_SELECTED))
                    {
                        this.lvAllParamters.Columns.Add(column.Label, colWidth);
                    }
                    else
                    {                                         
                        this.lvAllParamters.Columns.Add(column.Label, colWidth);
                        
                        // List.Contains on ColumnData uses that type's equality. Repeated calls
                        // would otherwise add duplicate search choices.
                        if (!this.searchComboBox.Contains(column))
                        {
                            this.searchComboBox.Add(column);
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Occurs when the search text box text has changed.
        /// </summary>
        /// <param name="sender">Oject from where the events originates.</param>
        /// <param name="e">Event arguments.</param>
        private void OnSearchBoxTextChanged(object sender, EventArgs e)
        {
            if (sender is TextBox searchInputBox)
            {
                searchInputBox.ForeColor = Color.Black;
                // Whitespace-only text leaves Find Next disabled. Pressing Enter still searches
                // with that text.
                this.btnFindNext.Enabled = searchInputBox.Text.Trim().Length > 0;
                this.ShowInfoMessage(string.Empty);
            }
        }

        /// <summary>
        /// Occurs when a key is pressed on the search text box.
        /// </summary>
        /// <param name="sender">Oject from where the events originates.</param>
        /// <param name="e">Event arguments.</param>
        private void OnSearchBoxKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Return)
            {
                this.SearchGrid();
            }
        }

        /// <summary>
        ///  Occurs when a key is clear button pressed on the combo box.
        /// </summary>
        /// <param name="sender">Oject from where the events originates.</param>
        /// <param name="e">Event arguments.</param>
        private void btnClear_Click(object sender, EventArgs e)
        {
            this.txtSearchBox.Text = string.Empty;
            // Index 0 is the "All" entry inserted in SetUserData. This throws if the combo box was
            // never bound.
            this.cboSearchList.SelectedIndex = 0;
            this.cbExactAddress.Checked = false;
            this.HideInfoMessage();
            // With empty text, SearchGrid clears the filter and shows every row again.
            this.SearchGrid();            
        }

        /// <summary>
        /// Occurs when the Find Next button is clicked.
        /// </summary>
        /// <param name="sender">Oject from where the events originates.</param>
        /// <param name="e">Event arguments.</param>
        private void OnFindNextButtonClick(object sender, EventArgs e)
        {
            this.SearchGrid();
        }

        /// <summary>
        /// Occurs when the Close/Cancel button is clicked.
        /// </summary>
        /// <param name="sender">Oject from where the events originates.</param>
        /// <param name="e">Event arguments.</param>
        private void OnCloseCancelButtonClick(object sender, EventArgs e)
        {
            Button clickedButton = sender as Button;
            if(clickedButton == this.btnClose)
            {
                //Set ok Flag
                this.ValidateTheDialog();
            }
            else if(clickedButton == this.btnCancel)
            {
                //Set cancel flag.
                this.CancelDialog();
            }
            this.CloseDialogBox();
        }

        /// <summary>
        /// Validate the dialog.
        /// </summary>
        private void ValidateTheDialog()
        {
            List<string> checkedItems = new List<string>(this.lvAllParamters.CheckedItems.Count);
            foreach (ListViewItem item in this.lvAllParamters.CheckedItems)
            {
                checkedItems.Add(item.SubItems[CodeColumnIndex].Text);
            }
            object[] result = { checkedItems, "OK" };
            ((object[])this.Result)[0] = result;
        }

        /// <summary>
        /// Cancel the dialog.
        /// </summary>
        private void CancelDialog()
        {
            object[] result = { "Cancel" };
            ((object[])this.Result)[0] = result;
        }

        /// <summary>
        /// Search the grid.
        /// </summary>
        private void SearchGrid()
        {
            try
            {
                if(!string.IsNullOrEmpty(this.txtSearchBox.Text))
                {
                    // With text, the filter searches the chosen column, or all text columns.
                    this.supportedTable.DefaultView.RowFilter = this.GetRowFilter();
                }
                else
                {
                    this.supportedTable.DefaultView.RowFilter = string.Empty;
                }

                // The filtered view is copied so that an empty result can fall back to the
                // exact-address lookup without changing the grid.
                DataTable matchingTypeTable = this.supportedTable.DefaultView.ToTable();
                if (matchingTypeTable != null && matchingTypeTable.Rows.Count>0)
                {
                  this.PopulateListView(this.supportedTable.DefaultView.ToTable());
                }
                else if (this.cbExactAddress.Checked)
                {  
                    if (ushort.TryParse(this.txtSearchBox.Text, out ushort address))
                    {
                       string[] message= this.AddressSearch(address);
                       // AddressSearch always returns 4 entries. Slot 0 is "true" or "false", and
                       // slots 1 to 3 are code, label and bit length.
                       if (message!=null && message.Length == 4)
                       {
                          if (message[0] == "true")
                          {
                              HideInfoMessage();
                              DataTable internalParamTable = CreateTableStructure(this.listofColumns, true);
                              // This table name makes PopulateListView tag the row "Internal" and
                              // remember its code.
                              internalParamTable.TableName = "InternalParamTable";
                              if (internalParamTable != null)
                              {
                                  // Values are given in table column order: selected, code, long
                                  // label, bit length, address.
                                  internalParamTable.Rows.Add(false, message[1], message[2], message[3], address);
                                  PopulateListView(internalParamTable);

                              }
                            }
                          else
                          {
                              this.ShowInfoMessage(Properties.Resources.ADDRESS_MATCH_NOT_FOUND);
                          }
                       }
                                  
                    }
                    else
                    {
                         this.ShowInfoMessage(Properties.Resources.INVALID_ADDRESS);
                    }
                }
                else
                {
                    this.ShowInfoMessage(Properties.Resources.SEARCH_NOT_FOUND);
                }                
            }
            catch(Exception)
            {
            }
        }

        /// <summary>
        /// Gets the row filter to search the grid.
        /// </summary>
        /// <returns>String containing row filter.</returns>
        private string GetRowFilter()
        {
           string filterString = string.Empty;
            if (this.cboSearchList.Text != null)
            {
                // The user text is escaped so that brackets, wildcards and quotes match literally.
                string searchText = EscapeLikeValue(this.txtSearchBox.Text);
                if (this.cboSearchList.Text.Equals(Properties.Resources.SEARCH_COMBOBOXITEM_ALL))
                {
                    StringBuilder sb = new StringBuilder();
                    foreach (DataColumn column in supportedTable.Columns)
                    {
                        if (column.ColumnName != Properties.Resources.COLUMN_SELECTED)
                        {
                            sb.Append(string.Format("[{0}] Like '%{1}%'", column.ColumnName, searchText));
                            sb.Append(" OR ");
                        }
                    }
                    if (!string.IsNullOrEmpty(sb.ToString()))
                    {
                        // Drops the final " OR " (4 characters) appended after the last column.
                        sb = sb.Remove(sb.ToString().LastIndexOf(" OR "), 4);
                        filterString = sb.ToString();
                    }
                }
                else
                {
                    // The combo box text is the column label, which is also the table column name,
                    // since both come from ColumnData.Label.
                    filterString = string.Format("[{0}] Like '%{1}%'", this.cboSearchList.Text, searchText);                   
                }
            }
            return filterString;
        }

        /// <summary>
        /// Escapes a value to be used as a literal inside a LIKE pattern of a row filter.
        /// </summary>
        /// <param name="value">Value to escape.</param>
        /// <returns>Escaped value.</returns>
        private static string EscapeLikeValue(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return value;
            }

            StringBuilder sb = new StringBuilder(value.Length);
            foreach (char c in value)
            {
                switch (c)
                {
                    case '[':
                    case ']':
                    case '%':
                    case '*':
                        sb.Append('[').Append(c).Append(']');
                        break;
                    case '\'':
                        sb.Append("''");
                        break;
                    default:
                        sb.Append(c);
                        break;
                }
            }

            return sb.ToString();
        }

        /// <summary>
        /// Escapes a value to be used as a string literal in a row filter.
        /// </summary>
        /// <param name="value">Value to escape.</param>
        /// <returns>Escaped value.</returns>
        private static string EscapeFilterValue(string value)
        {
            return value == null ? value : value.Replace("'", "''");
        }
        
        /// <summary>
        /// Populates the items in the List view. 
        /// </summary>
        /// <param name="table">Instance of data table to populate.</param>
        private void PopulateListView(DataTable table)
        {
            this.lvAllParamters.Items.Clear();
            HideInfoMessage();        

            this.EnableSortingOnList(this.lvAllParamters, false);
                  
            this.lvAllParamters.BeginUpdate();
            foreach (DataRow row in table.Rows)
            {
                // The checkbox state is not taken from the "Selected" value. The item text is
                // cleared and checking is done only by SelectSupportedParameters.
                ListViewItem listViewItem = new ListViewItem(row[Properties.Resources.COLUMN_SELECTED].ToString());
                foreach (DataColumn column in table.Columns)
                {
                    if (column.ColumnName==Properties.Resources.COLUMN_SELECTED)
                    {
                        listViewItem.Text="";
                    }
                    else
                    {
                        listViewItem.SubItems.Add(row[column.ColumnName].ToString());
                    }
                }
                if (table.TableName == "InternalParamTable")
                {
                    listViewItem.Tag = "Internal";
                    // Row index 1 is the code column. Codes seen once in an internal table stay
                    // tagged "Internal" on later rebuilds.
                    if (!InternalPrametersCodes.Contains(row[1].ToString()))
                    {
                        this.InternalPrametersCodes.Add(row[1].ToString());
                    }
                }
                else if (this.InternalPrametersCodes.Contains(row[1].ToString()))
                {
                    listViewItem.Tag = "Internal";
                }

                // A null current list causes every row to be skipped.
                if (this.listofCurrentParameters != null && (this.listofCurrentParameters.Find(delegate (RowData cp) { return cp.Code == row[1].ToString(); }) == null || row[1].ToString().Equals(currSelectedParameterId)))
                {
                    this.lvAllParamters.Items.Add(listViewItem);
                    continue;
                }

                ShowInfoMessage(Properties.Resources.ADDRESS_MATCH_ALREADY_EXIST);
            }
            // Re-checks the current selection after each rebuild, while updates are still
            // suspended.
            this.SelectSupportedParameters();
            lvAllParamters.EndUpdate();
            // Sorting is re-enabled before Sort(), since the sorter may ignore calls while
            // disabled.
            this.EnableSortingOnList(lvAllParamters, true);
            this.lvAllParamters.Sort();
            this.lvAllParamters.SetSortIcon(this.allParameterSortColumn, this.allParameterSortOrder);
        }

        /// <summary>
        /// Enable sorting on the list
        /// </summary>
        /// <param name="listView">list view on which sorting is to be enabled.</param>
        /// <param name="state">True if sorting has to be enabled.</param>
        private void EnableSortingOnList(ListView listView, bool state)
        {
            ColumnSorter columnSorter = listView.ListViewItemSorter as ColumnSorter;
            if (columnSorter != null)
            {
                columnSorter.SortEnabled = state;
            }
        }     

        /// <summary>
        /// Checks, selects and focuses the currently selected parameter in the list.
        /// </summary>
        private void SelectSupportedParameters()
        {
            if (!string.IsNullOrEmpty(this.currSelectedParameterId) && this.lvAllParamters.Items.Count > 0)
            {
                ListViewItem selectedItem = this.lvAllParamters.Items.Count > 0 ? this.lvAllParamters.FindItemWithText(this.currSelectedParameterId, true, 0, false) : null;
                if (selectedItem != null)
                {
                    selectedItem.Checked = true;
                    selectedItem.Selected = true;
                    selectedItem.Focused = true;
                }
            }
        }
        
        /// <summary>
        /// Occurs when clicked on the Column Header in the List view.
        /// </summary>
        /// <param name="sender">Oject from where the events originates.</param>
        /// <param name="e">Event arguments.</param>
        private void lvAllParamters_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            if (this.allParameterListColumnSorter != null)
            {              
                // Clicking the sorted column toggles the order. Clicking another column starts
                // ascending. The field copies are kept so that PopulateListView can restore the
                // same sort after a rebuild.
                if (e.Column == this.allParameterListColumnSorter.SortColumn)
                {
                    if (this.allParameterListColumnSorter.Order == SortOrder.Ascending)
                    {
                        this.allParameterListColumnSorter.Order = this.allParameterSortOrder = SortOrder.Descending;
                    }
                    else
                    {
                        this.allParameterListColumnSorter.Order = this.allParameterSortOrder = SortOrder.Ascending;
                    }
                }
                else
                {
                    // Set the column number that is to be sorted; default to ascending.
                    this.allParameterListColumnSorter.SortColumn = this.allParameterSortColumn = e.Column;
                    this.allParameterListColumnSorter.Order = this.allParameterSortOrder = SortOrder.Ascending;

                    // Indiate the sort position
                    lvAllParamters.SetSortIcon(e.Column, SortOrder.Ascending);
                }

                // Perform the sort with these new sort options.
                lvAllParamters.Sort();

                // Finally redraw sort icon.
                lvAllParamters.SetSortIcon(this.allParameterSortColumn, this.allParameterSortOrder);
            }
        }

        /// <summary>
        /// Occurs when the item check state has changed in the list view.
        /// </summary>
        /// <param name="sender">Oject from where the events originates.</param>
        /// <param name="e">Event arguments.</param>
        private void lvAllParamters_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            if (this.userChecked == true)
            {
                // Stored so that ItemChecked can tell whether this change was an uncheck.
                this.itemChecked = e.NewValue;
                if (!this.isChecking && e.NewValue == CheckState.Checked)
                {
                    this.isChecking = true;                    

                    if (this.setSelectionLimit && !this.IsCheckAllowed(this.lvAllParamters.Items[e.Index].SubItems[BitLengthColumnIndex].Text))
                    {
                        this.selectLmitReached = true;
                        // The check is refused and the flags are reset, so the next click is
                        // handled fresh.
                        this.userChecked = false;
                        e.NewValue = CheckState.Unchecked;
                        this.isChecking = false;
                        this.ShowInfoMessage(Properties.Resources.MAX_LIMIT_REACHED);
                        return;
                    }

                    this.HideInfoMessage();

                    if (this.lvAllParamters.CheckedItems.Count > 0)
                    {
                        ListViewItem currCheckedItem = this.lvAllParamters.Items.Count > 0 ? this.lvAllParamters.FindItemWithText(this.currSelectedParameterId, true, 0, false) : null;
                        if (currCheckedItem != null && currCheckedItem.Index != e.Index)
                        {                           
                            // This nested uncheck re-enters ItemCheck, which returns early because
                            // isChecking is set.
                            currCheckedItem.Checked = false;

                            // An internal row that was added for the previous selection is dropped
                            // from the table, so it no longer appears after the next search or
                            // reset.
                            if (currCheckedItem.Tag != null && currCheckedItem.Tag.ToString() == "Internal")
                            {
                                string code = currCheckedItem.SubItems[CodeColumnIndex].Text;
                                if (this.dictSupportedParaToRowindex.ContainsKey(code))
                                {
                                    this.RemoveRowFromTable(this.supportedTable, code);
                                    this.dictSupportedParaToRowindex.Remove(code);
                                }
                            }
                        }
                    }

                    ListViewItem currItem = this.lvAllParamters.Items.Count > 0 ? this.lvAllParamters.Items[e.Index] : null;
                    if (currItem != null)
                    {
                        this.newSelectedParameterId = currItem.SubItems[CodeColumnIndex].Text;
                        currItem.Checked = true;
                        currItem.Selected = true;
                        currItem.Focused = true;
                        e.NewValue = CheckState.Checked;                        
                        
                        this.currSelectedParameterId = this.newSelectedParameterId;
                        this.newSelectedParameterId = string.Empty;
                    }

                    // An internal item found through the address search is added to the supported
                    // table, so it survives later filtering. The stored index is the row count
                    // after the add.
                    if (this.lvAllParamters.Items[e.Index].Tag != null && this.lvAllParamters.Items[e.Index].Tag.ToString() == "Internal")
                    {
                        string key = this.lvAllParamters.Items[e.Index].SubItems[CodeColumnIndex].Text;
                        if (!this.dictSupportedParaToRowindex.ContainsKey(key))
                        {
                            object[] dataRow = { true, key, this.lvAllParamters.Items[e.Index].SubItems[LongLabelColumnIndex].Text, this.lvAllParamters.Items[e.Index].SubItems[BitLengthColumnIndex].Text , this.lvAllParamters.Items[e.Index].SubItems[LogicalAddressColumnIndex].Text };
                            this.supportedTable.Rows.Add(dataRow);
                            this.dictSupportedParaToRowindex.Add(key, this.supportedTable.Rows.Count);
                        }
                    }

                    this.isChecking = false;
                    // Both flags are cleared, so only the next mouse press on an item enables
                    // handling again.
                    this.userChecked = false;
                }
            }
        }

        /// <summary>
        /// function to delete row from table
        /// </summary>
        /// <param name="table">Data table</param>
        /// <param name="code">parameter code</param>
        private void RemoveRowFromTable(DataTable table, string code)
        {
            string filterString = string.Format(Properties.Resources.COLUMN_CODE + "= '{0}'", EscapeFilterValue(code));
            DataRow[] rows = table.Select(filterString);
            foreach (DataRow row in rows)
            {
                table.Rows.Remove(row);
            }
        }

        /// <summary>
        /// Occurs when the check state has changed on an item in teh list.
        /// </summary>
        /// <param name="sender">Oject from where the events originates.</param>
        /// <param name="e">Event arguments.</param>
        private void lvAllParamters_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            if (this.userChecked == true && !this.isChecking && this.itemChecked == CheckState.Unchecked)
            {
                ListViewItem currCheckedItem = this.lvAllParamters.Items.Count > 0 ? this.lvAllParamters.FindItemWithText(this.currSelectedParameterId, true, 0, false) : null;
                if (currCheckedItem != null && currCheckedItem.Index == e.Item.Index)
                {
                    currCheckedItem.Checked = true;
                }
            }
        }

        /// <summary>
        /// Flag indicating whether the check state on an item is allowed.
        /// </summary>
        /// <returns>True indicating whether more selection is allowed.</returns>
        private bool IsCheckAllowed(string bitLength )
        {
            bool allowed = false;
            int intbitLngth = 0;
            if (!this.checkSelectionLimitByBitLength)
            {
                allowed = this.maxParameterSelectable > 0;
            }
            else
            {
                int.TryParse(bitLength, out intbitLngth);
                int paramCount = 32 - this.GetParameterCountFromBitLenght();
               
                if (paramCount - intbitLngth / MinParamDataSize >= 0)
                {
                    allowed = true;
                }
                else
                {
                    allowed = this.maxParameterSelectable - intbitLngth / MinParamDataSize > -1;
                }
            }
            
            return allowed;
        }
        
        /// <summary>
        /// Occurs when the selected item has changed in the combobox.
        /// </summary>
        /// <param name="sender">Oject from where the events originates.</param>
        /// <param name="e">Event arguments.</param>
        private void cboSearchList_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The exact-address option is offered only for the address column and only when
            // internal parameters are allowed. SelectedValue is the MappedPMAttribute member.
            this.cbExactAddress.Visible = this.cboSearchList.SelectedValue.ToString() == Properties.Resources.SEARCH_MBADDRESS && this.allowInternalParameters;
            this.HideInfoMessage();
        }

        /// <summary>
        /// Hide the information message.
        /// </summary>
        private void HideInfoMessage()
        {
            this.lblDialogInfo.Visible = false;
            this.lblDialogInfo.Text = "";
        }

        /// <summary>
        /// Shows the information message.
        /// </summary>
        private void ShowInfoMessage(string message)
        {
            this.lblDialogInfo.Visible = true;
            this.lblDialogInfo.Text = message;
        }

        /// <summary>
        /// Method to search address from internal variable group.
        /// </summary>
        /// <param name="address">Address to be searched.</param>
        /// <returns>String containing the result of the searched data.</returns>
        public string[] AddressSearch(ushort address)
        {
            string[] message = new string[4];
            message[1] = "Not a Valid address";
            message[0] = "false";
            if (this._hmiPresenter != null)
            {
                object searchResult= this._hmiPresenter.SendPerformActionRequest("GetParameterByAddress", new object[] { address });
                if (searchResult is string[])
                {
                     string[] data = searchResult as String[];
                     message[1] = data[0];
                     message[2] = data[1];
                     message[3] = data[2];
                     message[0] = "true";
                }
            }
            return message;
        }

        /// <summary>
        /// Method to check whether the row is already present in the table or not.
        /// </summary>
        /// <param name="code">code that to be searched in the table.</param>        
        /// <returns>return true if code found in the table otherwise false.</returns>
        private bool FindRowInSupportedTable(string code)
        {            
            string filterString = string.Empty;
            filterString = string.Format(Properties.Resources.COLUMN_CODE + "='{0}'", EscapeFilterValue(code));
      
            if(this.supportedTable != null)
            {
                this.supportedTable.DefaultView.RowFilter = filterString;
            }
            if (this.supportedTable.DefaultView.Count <= 0)
            {
                return false;
            }

            return true;            
        }

        /// <summary>
        /// Arms ItemCheck handling only for a left press on an item, so programmatic check changes
        /// are ignored.
        /// </summary>
        private void lvAllParamters_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
              if(this.lvAllParamters.GetItemAt(e.X, e.Y)!=null)
                { 
                    this.userChecked = true; 
                }
            }
        }      
    }
}
