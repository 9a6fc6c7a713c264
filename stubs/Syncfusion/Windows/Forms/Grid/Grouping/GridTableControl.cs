// Stand-in for the missing third-party grid control: GridTableControl (shows the records of a grouping grid and raises its cell events).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Syncfusion.Grouping;

namespace Syncfusion.Windows.Forms.Grid.Grouping
{
    /// <summary>
    /// Shows the grouping grid's records through a hosted DataGridView in virtual mode. View row i
    /// is record i of Table.Records, reported outward as display row i + GridTable.RecordRowOffset,
    /// and view column j is reported as column j + 1. Changes from the model, table and descriptor
    /// clear the per-cell style cache, and record or layout changes queue RefreshNow with
    /// BeginInvoke once the handle exists; RefreshNow rebuilds the columns when the layout is
    /// marked dirty and then sets the row count. Each cell's style is merged from the descriptor's
    /// appearance, passed through the owner's QueryCellStyleInfo and PrepareViewStyleInfo events,
    /// and cached by row and column until the next change. The view's edit, click, key and
    /// current-cell events are raised again through the owner. The current cell is kept in step
    /// with Table.CurrentElement, and a flag stops those two updates from feeding back into each
    /// other.
    /// </summary>
    public class GridTableControl : Control
    {
        private readonly GridGroupingControl owner;
        private readonly GridTableView view;
        private readonly Dictionary<long, GridTableCellStyleInfo> styleCache = new Dictionary<long, GridTableCellStyleInfo>();
        private readonly GridCurrentCell currentCell = new GridCurrentCell();
        private bool refreshPending;
        private bool layoutDirty = true;
        private bool updatingCurrent;
        private GridScrollbarMode vScrollBehavior = GridScrollbarMode.Automatic;
        private GridScrollbarMode hScrollBehavior = GridScrollbarMode.Automatic;

        internal GridTableControl(GridGroupingControl owner)
        {
            this.owner = owner;
            currentCell.RowIndex = -1;
            currentCell.ColIndex = -1;
            view = new GridTableView(this);
            view.Dock = DockStyle.Fill;
            view.VirtualMode = true;
            view.AutoGenerateColumns = false;
            view.AllowUserToAddRows = false;
            view.AllowUserToDeleteRows = false;
            view.AllowUserToOrderColumns = false;
            view.SelectionMode = DataGridViewSelectionMode.CellSelect;
            view.MultiSelect = true;
            view.ClipboardCopyMode = DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
            view.BackgroundColor = SystemColors.Window;
            view.CellValueNeeded += View_CellValueNeeded;
            view.CellValuePushed += View_CellValuePushed;
            view.CellFormatting += View_CellFormatting;
            view.CellPainting += View_CellPainting;
            view.CellMouseClick += View_CellMouseClick;
            view.CellBeginEdit += View_CellBeginEdit;
            view.CellEndEdit += View_CellEndEdit;
            view.CurrentCellDirtyStateChanged += View_CurrentCellDirtyStateChanged;
            view.CurrentCellChanged += View_CurrentCellChanged;
            view.KeyDown += View_KeyDown;
            view.ColumnWidthChanged += View_ColumnWidthChanged;
            view.ColumnHeaderMouseClick += View_ColumnHeaderMouseClick;
            view.DataError += delegate (object sender, DataGridViewDataErrorEventArgs e) { e.ThrowException = false; };
            Controls.Add(view);

            owner.TableModel.DefaultCopy = CopySelectionToClipboard;
            owner.TableModel.MeasureRowHeight = MeasureRowHeight;
            owner.TableModel.CellsReset += delegate { styleCache.Clear(); view.Invalidate(); };
            owner.TableModel.SizesChanged += delegate { ScheduleRefresh(true); };
            owner.Table.RecordsInvalidated += delegate { ScheduleRefresh(false); };
            owner.Table.RecordExpandedChanged += delegate { view.Invalidate(); };
            owner.Table.CurrentElementChanged += Table_CurrentElementChanged;
            owner.TableDescriptor.LayoutChanged += delegate { ScheduleRefresh(true); };
        }

