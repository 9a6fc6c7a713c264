/*
 * Shows tabular data in a WinForms grid whose columns, styles, context menu and data come from a
 * presenter-supplied settings object, and turns grid input into the panel's own events. The host
 * calls CreateHMIPresenter first and BuildLayout second, because InitializeGrid reads the settings
 * through the presenter. The grid is bound to a copy of the settings table, so filtered updates,
 * clears and deletes change that copy. Calls from other threads to UpdateGridData and
 * ReloadGridData are reposted to the UI thread. Delete and Clear actions find their target row
 * through the configured filter column and go ahead only after a confirmation dialog returns OK.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using CommonFmkHmiLib.Properties;
using DD.FM;
using DD.FM.Architecture;
using GUILibraryInterfaces.DataObjects.FlatGridModel;
using GUILibraryInterfaces.FunctionalPanel;
using GUILibraryInterfaces.UIPresenter;

namespace CommonFmkHmiLib.FlatGridPanel
{
    /// <summary>
    /// Grid panel driven by FlatGridSetting; most handlers read _gridSettings, so they expect
    /// BuildLayout to have run first.
    /// </summary>
    public class FlatGridPanel : FunctionalPanel
    {
        #region Events and Delegates

        /// <summary>
        /// Handler signatures for the panel's events; most pass the grid's SelectedRows collection
        /// inside their event args.
        /// </summary>
        public delegate void DeleteKeyDown(object sender, RowSelectedEventArgs e);
        public delegate void CellContentClickedDelegate(object sender, DataGridViewCellEventArgs e);
        public delegate void CellMouseDownDelegate(object sender, CellMouseDownEventArgs e);
        public delegate void EnterKeyDown(object sender, RowSelectedEventArgs e);
        public delegate void GridContextMenuSelected(object sender, ContextMenuItemClickedEventArgs e);
        public delegate void RowAddedDelegate(object sender, CustomDataEventArgs e);
        public delegate void RowDeletedDelegate(object sender, CustomDataEventArgs e);
        public delegate void ColumnDataChangedDelegate(object sender, CustomDataEventArgs e);
        public delegate void DragDropDelegate(object sender, DragEventArgs e, DataGridViewRow row);
        public delegate void DraEnterDelegate(object sender, DragEventArgs e);
        public delegate void GridContextMenuOpening(object sender, CustomDataEventArgs e);

        /// <summary>
        /// Raised on every grid SelectionChanged and by SelectFirstRow, always with the full
        /// SelectedRows collection.
        /// </summary>
        public event RowSelected OnRowSelected;
        public event EnterKeyDown OnEnterKeyDown;
        public event GridContextMenuSelected OnGridContextMenuItemSelected;
        public event RowAddedDelegate OnRowAdded;
        public event RowDeletedDelegate OnRowDeleted;
        public event ColumnDataChangedDelegate OnColumnDataChanged;
        public new event CellContentClickedDelegate CellContentClicked;
        public new event CellMouseDownDelegate CellMouseDown;
        /// <summary>
        /// DragDrop and DragEnter hide the same-named Control events with their own signatures; the
        /// drop handler adds the row under the cursor.
        /// </summary>
        public new event DragDropDelegate DragDrop;
        public new event DraEnterDelegate DragEnter;
        public new event GridContextMenuOpening OnContextMenuOpening;
        #endregion

        #region Private Members
        /// <summary>
        /// Filled by InitializeGrid and null until then; its GridData is replaced by ReloadGridData
        /// and is the lock object in UpdateGridData.
        /// </summary>
        private FlatGridSetting _gridSettings;
        /// <summary>
        /// Set by CreateHMIPresenter; InitializeGrid dereferences it, so that call must come first.
        /// </summary>
        private FlatGridHmiPresenter _hmiPresenter;
        /// <summary>
        /// Resolved lazily from the kernel on the first confirmation dialog and then reused.
        /// </summary>
        private FunctionsManagerBrick _functionManager;
        #endregion


        #region Initializer
        /// <summary>
        /// DisplayedCells makes row heights fit only the rows on screen, which keeps sizing cost
        /// tied to the visible rows rather than the whole table.
        /// </summary>
        public FlatGridPanel()
        {
            InitializeComponent();
            dataGridView1.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.DisplayedCells;
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Columns, styles, menu and data are applied before the base layout runs; ScrollBars is
        /// set afterwards because the designer leaves it at None.
        /// </summary>
        public override void BuildLayout(string context)
        {
            InitializeGrid();
            base.BuildLayout(context);
            dataGridView1.ScrollBars = ScrollBars.Both;
        }

        /// <summary>
        /// Keeps the created presenter so InitializeGrid can fetch grid settings from it later.
        /// </summary>
        public override HMIPresenter CreateHMIPresenter(string id)
        {
            _hmiPresenter = new FlatGridHmiPresenter(id, this);
            return _hmiPresenter;
        }

        /// <summary>
        /// With no settings the grid keeps its designer columns and no data source.
        /// </summary>
        protected virtual void InitializeGrid()
        {
            _gridSettings = _hmiPresenter.GetGridSettings();
            if(_gridSettings!=null)
            {
                dataGridView1.AutoGenerateColumns = false;
                ApplyGridSettings(_gridSettings.GeneralSetting);
                ApplyGridCoumnSettings(_gridSettings.ColumnsSettings);
                ApplyContextMenuSettings(_gridSettings.ContextMenuSettings);
                // AutoGenerateColumns is off, so only the configured columns show; binding a copy
                // leaves the settings table unchanged by grid edits.
                dataGridView1.DataSource = _gridSettings.GridData.Copy();
            }
        }

        /// <summary>
        /// Builds the right-click menu from configuration, appending items after any designer items
        /// that remain.
        /// </summary>
        private void ApplyContextMenuSettings(IList<IMenuItem> contextMenuSettings)
        {
            // The designer's Clear item and separator stay only when delete-key handling is on;
            // otherwise the menu holds only configured entries.
            if (!_gridSettings.GeneralSetting.HandleDeleteKey)
            {
                gridContextMenuStrip.Items.Clear();
            }
            if (contextMenuSettings != null && contextMenuSettings.Count > 0)
            {
                foreach (IMenuItem item in contextMenuSettings)
                {
                    if (item.Type == MenuElementType.ContextMenuItem)
                    {
                        ContextMenuItem contextMenuItem = item as ContextMenuItem;
                        if (contextMenuItem != null)
                        {
                            // An item gets an icon only if its image file exists; a missing path
                            // gives a text-only item instead of an exception.
                            if (File.Exists(contextMenuItem.ItemImagePath))
                            {
                                Image image = Image.FromFile(contextMenuItem.ItemImagePath);
                                gridContextMenuStrip.Items.Add(new ToolStripMenuItem(contextMenuItem.ItemText, image));
                            }
                            else
                            {
                                gridContextMenuStrip.Items.Add(new ToolStripMenuItem(contextMenuItem.ItemText, null));
                            }
                        }
                    }
                    else if (item.Type == MenuElementType.ContextMenuSeperator)
                    {
                        gridContextMenuStrip.Items.Add(new ToolStripSeparator());
                    }
                }
            }
        }

        /// <summary>
        /// Copies general look and behaviour settings onto the grid; colour names go through
        /// Color.FromName.
        /// </summary>
        protected virtual void ApplyGridSettings(GridGeneralSetting gridSettings)
        {            
            dataGridView1.AlternatingRowsDefaultCellStyle.BackColor = Color.FromName(gridSettings.AlternateBackColor);
            dataGridView1.RowHeadersVisible = gridSettings.RowHeadersVisible; 
            // The configured selection mode is cast straight to DataGridViewSelectionMode, so its
            // numeric value must match that enum.
            dataGridView1.SelectionMode = (DataGridViewSelectionMode)gridSettings.SelectionMode;
            dataGridView1.DefaultCellStyle.BackColor = Color.FromName(gridSettings.DefaultBackColor);
            dataGridView1.DefaultCellStyle.Font = new Font(new FontFamily(gridSettings.DefaultFontFamily), gridSettings.DefaultFontSize);
            dataGridView1.DefaultCellStyle.ForeColor = Color.FromName(gridSettings.DefaultForeColor);
            
            // A name Color.FromName does not recognise yields an unknown colour, so those names
            // are mapped to RGB through FromLookupTable instead.
            if(Color.FromName(gridSettings.DefaultSelectionBackColor).IsKnownColor)
            {
                dataGridView1.DefaultCellStyle.SelectionBackColor = Color.FromName(gridSettings.DefaultSelectionBackColor);
            }
            else 
            {
                int[] arr = FromLookupTable(gridSettings.DefaultSelectionBackColor);
                dataGridView1.DefaultCellStyle.SelectionBackColor = Color.FromArgb(arr[0], arr[1], arr[2]);
            }

            dataGridView1.DefaultCellStyle.SelectionForeColor = Color.FromName(gridSettings.DefaultSelectionForeColor);
            dataGridView1.ColumnHeadersDefaultCellStyle.Font = new Font(new FontFamily(gridSettings.ColHeaderFontFamily), gridSettings.ColHeaderFontSize, gridSettings.ColHeaderFontStyle);
            dataGridView1.ColumnHeadersDefaultCellStyle.BackColor = Color.FromName(gridSettings.ColHeaderBackColor);
            dataGridView1.ColumnHeadersDefaultCellStyle.ForeColor = Color.FromName(gridSettings.ColHeaderForeColor);
            dataGridView1.MultiSelect = gridSettings.MultiSelection;
            dataGridView1.RowHeadersVisible = gridSettings.RowHeadersVisible;
            // Rows created from the template cannot be resized by the user.
            dataGridView1.RowTemplate.Resizable = DataGridViewTriState.False;
            dataGridView1.ReadOnly = gridSettings.ReadOnly;
        }

       

        /// <summary>
        /// Rebuilds all columns from the settings list; entries whose display type is not Text,
        /// Image, CheckBox or ImageButton add no column.
        /// </summary>
        protected virtual void ApplyGridCoumnSettings(IList<ColumnSetting> columns)
        {
            // Columns are added under None and the grid switches to Fill at the end, so fill
            // weights are shared across the finished column set.
            dataGridView1.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
            // Removes the designer's placeholder columns as well as any earlier configured ones.
            dataGridView1.Columns.Clear();
            foreach (ColumnSetting col in columns)
            {
                if(col.ColumnDisplayType == ColumnDisplayType.Text)
                {
                    // Name, header and DataPropertyName all use the label, so the bound table
                    // needs a column with that exact name, and ClearRow and EnableDisableClearMenu
                    // look cells up by it. A FillWeight of 0 becomes 100, since the grid accepts
                    // only positive weights.
                    DataGridViewTextBoxColumn column = new DataGridViewTextBoxColumn()
                    {                                                     
                        Name = col.Label,
                        HeaderText = col.Label,
                        DataPropertyName = col.Label,
                        DisplayIndex = col.ColIndex,
                        Visible = col.Visible,
                        Resizable = col.Resizeable,
                        ReadOnly = true,
                        ValueType = typeof(string),
                        AutoSizeMode = col.AutoSizeMode,
                        FillWeight = col.FillWeight == 0 ? 100 : col.FillWeight
                    };
                    column.SortMode = col.IsSortable ? DataGridViewColumnSortMode.Automatic : DataGridViewColumnSortMode.NotSortable;
                    dataGridView1.Columns.Add(column);
                }
                else if (col.ColumnDisplayType == ColumnDisplayType.Image)
                {
                    // Tag keeps the ColumnSetting; FlatGridCellFormatting swaps boolean values for
                    // status images when that tag is an ImageColumnSetting.
                    DataGridViewImageColumn column = new DataGridViewImageColumn()
                    {
                        Name = col.Label,
                        HeaderText = col.Label,
                        DataPropertyName = col.Label,
                        DisplayIndex = col.ColIndex,
                        Visible = col.Visible,
                        Resizable = col.Resizeable,
                        ReadOnly = true,
                        ValueType = typeof(Image),
                        ImageLayout = DataGridViewImageCellLayout.Normal,
                        Tag = col
                    };
                    column.SortMode = col.IsSortable ? DataGridViewColumnSortMode.Automatic : DataGridViewColumnSortMode.NotSortable;
                    dataGridView1.Columns.Add(column);
                }
                else if (col.ColumnDisplayType == ColumnDisplayType.CheckBox)
                {
                    // Check box columns are the only ones whose ReadOnly follows the setting; the
                    // other types are always read-only.
                    DataGridViewCheckBoxColumn column = new DataGridViewCheckBoxColumn()
                    {
                        Name = col.Label,
                        HeaderText = col.Label,
                        DataPropertyName = col.Label,
                        DisplayIndex = col.ColIndex,
                        Visible = col.Visible,
                        Resizable = col.Resizeable,
                        ReadOnly = col.ReadOnly,
                        ValueType = typeof(bool)
                    };
                    column.SortMode = col.IsSortable ? DataGridViewColumnSortMode.Automatic : DataGridViewColumnSortMode.NotSortable;
                    dataGridView1.Columns.Add(column);
                }
                else if (col.ColumnDisplayType == ColumnDisplayType.ImageButton)
                {
                    DataGridViewButtonColumn column = new DataGridViewButtonColumn
                    {
                        Name = col.Label,
                        HeaderText = col.Label,
                        DataPropertyName = col.Label,
                        DisplayIndex = col.ColIndex,
                        Visible = col.Visible,
                        Resizable = col.Resizeable,
                        ReadOnly = true,
                        ValueType = typeof(Button),
                        Tag = col
                    };
                    column.SortMode= col.IsSortable ? DataGridViewColumnSortMode.Automatic : DataGridViewColumnSortMode.NotSortable;
                    dataGridView1.Columns.Add(column);
                }
            }
            // Switching to Fill sizes the columns to the grid width, weighted by each FillWeight.
            dataGridView1.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
        }

        /// <summary>
        /// Forwards every selection change, including one that empties the selection.
        /// </summary>
        private void RowSelectionChanged(object sender, EventArgs e)
        {
            if (OnRowSelected != null)
            {
                OnRowSelected(this, new RowSelectedEventArgs(dataGridView1.SelectedRows));
            }
        }

        /// <summary>
        /// Lets FlatGridCellFormatting repost itself through BeginInvoke.
        /// </summary>
        private delegate void FlatGridCellFormattingInvoker(object sender, DataGridViewCellFormattingEventArgs e);

        /// <summary>
        /// Turns a boolean cell value in an image-tagged column into the configured true or false
        /// image.
        /// </summary>
        private void FlatGridCellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Off the UI thread the call is queued with BeginInvoke and this invocation returns at
            // once.
            if(this.InvokeRequired)
            {
                BeginInvoke(new FlatGridCellFormattingInvoker(FlatGridCellFormatting),new object[] { sender, e });
                return;
            }

            // Only columns whose Tag is an ImageColumnSetting are handled; other cells keep the
            // grid's default formatting.
            if (dataGridView1.Columns[e.ColumnIndex].Tag != null && dataGridView1.Columns[e.ColumnIndex].Tag is ImageColumnSetting)
            {
                ImageColumnSetting colSettings = dataGridView1.Columns[e.ColumnIndex].Tag as ImageColumnSetting;
                bool value = false;
                if (e.Value!=null && bool.TryParse(e.Value.ToString(), out value))
                {
                    // The text exactly "False" takes the false-image path; any other value that
                    // parses as a bool takes the true-image path. If the chosen file is missing,
                    // e.Value is left unchanged.
                    if(e.Value.ToString() == "False")
                    { 
                        if (!string.IsNullOrEmpty(colSettings.StatusFalseImgPath) && File.Exists(colSettings.StatusFalseImgPath))
                        {
                            e.Value= Image.FromFile(colSettings.StatusFalseImgPath);
                            return;
                        }
                    }
                    else
                    {
                        if (!string.IsNullOrEmpty(colSettings.StatusTrueImgPath) && File.Exists(colSettings.StatusTrueImgPath))
                        {
                            e.Value = Image.FromFile(colSettings.StatusTrueImgPath);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Handling DataError with an empty body stops the grid from showing its default error
        /// dialog for failed cell values.
        /// </summary>
        private void FlatGridDataError(object sender, DataGridViewDataErrorEventArgs e)
        {

        }

        /// <summary>
        /// Does nothing unless OnRowSelected has a subscriber; Rows[0] needs the grid to hold at
        /// least one row.
        /// </summary>
        public void SelectFirstRow()
        {
            if (OnRowSelected != null)
            {
                dataGridView1.Focus();
                // Selecting row 0 also raises SelectionChanged, so subscribers can get
                // OnRowSelected from RowSelectionChanged as well as the direct call below.
                dataGridView1.Rows[0].Selected = true;
                OnRowSelected(this, new RowSelectedEventArgs(dataGridView1.SelectedRows));
            }
        }

        private delegate void UpdateGridDataInvoker(RowFilter filterData);

        /// <summary>
        /// Writes the values for TargetColumns into the first bound row whose FilterColumn equals
        /// Key; keys that are missing from Value are skipped.
        /// </summary>
        public void UpdateGridData(RowFilter filterData)
        {
            if (this.InvokeRequired)
            {
                BeginInvoke(new UpdateGridDataInvoker(UpdateGridData), new object[] { filterData });
                return;
            }

            // The lock is taken on the settings table, but the rows changed below belong to the
            // bound copy held in DataSource.
            lock (_gridSettings.GridData)
            {
                if (filterData != null && _gridSettings.GridData != null)
                {
                    // The view filters the bound copy, so the change is visible in the grid at
                    // once.
                    DataView filterView = new DataView(dataGridView1.DataSource as DataTable);
                    filterView.RowFilter = BuildRowFilter(filterData.FilterColumn, filterData.Key);
                    // With no match nothing changes; with several matches only filterView[0] is
                    // updated. Example: Key "7" on column Id updates just the first row whose Id
                    // is 7.
                    if (filterView.Count > 0)
                    {
                        foreach (string targetColumn in filterData.TargetColumns)
                        {
                            if (filterData.Value != null && filterData.Value.ContainsKey(targetColumn))
                            {
                                filterView[0][targetColumn] = filterData.Value[targetColumn];
                            }
                        }
                    }
                    // Repaints the grid even when no row matched.
                    dataGridView1.Refresh();
                }
            }
        }

        public void ReloadGridData(DataTable gridData)
        {
            if (this.InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(() => ReloadGridData(gridData)));
                return;
            }
            // The given table replaces the stored settings data. The grid is again bound to a copy
            // of it, and later filtered updates apply to that bound copy.
            _gridSettings.GridData = gridData;
            dataGridView1.DataSource = _gridSettings.GridData.Copy();
            dataGridView1.Refresh();
        }

        /// <summary>
        /// Fires for every menu item, including the designer's Clear item, whose text is
        /// "&amp;Clear"; the event carries the clicked item's text and the selected rows.
        /// </summary>
        public void ContextMenuItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            if (_gridSettings.GeneralSetting.HandleContextMenu && OnGridContextMenuItemSelected != null)
            {
                OnGridContextMenuItemSelected(sender, new ContextMenuItemClickedEventArgs(dataGridView1.SelectedRows, e.ClickedItem.Text));
            }
        }

        /// <summary>
        /// The menu is not attached to the grid, so it is shown here by hand for right clicks.
        /// </summary>
        private void DataGridViewMouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // HitTest gives RowIndex -1 for headers and empty space, so right-clicking there
                // shows no menu.
                DataGridView.HitTestInfo htInfo = dataGridView1.HitTest(e.X, e.Y);
                //if there is no row in context meanu then this check will help to avoid unnecessarry exception
                if (htInfo != null && htInfo.RowIndex >= 0)
                {
                    // Select Respective Row Whichever is right clicked
                    dataGridView1.Rows[htInfo.RowIndex].Selected = true;
                    // The right-clicked row is selected first so the Clear state and later menu
                    // events refer to it.
                    EnableDisableClearMenu(dataGridView1.Rows[htInfo.RowIndex]);
                    // X and Y are relative to the sender, which is the grid raising MouseClick.
                    gridContextMenuStrip.Show((Control)sender, e.X, e.Y);
                }
            }
        }

        /// <summary>
        /// Public so it can be wired to the grid's CellContentClick; it simply relays the event.
        /// </summary>
        public void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (CellContentClicked != null)
            {
                CellContentClicked(sender, e);
            }
        }

        /// <summary>
        /// Clear is enabled only if every visible cell in the row is non-DBNull. Example: three
        /// visible columns with one DBNull cell make allCellsFilled false and disable Clear.
        /// </summary>
        private void EnableDisableClearMenu(DataGridViewRow dataGridViewRow)
        {
            bool allCellsFilled = true;
            foreach(DataGridViewColumn col in dataGridView1.Columns)
            {
                if(col.Visible)
                {
                    // Cells are looked up by column name, which ApplyGridCoumnSettings sets to the
                    // label.
                    allCellsFilled &= (dataGridViewRow.Cells[col.Name].Value != DBNull.Value);
                }
            }
            clearToolStripMenuItem.Enabled = allCellsFilled;
        }

        /// <summary>
        /// Finds a menu item by its exact text and sets its Enabled state, but only when context
        /// menu handling is on.
        /// </summary>
        public void EnableDisableContextMenuItem(string menuItem, bool state)
        {
            if (_gridSettings.GeneralSetting.HandleContextMenu)
            {
                if (gridContextMenuStrip != null)
                {
                    foreach (ToolStripItem item in gridContextMenuStrip.Items)
                    {
                        // Matching is by exact text, so the designer item needs "&Clear"; only the
                        // first match changes.
                        if (item.Text == menuItem)
                        {
                            item.Enabled = state;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Enter raises OnEnterKeyDown and Delete runs the configured delete action; each key needs
        /// its flag in the general settings and at least one selected row.
        /// </summary>
        private void DataGridViewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return && _gridSettings.GeneralSetting.HandleEnterKey)
            {
                if (OnEnterKeyDown != null && dataGridView1.SelectedRows.Count>0)
                {
                    OnEnterKeyDown(sender, new RowSelectedEventArgs(dataGridView1.SelectedRows));
                }
            }
            else if (e.KeyCode == Keys.Delete && _gridSettings.GeneralSetting.HandleDeleteKey && dataGridView1.SelectedRows.Count > 0)
            {
                // Uses the same path as the Clear menu item, so both ask for confirmation the same
                // way.
                ProcessDeleteAction(_gridSettings.GeneralSetting.DeleteAction);
            }
        }

        /// <summary>
        /// Finds the bound row for the first selected grid row by its FilterColumn value, then
        /// clears or deletes it after confirmation.
        /// </summary>
        private void ProcessDeleteAction(DeleteActions deleteActions)
        {
            DataView dataView = new DataView(dataGridView1.DataSource as System.Data.DataTable);
            // Only SelectedRows[0] is used; the grid needs a column named after
            // Filter.FilterColumn, or the cell lookup throws.
            dataView.RowFilter = BuildRowFilter(_gridSettings.Filter.FilterColumn, dataGridView1.SelectedRows[0].Cells[_gridSettings.Filter.FilterColumn].Value);
            // With no match nothing happens; with duplicates only the first matching row is
            // affected.
            if (dataView.Count > 0)
            {
                if (deleteActions == DeleteActions.ClearRow)
                {
                    if (ShowConfirmationDialog(Resources.CONFIRMATION_DIALOG_TITLE, string.Format(Resources.DELETE_CONFIRMATION_MSG, DeleteActions.ClearRow.ToString()))==DialogResult.Yes)
                    {
                        ClearRow(dataView[0]);
                    }
                }

                else if (deleteActions == DeleteActions.DeleteRow)
                {
                    if (ShowConfirmationDialog(Resources.CONFIRMATION_DIALOG_TITLE, string.Format(Resources.DELETE_CONFIRMATION_MSG, DeleteActions.DeleteRow.ToString()))==DialogResult.Yes)
                    {
                        DeleteRow(dataView[0]);
                    }
                }
            }
        }

        /// <summary>
        /// Builds a DataView RowFilter that compares a column to a quoted string. Example: column
        /// "Tag", value "it's" gives [Tag]='it''s'.
        /// </summary>
        private static string BuildRowFilter(object column, object value)
        {
            string columnName = Convert.ToString(column) ?? string.Empty;
            // Doubling single quotes keeps the value inside the string literal of the filter
            // expression.
            string escapedValue = (Convert.ToString(value) ?? string.Empty).Replace("'", "''");
            if (string.IsNullOrEmpty(columnName))
            {
                // With no column name the filter compares an empty literal with the value, so it
                // matches all rows when the value is empty and none otherwise.
                return string.Format("''='{0}'", escapedValue);
            }
            // Backslash and closing bracket are escaped so the name stays inside brackets; "a]b"
            // becomes [a\]b].
            string escapedColumn = columnName.Replace("\\", "\\\\").Replace("]", "\\]");
            return string.Format("[{0}]='{1}'", escapedColumn, escapedValue);
        }

        /// <summary>
        /// Deletes the row through its DataRowView, which removes it from the bound copy and so
        /// from the grid.
        /// </summary>
        private void DeleteRow(DataRowView row)
        {
            row.Delete();
        }

        /// <summary>
        /// Returns Yes only when the functions manager's dialog returns OK; without a manager no
        /// dialog appears and No is returned, so nothing is cleared or deleted.
        /// </summary>
        private DialogResult ShowConfirmationDialog(string titleMsg, string deleteConfirmationMsg)
        {
            DialogResult result;
            result = DialogResult.No;
            // The manager is looked up once, by an id built from the kernel's domain id, and
            // cached in _functionManager.
            if (_functionManager == null && kernel!=null)
                _functionManager = kernel.ElementsProvider.GetElement<FunctionsManagerBrick>(kernel.DomainId + "#FunctionModule#FunctionModule.DD.UserFunctions");

            MsgConf messageConfiguration = new MsgConf(MsgIco.None, MsgStyle.OKCancel, MsgBt.OK, titleMsg);
            List<string> messages = new List<string>();
            messages.Add(deleteConfirmationMsg);
            // Any button other than OK, including Cancel, leaves the result at No.
            if (_functionManager != null)
            {
                if (_functionManager.DisplayMessageDialogBox(messageConfiguration, messages) == MsgBt.OK)
                {
                    result = DialogResult.Yes;
                }
            }

            return result;
        }

        /// <summary>
        /// Sets every visible, mutable cell of the bound row to DBNull and leaves the row itself in
        /// place.
        /// </summary>
        private void ClearRow(DataRowView row)
        {

            foreach (DataGridViewColumn col in dataGridView1.Columns)
            {
                // Indexes ColumnsSettings by grid column index, which matches only when each
                // setting added exactly one column in list order.
                if (col.Visible && _gridSettings.ColumnsSettings[col.Index].Mutable)
                {
                    row[col.Name] = DBNull.Value;
                }
            }
        }

        /// <summary>
        /// Runs the configured delete action when at least one row is selected, as the Delete key
        /// does.
        /// </summary>
        private void ClearToolStripMenuItemClick(object sender, EventArgs e)
        {
            if (dataGridView1.SelectedRows.Count > 0)
            {
                ProcessDeleteAction(_gridSettings.GeneralSetting.DeleteAction);
            }
        }

        /// <summary>
        /// Public raisers that let other code, such as the presenter, fire the row and column
        /// events through this panel.
        /// </summary>
        public void InvokeRowAdded(object value)
        {
            if (OnRowAdded != null)
                OnRowAdded(this, new CustomDataEventArgs(value));
        }

        public void InvokeRowDeleted(object value)
        {
            if (OnRowDeleted != null)
                OnRowDeleted(this, new CustomDataEventArgs(value));
        }

        public void InvokeColumnDataChanged(object value)
        {
            if (OnColumnDataChanged != null)
                OnColumnDataChanged(this, new CustomDataEventArgs(value));
        }
        #endregion

        /// <summary>
        /// Always returns an array of three values, which ApplyGridSettings passes to
        /// Color.FromArgb as red, green and blue.
        /// </summary>
        private int[] FromLookupTable(string arg)
        {
            int[] values = new int[3];

            if (arg == "ZallanexDarkGray")
            {
                values[0] = 98;
                values[1] = 100;
                values[2] = 105;
            }
            else
            {
                values[0] = 98;
                values[1] = 100;
                values[2] = 105;
            }

            return values;
            
        }

        private void dataGridView1_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
        }

        /// <summary>
        /// Relays drag-enter to subscribers, who decide the allowed effect; AllowDrop is set in the
        /// designer.
        /// </summary>
        private void dataGridView1_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
        {
            if (DragEnter != null)
            {
                DragEnter(sender, e);
            }
        }

           
        /// <summary>
        /// Raises DragDrop only when the drop lands on a row, and passes that row along.
        /// </summary>
        private void dataGridView1_DragDrop(object sender, DragEventArgs e)
        {
            if (DragDrop != null)
            {               
                // Drag coordinates are screen-based, so they are converted to grid client
                // coordinates before the hit test.
                var clientPoint = dataGridView1.PointToClient(new Point(e.X, e.Y));
                int rowIndex = dataGridView1.HitTest(clientPoint.X, clientPoint.Y).RowIndex;
                if (rowIndex >= 0)
                {
                    DragDrop(sender, e, dataGridView1.Rows[rowIndex]);
                }
            }                                                  
        }

        /// <summary>
        /// Raised on every mouse move while the left button is down, so subscribers receive it
        /// repeatedly during a drag.
        /// </summary>
        private void dataGridView1_MouseMove(object sender, MouseEventArgs e)
        {
            if (CellMouseDown != null)
            {
                if (e.Button == MouseButtons.Left)
                {
                    CellMouseDown(this,new CellMouseDownEventArgs(dataGridView1.SelectedRows, 1));
                }
            }
        }

        /// <summary>
        /// Runs before the menu is displayed and passes the current selected rows.
        /// </summary>
        private void gridContextMenuStrip_Opening(object sender, CancelEventArgs e)
        {
            if (_gridSettings.GeneralSetting.HandleContextMenu && OnContextMenuOpening != null && dataGridView1.SelectedRows != null)
            {
                OnContextMenuOpening(sender, new CustomDataEventArgs(dataGridView1.SelectedRows));
            }
        }

        #region Designer Methods
        /// <summary>
        /// Disposes the designer container, which owns the context menu strip.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.DataGridView dataGridView1;
        /// <summary>
        /// Placeholder columns from the designer; ApplyGridCoumnSettings clears them when grid
        /// settings are present.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
        private System.Windows.Forms.DataGridViewImageColumn Column3;
        /// <summary>
        /// Built from the designer's Clear item and separator; ApplyContextMenuSettings may remove
        /// these and appends the configured items.
        /// </summary>
        private ContextMenuStrip gridContextMenuStrip;
        private ToolStripMenuItem clearToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem1;

        /// <summary>
        /// Creates the grid and menu with fixed defaults such as read-only, full-row selection and
        /// no scroll bars, and wires every grid and menu event to the handlers above.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewImageColumn();
            this.gridContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.clearToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.gridContextMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowDrop = true;
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.BackgroundColor = System.Drawing.Color.White;
            this.dataGridView1.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dataGridView1.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.dataGridView1.ColumnHeadersHeight = 30;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.Column2,
            this.Column3});
            this.dataGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView1.Location = new System.Drawing.Point(0, 0);
            this.dataGridView1.MultiSelect = false;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.Transparent;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView1.RowHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView1.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dataGridView1.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.ShowRowErrors = false;
            this.dataGridView1.Size = new System.Drawing.Size(923, 528);
            this.dataGridView1.TabIndex = 2;
            this.dataGridView1.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellContentClick);
            this.dataGridView1.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.FlatGridCellFormatting);
            this.dataGridView1.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView1_CellMouseDown);
            this.dataGridView1.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.FlatGridDataError);
            this.dataGridView1.SelectionChanged += new System.EventHandler(this.RowSelectionChanged);
            this.dataGridView1.DragDrop += new System.Windows.Forms.DragEventHandler(this.dataGridView1_DragDrop);
            this.dataGridView1.DragEnter += new System.Windows.Forms.DragEventHandler(this.dataGridView1_DragEnter);
            this.dataGridView1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.DataGridViewKeyDown);
            this.dataGridView1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.DataGridViewMouseClick);
            this.dataGridView1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.dataGridView1_MouseMove);
            // 
            // Column1
            // 
            this.Column1.DividerWidth = 1;
            this.Column1.HeaderText = "Column1";
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            // 
            // Column2
            // 
            this.Column2.DividerWidth = 1;
            this.Column2.HeaderText = "Column2";
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            // 
            // Column3
            // 
            this.Column3.HeaderText = "Column3";
            this.Column3.Name = "Column3";
            this.Column3.ReadOnly = true;
            // 
            // gridContextMenuStrip
            // 
            this.gridContextMenuStrip.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.gridContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.clearToolStripMenuItem,
            this.toolStripMenuItem1});
            this.gridContextMenuStrip.Name = "gridContextMenuStrip";
            this.gridContextMenuStrip.Size = new System.Drawing.Size(182, 64);
            this.gridContextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.gridContextMenuStrip_Opening);
            this.gridContextMenuStrip.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.ContextMenuItemClicked);
            // 
            // clearToolStripMenuItem
            // 
            this.clearToolStripMenuItem.Name = "clearToolStripMenuItem";
            this.clearToolStripMenuItem.Size = new System.Drawing.Size(181, 26);
            this.clearToolStripMenuItem.Text = "&Clear";
            this.clearToolStripMenuItem.Click += new System.EventHandler(this.ClearToolStripMenuItemClick);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(178, 6);
            // 
            // FlatGridPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dataGridView1);
            this.Name = "FlatGridPanel";
            this.PSBackColor.AttributeName = "";
            this.PSBackColor.AttributeType = "";
            this.PSBackColor.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.Set;
            this.PSVisible.AttributeName = "";
            this.PSVisible.AttributeType = "";
            this.PSVisible.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.Set;
            this.PSWidgetIdentifer.AttributeName = "";
            this.PSWidgetIdentifer.AttributeType = "";
            this.PSWidgetIdentifer.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.Set;
            this.Size = new System.Drawing.Size(923, 528);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.gridContextMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