        public GridTable Table
        {
            get { return owner.Table; }
        }

        public GridTableDescriptor TableDescriptor
        {
            get { return owner.TableDescriptor; }
        }

        public GridTableModel Model
        {
            get { return owner.TableModel; }
        }

        public GridTableModel TableModel
        {
            get { return owner.TableModel; }
        }

        public GridCurrentCell CurrentCell
        {
            get { return currentCell; }
        }

        /// <summary>
        /// In this stub, Office2007ScrollBars and Office2007ScrollBarsColorScheme are only stored
        /// and are read nowhere, so the view's scroll bars keep their system look. In Syncfusion,
        /// setting them draws Office 2007 styled scroll bars in the chosen color scheme.
        /// </summary>
        public bool Office2007ScrollBars { get; set; }

        public Office2007ColorScheme Office2007ScrollBarsColorScheme { get; set; }

        public GridScrollbarMode VScrollBehavior
        {
            get { return vScrollBehavior; }
            set { vScrollBehavior = value; ApplyScrollBars(); }
        }

        /// <summary>Display row index of the first record row shown.</summary>
        public int TopRowIndex
        {
            get
            {
                int first = view.RowCount > 0 ? view.FirstDisplayedScrollingRowIndex : -1;
                return first < 0 ? GridTable.RecordRowOffset : first + GridTable.RecordRowOffset;
            }
        }

        /// <summary>Scrolls so that display row <paramref name="rowIndex"/> is the first shown.</summary>
        public void SetTopRow(int rowIndex)
        {
            RefreshNow();
            if (view.RowCount == 0)
            {
                return;
            }
            int row = Math.Max(0, Math.Min(view.RowCount - 1, rowIndex - GridTable.RecordRowOffset));
            try
            {
                view.FirstDisplayedScrollingRowIndex = row;
            }
            catch (InvalidOperationException)
            {
            }
        }

        /// <summary>Scrolls the record into view when it is shown.</summary>
        public void ScrollInView(Record record)
        {
            RefreshNow();
            int index = Table.Records.IndexOf(record);
            if (index < 0 || index >= view.RowCount)
            {
                return;
            }
            try
            {
                if (!view.Rows[index].Displayed)
                {
                    view.FirstDisplayedScrollingRowIndex = index;
                }
            }
            catch (InvalidOperationException)
            {
            }
        }

        /// <summary>Ends the edit of the current cell, dropping the edited value.</summary>
        public void CancelEdit()
        {
            if (view.IsCurrentCellInEditMode)
            {
                view.CancelEdit();
                view.EndEdit();
            }
        }

        internal DataGridView View
        {
            get { return view; }
        }

        internal void ScheduleRefresh(bool layout)
        {
            if (layout)
            {
                layoutDirty = true;
            }
            styleCache.Clear();
            if (refreshPending || owner.IsUpdating)
            {
                return;
            }
            refreshPending = true;
            if (IsHandleCreated && !IsDisposed)
            {
                try
                {
                    BeginInvoke((MethodInvoker)RefreshNow);
                }
                catch (InvalidOperationException)
                {
                }
            }
        }

        /// <summary>Chooses the records and lays out the columns now.</summary>
        internal void RefreshNow()
        {
            refreshPending = false;
            if (IsDisposed || owner.IsUpdating)
            {
                return;
            }
            GridTable table = Table;
            table.EnsureRecords();
            if (layoutDirty)
            {
                layoutDirty = false;
                LayoutColumns();
            }
            int count = table.Records.Count;
            if (view.RowCount != count)
            {
                if (view.IsCurrentCellInEditMode)
                {
                    view.CancelEdit();
                }
                view.RowCount = count;
            }
            styleCache.Clear();
            view.Invalidate();
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            if (refreshPending || layoutDirty)
            {
                refreshPending = false;
                ScheduleRefresh(false);
            }
        }

        private void LayoutColumns()
        {
            GridTableDescriptor descriptor = TableDescriptor;
            GridTableOptionsStyleInfo options = descriptor.TableOptions;
            List<DataGridViewColumn> columns = new List<DataGridViewColumn>();
            bool frozen = !string.IsNullOrEmpty(descriptor.FrozenColumn) && descriptor.VisibleColumns.Contains(descriptor.FrozenColumn);
            foreach (GridVisibleColumnDescriptor visible in descriptor.VisibleColumns)
            {
                GridColumnDescriptor column = descriptor.Columns[visible.Name];
                if (column == null)
                {
                    continue;
                }
                string cellType = column.Appearance.AnyRecordFieldCell.HasCellType
                    ? column.Appearance.AnyRecordFieldCell.CellType
                    : descriptor.Appearance.AnyRecordFieldCell.HasCellType ? descriptor.Appearance.AnyRecordFieldCell.CellType : GridCellTypeName.TextBox;
                DataGridViewColumn dgvColumn = cellType == GridCellTypeName.CheckBox
                    ? (DataGridViewColumn)new DataGridViewCheckBoxColumn()
                    : new DataGridViewTextBoxColumn();
                dgvColumn.Name = column.Name;
                dgvColumn.HeaderText = column.HeaderText;
                dgvColumn.ReadOnly = column.ReadOnly;
                dgvColumn.SortMode = DataGridViewColumnSortMode.Programmatic;
                dgvColumn.Tag = column;
                if (column.Width > 0)
                {
                    dgvColumn.Width = Math.Min(column.Width, 65535);
                }
                dgvColumn.Frozen = frozen;
                if (frozen && column.Name == descriptor.FrozenColumn)
                {
                    frozen = false;
                }
                SortColumnDescriptor sort = descriptor.SortedColumns[column.MappingName];
                dgvColumn.HeaderCell.SortGlyphDirection = sort == null ? SortOrder.None
                    : sort.SortDirection == System.ComponentModel.ListSortDirection.Ascending ? SortOrder.Ascending : SortOrder.Descending;
                columns.Add(dgvColumn);
            }

            if (view.IsCurrentCellInEditMode)
            {
                view.CancelEdit();
            }
            view.RowCount = 0;
            view.Columns.Clear();
            view.Columns.AddRange(columns.ToArray());

            view.RowHeadersVisible = options.ShowRowHeader;
            if (options.ShowRowHeader && options.RowHeaderWidth >= 4)
            {
                view.RowHeadersWidth = options.RowHeaderWidth;
            }
            view.ColumnHeadersVisible = descriptor.TopLevelGroupOptions.ShowColumnHeaders;
            int headerHeight = Model.RowHeights[1];
            if (headerHeight >= 4)
            {
                view.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
                view.ColumnHeadersHeight = headerHeight;
            }
            if (options.RecordRowHeight > 2)
            {
                view.RowTemplate.Height = options.RecordRowHeight;
            }
            view.GridColor = options.GridLineBorder != null && !options.GridLineBorder.IsEmpty ? options.GridLineBorder.Color : SystemColors.ControlDark;
            view.DefaultCellStyle.Font = owner.Font;
            view.ColumnHeadersDefaultCellStyle.Font = owner.Font;
            ApplyScrollBars();
        }

        private void ApplyScrollBars()
        {
            bool v = vScrollBehavior != GridScrollbarMode.Disabled;
            bool h = hScrollBehavior != GridScrollbarMode.Disabled;
            view.ScrollBars = v && h ? ScrollBars.Both : v ? ScrollBars.Vertical : h ? ScrollBars.Horizontal : ScrollBars.None;
        }

        private int MeasureRowHeight(int rowIndex)
        {
            Font font = owner.Font ?? DefaultFont;
            return font.Height + 8;
        }

        private GridColumnDescriptor ColumnAt(int dgvColumn)
        {
            return dgvColumn >= 0 && dgvColumn < view.Columns.Count ? view.Columns[dgvColumn].Tag as GridColumnDescriptor : null;
        }

        private Record RecordAt(int dgvRow)
        {
            RecordCollection records = Table.Records;
            return dgvRow >= 0 && dgvRow < records.Count ? records[dgvRow] : null;
        }

        /// <summary>Builds the style of a cell: descriptor styles, then QueryCellStyleInfo and PrepareViewStyleInfo handlers.</summary>
        internal GridTableCellStyleInfo GetCellStyle(int dgvRow, int dgvColumn)
        {
            long key = ((long)dgvRow << 32) | (uint)dgvColumn;
            GridTableCellStyleInfo style;
            if (styleCache.TryGetValue(key, out style))
            {
                return style;
            }
            GridTableDescriptor descriptor = TableDescriptor;
            GridColumnDescriptor column = ColumnAt(dgvColumn);
            int rowIndex = dgvRow < 0 ? 1 : dgvRow + GridTable.RecordRowOffset;
            int colIndex = dgvColumn + 1;
            Element element = rowIndex < Table.DisplayElements.Count ? Table.DisplayElements[rowIndex] : null;

            style = new GridTableCellStyleInfo(new GridTableCellStyleInfoIdentity(Table, rowIndex, colIndex, element, column));
            style.ModifyStyle(descriptor.Appearance.AnyCell);
            if (dgvRow < 0)
            {
                style.CellType = GridCellTypeName.Header;
                style.ModifyStyle(descriptor.Appearance.AnyHeaderCell);
                style.ModifyStyle(descriptor.Appearance.ColumnHeaderCell);
                if (column != null)
                {
                    style.ModifyStyle(column.Appearance.ColumnHeaderCell);
                    style.CellValue = column.HeaderText;
                }
            }
            else
            {
                style.ModifyStyle(descriptor.Appearance.AnyRecordFieldCell);
                style.ModifyStyle(dgvRow % 2 == 0 ? descriptor.Appearance.RecordFieldCell : descriptor.Appearance.AlternateRecordFieldCell);
                if (column != null)
                {
                    style.ModifyStyle(column.Appearance.AnyRecordFieldCell);
                    if (column.ReadOnly)
                    {
                        style.ReadOnly = true;
                    }
                    Record record = RecordAt(dgvRow);
                    if (record != null)
                    {
                        style.CellValue = record.GetValue(column.MappingName);
                    }
                }
            }
            owner.RaiseQueryCellStyleInfo(new GridTableCellStyleInfoEventArgs(style));
            owner.RaiseTableControlPrepareViewStyleInfo(new GridTableControlPrepareViewStyleInfoEventArgs(this, new GridPrepareViewStyleInfoEventArgs(rowIndex, colIndex, style)));
            styleCache[key] = style;
            return style;
        }

        private void View_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            Record record = RecordAt(e.RowIndex);
            GridColumnDescriptor column = ColumnAt(e.ColumnIndex);
            if (record == null || column == null)
            {
                return;
            }
            object value = record.GetValue(column.MappingName);
            if (view.Columns[e.ColumnIndex] is DataGridViewCheckBoxColumn)
            {
                bool b;
                e.Value = value is bool ? value : (bool.TryParse(Convert.ToString(value), out b) && b);
            }
            else
            {
                e.Value = value == DBNull.Value ? null : value;
            }
        }

        private void View_CellValuePushed(object sender, DataGridViewCellValueEventArgs e)
        {
            Record record = RecordAt(e.RowIndex);
            GridColumnDescriptor column = ColumnAt(e.ColumnIndex);
            if (record == null || column == null)
            {
                return;
            }
            try
            {
                record.SetValue(column.MappingName, e.Value);
            }
            catch (Exception ex)
            {
                if (!(ex is FormatException || ex is InvalidCastException || ex is ArgumentException || ex is OverflowException))
                {
                    throw;
                }
            }
            styleCache.Clear();
            owner.RaiseTableControlCurrentCellChanged(new GridTableControlEventArgs(this));
        }

        private void View_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
            {
                return;
            }
            GridTableCellStyleInfo style = GetCellStyle(e.RowIndex, e.ColumnIndex);
            int rowIndex = e.RowIndex + GridTable.RecordRowOffset;
            int colIndex = e.ColumnIndex + 1;
            owner.RaiseTableControlDrawCell(new GridTableControlDrawCellEventArgs(this, new GridDrawCellEventArgs(rowIndex, colIndex, style, Rectangle.Empty)));

            ApplyStyle(style, e.CellStyle);
            if (view.Columns[e.ColumnIndex] is DataGridViewCheckBoxColumn)
            {
                bool b;
                object v = style.CellValue;
                e.Value = v is bool ? (bool)v : (bool.TryParse(Convert.ToString(v), out b) && b);
                e.FormattingApplied = true;
                return;
            }
            object cellValue = style.CellValue;
            string text = cellValue == null || cellValue == DBNull.Value ? string.Empty : Convert.ToString(cellValue);
            GridDrawCellDisplayTextEventArgs inner = new GridDrawCellDisplayTextEventArgs(rowIndex, colIndex, style, text);
            owner.RaiseTableControlDrawCellDisplayText(new GridTableControlDrawCellDisplayTextEventArgs(this, inner));
            e.Value = inner.DisplayText;
            e.FormattingApplied = true;
        }

        private void ApplyStyle(GridStyleInfo style, DataGridViewCellStyle cellStyle)
        {
            Color back = Color.Empty;
            if (style.HasInterior)
            {
                back = style.Interior.Style == Syncfusion.Drawing.BrushStyle.Gradient ? style.Interior.ForeColor : style.Interior.BackColor;
            }
            else if (style.HasBackColor)
            {
                back = style.BackColor;
            }
            if (!back.IsEmpty)
            {
                cellStyle.BackColor = back;
            }
            if (style.HasTextColor)
            {
                cellStyle.ForeColor = style.TextColor;
            }
            if (style.HasFont)
            {
                cellStyle.Font = style.Font.GetFont(cellStyle.Font ?? owner.Font);
            }
            if (style.HasHorizontalAlignment)
            {
                cellStyle.Alignment = style.HorizontalAlignment == GridHorizontalAlignment.Center ? DataGridViewContentAlignment.MiddleCenter
                    : style.HorizontalAlignment == GridHorizontalAlignment.Right ? DataGridViewContentAlignment.MiddleRight
                    : DataGridViewContentAlignment.MiddleLeft;
            }
            if (TableDescriptor.TableOptions.ListBoxSelectionMode == SelectionMode.None)
            {
                // The callers mark selected cells through their own styles; the view's own highlight stays off.
                cellStyle.SelectionBackColor = cellStyle.BackColor;
                cellStyle.SelectionForeColor = cellStyle.ForeColor;
            }
        }

        private void View_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (e.ColumnIndex < 0)
            {
                return;
            }
            GridTableCellStyleInfo style = GetCellStyle(e.RowIndex, e.ColumnIndex);
            if (e.RowIndex < 0)
            {
                ApplyStyle(style, e.CellStyle);
            }
            bool specialBack = style.HasInterior && style.Interior.Style != Syncfusion.Drawing.BrushStyle.Solid;
            if (!specialBack && style.BackgroundImage == null && !style.Borders.HasBorders)
            {
                return;
            }
            DataGridViewPaintParts parts = DataGridViewPaintParts.All;
            if (specialBack)
            {
                using (Brush brush = style.Interior.CreateBrush(e.CellBounds))
                {
                    e.Graphics.FillRectangle(brush, e.CellBounds);
                }
                parts &= ~DataGridViewPaintParts.Background;
                parts &= ~DataGridViewPaintParts.SelectionBackground;
            }
            e.Paint(e.ClipBounds, parts);
            if (style.BackgroundImage != null)
            {
                DrawImage(e.Graphics, style.BackgroundImage, e.CellBounds, style.BackgroundImageMode);
            }
            Rectangle r = e.CellBounds;
            GridBordersInfo borders = style.Borders;
            if (borders.Left != null) borders.Left.Draw(e.Graphics, new Point(r.Left, r.Top), new Point(r.Left, r.Bottom - 1));
            if (borders.Right != null) borders.Right.Draw(e.Graphics, new Point(r.Right - 1, r.Top), new Point(r.Right - 1, r.Bottom - 1));
            if (borders.Top != null) borders.Top.Draw(e.Graphics, new Point(r.Left, r.Top), new Point(r.Right - 1, r.Top));
            if (borders.Bottom != null) borders.Bottom.Draw(e.Graphics, new Point(r.Left, r.Bottom - 1), new Point(r.Right - 1, r.Bottom - 1));
            e.Handled = true;
        }

        private static void DrawImage(Graphics g, Image image, Rectangle bounds, GridBackgroundImageMode mode)
        {
            Rectangle target;
            switch (mode)
            {
                case GridBackgroundImageMode.Stretch:
                    target = bounds;
                    break;
                case GridBackgroundImageMode.Fit:
                    float scale = Math.Min((float)bounds.Width / Math.Max(1, image.Width), (float)bounds.Height / Math.Max(1, image.Height));
                    int w = (int)(image.Width * scale);
                    int h = (int)(image.Height * scale);
                    target = new Rectangle(bounds.X + (bounds.Width - w) / 2, bounds.Y + (bounds.Height - h) / 2, w, h);
                    break;
                case GridBackgroundImageMode.Center:
                    target = new Rectangle(bounds.X + (bounds.Width - image.Width) / 2, bounds.Y + (bounds.Height - image.Height) / 2, image.Width, image.Height);
                    break;
                default:
                    target = new Rectangle(bounds.X, bounds.Y, image.Width, image.Height);
                    break;
            }
            Region clip = g.Clip;
            g.SetClip(bounds);
            g.DrawImage(image, target);
            g.Clip = clip;
        }

        private GridCellRendererBase RendererFor(GridStyleInfo style)
        {
            GridCellModelBase model = Model.CellModels[style.CellType] ?? Model.CellModels[GridCellTypeName.TextBox];
            GridCellRendererBase renderer = model == null ? null : model.GetRenderer(this);
            if (renderer != null)
            {
                renderer.CurrentStyle = style;
            }
            return renderer;
        }

        private void View_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
            {
                return;
            }
            int rowIndex = e.RowIndex + GridTable.RecordRowOffset;
            int colIndex = e.ColumnIndex + 1;
            GridTableCellStyleInfo style = GetCellStyle(e.RowIndex, e.ColumnIndex);
            MouseEventArgs mouse = new MouseEventArgs(e.Button, e.Clicks, e.X, e.Y, e.Delta);
            GridCellClickEventArgs inner = new GridCellClickEventArgs(rowIndex, colIndex, mouse);
            if (style.CellType == GridCellTypeName.CheckBox)
            {
                owner.RaiseTableControlCheckBoxClick(new GridTableControlCellClickEventArgs(this, inner));
            }
            else
            {
                owner.RaiseTableControlCellClick(new GridTableControlCellClickEventArgs(this, inner));
            }
            GridCellRendererBase renderer = RendererFor(style);
            if (renderer != null && renderer.Buttons.Count > 0 && style.Enabled && e.Button == MouseButtons.Left)
            {
                renderer.RowIndex = rowIndex;
                renderer.ColIndex = colIndex;
                owner.RaiseTableControlCellButtonClicked(new GridTableControlCellButtonClickedEventArgs(this,
                    new GridCellButtonClickedEventArgs(rowIndex, colIndex, renderer.Buttons[0])));
                styleCache.Clear();
                view.Invalidate();
            }
        }

        private void View_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            GridTableCellStyleInfo style = GetCellStyle(e.RowIndex, e.ColumnIndex);
            GridCellModelBase model = Model.CellModels[style.CellType];
            if (style.ReadOnly || !style.Enabled || (model != null && !model.IsEditable))
            {
                e.Cancel = true;
                return;
            }
            System.ComponentModel.CancelEventArgs cancel = new System.ComponentModel.CancelEventArgs();
            if (style.CellType == GridCellTypeName.CheckBox)
            {
                owner.RaiseTableControlCurrentCellChanging(new GridTableControlCancelEventArgs(this, cancel));
            }
            if (!cancel.Cancel)
            {
                owner.RaiseTableControlCurrentCellStartEditing(new GridTableControlCancelEventArgs(this, cancel));
            }
            e.Cancel = cancel.Cancel;
            currentCell.IsEditing = !cancel.Cancel;
        }

        private void View_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            currentCell.IsEditing = false;
            owner.RaiseTableControlCurrentCellEditingComplete(new GridTableControlEventArgs(this));
            styleCache.Clear();
            view.Invalidate();
        }

        private void View_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            // Check boxes take their new value at once, as a click is the whole edit.
            if (view.IsCurrentCellDirty && view.CurrentCell is DataGridViewCheckBoxCell)
            {
                view.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }

        private void View_CurrentCellChanged(object sender, EventArgs e)
        {
            DataGridViewCell cell = view.CurrentCell;
            if (cell == null)
            {
                currentCell.RowIndex = -1;
                currentCell.ColIndex = -1;
                currentCell.Renderer = null;
            }
            else
            {
                currentCell.RowIndex = cell.RowIndex + GridTable.RecordRowOffset;
                currentCell.ColIndex = cell.ColumnIndex + 1;
                GridCellRendererBase renderer = RendererFor(GetCellStyle(cell.RowIndex, cell.ColumnIndex));
                if (renderer != null)
                {
                    renderer.RowIndex = currentCell.RowIndex;
                    renderer.ColIndex = currentCell.ColIndex;
                }
                currentCell.Renderer = renderer;
            }
            updatingCurrent = true;
            try
            {
                Record record = cell == null ? null : RecordAt(cell.RowIndex);
                Table.CurrentElement = record == null ? null : ((GridRecord)record).RecordRow;
            }
            finally
            {
                updatingCurrent = false;
            }
        }

        private void Table_CurrentElementChanged(object sender, EventArgs e)
        {
            if (updatingCurrent)
            {
                return;
            }
            Element element = Table.CurrentElement;
            if (element == null)
            {
                if (view.IsCurrentCellInEditMode)
                {
                    view.CancelEdit();
                }
                try
                {
                    view.CurrentCell = null;
                }
                catch (InvalidOperationException)
                {
                }
                return;
            }
            int index = Table.Records.IndexOf(Element.GetRecord(element));
            if (index >= 0 && index < view.RowCount && view.Columns.Count > 0)
            {
                try
                {
                    view.CurrentCell = view.Rows[index].Cells[Math.Max(0, view.CurrentCell == null ? 0 : view.CurrentCell.ColumnIndex)];
                }
                catch (InvalidOperationException)
                {
                }
            }
        }

        private void View_KeyDown(object sender, KeyEventArgs e)
        {
            owner.RaiseTableControlKeyDown(new GridTableControlKeyEventArgs(this, e));
            if (!e.Handled && e.Control && e.KeyCode == Keys.C)
            {
                Model.CutPaste.Copy();
                e.Handled = true;
            }
        }

        private void CopySelectionToClipboard()
        {
            DataObject content = view.GetCellCount(DataGridViewElementStates.Selected) > 0 ? view.GetClipboardContent() : null;
            if (content != null)
            {
                Clipboard.SetDataObject(content, true);
            }
        }

        internal void HandleMouseWheel(MouseEventArgs e)
        {
            owner.CallTableControlMouseWheel(new GridTableControlMouseEventArgs(this, e));
        }

        private void View_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            GridColumnDescriptor column = e.Column.Tag as GridColumnDescriptor;
            if (column != null)
            {
                column.SetWidthSilently(e.Column.Width);
            }
        }

        private void View_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            GridColumnDescriptor column = ColumnAt(e.ColumnIndex);
            if (column == null || e.Button != MouseButtons.Left || !TableDescriptor.TableOptions.AllowSortColumns)
            {
                return;
            }
            SortColumnDescriptorCollection sorted = TableDescriptor.SortedColumns;
            SortColumnDescriptor sort = sorted[column.MappingName];
            if (sort == null)
            {
                sorted.Clear();
                sorted.Add(column.MappingName, System.ComponentModel.ListSortDirection.Ascending);
            }
            else
            {
                sort.SortDirection = sort.SortDirection == System.ComponentModel.ListSortDirection.Ascending
                    ? System.ComponentModel.ListSortDirection.Descending : System.ComponentModel.ListSortDirection.Ascending;
            }
            layoutDirty = true;
        }
    }
}
