// Stand-in for the missing third-party grid control: GridGroupingControl (a grid that shows a data source's records with filters, sort keys and styles).
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms.Grid.Grouping
{
    /// <summary>
    /// Builds one table descriptor, table, engine, table model and table control, docks the table
    /// control to fill this control, and passes the option properties through to the descriptor.
    /// Setting DataSource gives it to the table, renames the descriptor after the table's source
    /// name when there is one, adds columns for the source's fields and schedules a refresh.
    /// BeginUpdate and BeginInit each raise their own nesting count, and while either count is
    /// above zero Refresh skips the immediate table refresh; EndUpdate or EndInit schedules one
    /// once its own count is back at zero. The Raise methods fire the public events for the table
    /// control, and the wheel handler scrolls after raising its event, by at least one line per
    /// wheel event, upward for a positive delta.
    /// </summary>
    public class GridGroupingControl : UserControl, ISupportInitialize
    {
        private object dataSource;
        private int updateDepth;
        private int initDepth;

        public GridGroupingControl()
        {
            TableDescriptor = new GridTableDescriptor();
            Table = new GridTable(TableDescriptor);
            Engine = new GridEngine(Table);
            TableModel = new GridTableModel(Table);
            TableControl = new GridTableControl(this);
            TableControl.Dock = DockStyle.Fill;
            Controls.Add(TableControl);
            ShowGroupDropArea = true;
        }

        public event GridTableCellStyleInfoEventHandler QueryCellStyleInfo;
        public event GridTableControlPrepareViewStyleInfoEventHandler TableControlPrepareViewStyleInfo;
        public event GridTableControlDrawCellDisplayTextEventHandler TableControlDrawCellDisplayText;
        public event GridTableControlDrawCellEventHandler TableControlDrawCell;
        public event GridTableControlCancelEventHandler TableControlCurrentCellStartEditing;
        public event GridTableControlEventHandler TableControlCurrentCellEditingComplete;
        public event GridTableControlCellClickEventHandler TableControlCheckBoxClick;
        public event GridTableControlCancelEventHandler TableControlCurrentCellChanging;
        public event GridTableControlEventHandler TableControlCurrentCellChanged;
        public event GridTableControlCellButtonClickedEventHandler TableControlCellButtonClicked;
        public event GridTableControlCellClickEventHandler TableControlCellClick;
        public event GridTableControlKeyEventHandler TableControlKeyDown;
        public event GridTableControlMouseEventHandler TableControlMouseWheel;

        [Browsable(false)]
        public GridTable Table { get; private set; }

        [Browsable(false)]
        public GridTableDescriptor TableDescriptor { get; private set; }

        [Browsable(false)]
        public GridEngine Engine { get; private set; }

        [Browsable(false)]
        public GridTableModel TableModel { get; private set; }

        [Browsable(false)]
        public GridTableControl TableControl { get; private set; }

        [Browsable(false)]
        public GridTableOptionsStyleInfo TableOptions
        {
            get { return TableDescriptor.TableOptions; }
        }

        [Browsable(false)]
        public GridGroupOptionsStyleInfo TopLevelGroupOptions
        {
            get { return TableDescriptor.TopLevelGroupOptions; }
        }

        [Browsable(false)]
        public GridGroupOptionsStyleInfo ChildGroupOptions
        {
            get { return TableDescriptor.ChildGroupOptions; }
        }

        [Browsable(false)]
        public GridTableDescriptorAppearance Appearance
        {
            get { return TableDescriptor.Appearance; }
        }

        /// <summary>The records shown: a DataTable, a DataView or a list of objects. Columns come from it when none were set up.</summary>
        [DefaultValue(null)]
        public object DataSource
        {
            get { return dataSource; }
            set
            {
                dataSource = value;
                Table.DataSource = value;
                if (!string.IsNullOrEmpty(Table.SourceName))
                {
                    TableDescriptor.Name = Table.SourceName;
                }
                TableDescriptor.EnsureColumns(Table.GetFieldNames());
                TableControl.ScheduleRefresh(true);
            }
        }

        public GridVisualStyles GridVisualStyles
        {
            get { return TableOptions.GridVisualStyles; }
            set { TableOptions.GridVisualStyles = value; }
        }

        [DefaultValue(true)]
        public bool ShowGroupDropArea { get; set; }

        public bool InvalidateAllWhenListChanged { get; set; }

        public bool UseDefaultsForFasterDrawing { get; set; }

        internal bool IsUpdating
        {
            get { return updateDepth > 0 || initDepth > 0; }
        }

        /// <summary>Holds back relayout until the matching EndUpdate.</summary>
        public void BeginUpdate()
        {
            updateDepth++;
        }

        public void EndUpdate(bool invalidate)
        {
            if (updateDepth > 0)
            {
                updateDepth--;
            }
            if (updateDepth == 0)
            {
                TableControl.ScheduleRefresh(true);
                if (invalidate)
                {
                    TableControl.RefreshNow();
                }
            }
        }

        public void EndUpdate()
        {
            EndUpdate(true);
        }

        /// <summary>Drops the edit of the current cell.</summary>
        public void CancelEdit()
        {
            TableControl.CancelEdit();
        }

        public void BeginInit()
        {
            initDepth++;
        }

        public void EndInit()
        {
            if (initDepth > 0)
            {
                initDepth--;
            }
            if (initDepth == 0)
            {
                TableControl.ScheduleRefresh(true);
            }
        }

        public override void Refresh()
        {
            if (!IsUpdating)
            {
                TableControl.RefreshNow();
            }
            base.Refresh();
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            TableControl.ScheduleRefresh(true);
        }

        /// <summary>Scrolls by the system's wheel lines; raises TableControlMouseWheel. Derived grids may scroll otherwise.</summary>
        protected virtual void OnTableControlMouseWheel(GridTableControlMouseEventArgs e)
        {
            GridTableControlMouseEventHandler handler = TableControlMouseWheel;
            if (handler != null)
            {
                handler(this, e);
            }
            int lines = Math.Max(1, SystemInformation.MouseWheelScrollLines);
            int step = e.Inner.Delta > 0 ? -lines : lines;
            e.TableControl.SetTopRow(e.TableControl.TopRowIndex + step);
        }

        internal void CallTableControlMouseWheel(GridTableControlMouseEventArgs e)
        {
            OnTableControlMouseWheel(e);
        }

        internal void RaiseQueryCellStyleInfo(GridTableCellStyleInfoEventArgs e)
        {
            GridTableCellStyleInfoEventHandler handler = QueryCellStyleInfo;
            if (handler != null) handler(this, e);
        }

        internal void RaiseTableControlPrepareViewStyleInfo(GridTableControlPrepareViewStyleInfoEventArgs e)
        {
            GridTableControlPrepareViewStyleInfoEventHandler handler = TableControlPrepareViewStyleInfo;
            if (handler != null) handler(this, e);
        }

        internal void RaiseTableControlDrawCellDisplayText(GridTableControlDrawCellDisplayTextEventArgs e)
        {
            GridTableControlDrawCellDisplayTextEventHandler handler = TableControlDrawCellDisplayText;
            if (handler != null) handler(this, e);
        }

        internal void RaiseTableControlDrawCell(GridTableControlDrawCellEventArgs e)
        {
            GridTableControlDrawCellEventHandler handler = TableControlDrawCell;
            if (handler != null) handler(this, e);
        }

        internal void RaiseTableControlCurrentCellStartEditing(GridTableControlCancelEventArgs e)
        {
            GridTableControlCancelEventHandler handler = TableControlCurrentCellStartEditing;
            if (handler != null) handler(this, e);
        }

        internal void RaiseTableControlCurrentCellEditingComplete(GridTableControlEventArgs e)
        {
            GridTableControlEventHandler handler = TableControlCurrentCellEditingComplete;
            if (handler != null) handler(this, e);
        }

        internal void RaiseTableControlCheckBoxClick(GridTableControlCellClickEventArgs e)
        {
            GridTableControlCellClickEventHandler handler = TableControlCheckBoxClick;
            if (handler != null) handler(this, e);
        }

        internal void RaiseTableControlCurrentCellChanging(GridTableControlCancelEventArgs e)
        {
            GridTableControlCancelEventHandler handler = TableControlCurrentCellChanging;
            if (handler != null) handler(this, e);
        }

        internal void RaiseTableControlCurrentCellChanged(GridTableControlEventArgs e)
        {
            GridTableControlEventHandler handler = TableControlCurrentCellChanged;
            if (handler != null) handler(this, e);
        }

        internal void RaiseTableControlCellButtonClicked(GridTableControlCellButtonClickedEventArgs e)
        {
            GridTableControlCellButtonClickedEventHandler handler = TableControlCellButtonClicked;
            if (handler != null) handler(this, e);
        }

        internal void RaiseTableControlCellClick(GridTableControlCellClickEventArgs e)
        {
            GridTableControlCellClickEventHandler handler = TableControlCellClick;
            if (handler != null) handler(this, e);
        }

        internal void RaiseTableControlKeyDown(GridTableControlKeyEventArgs e)
        {
            GridTableControlKeyEventHandler handler = TableControlKeyDown;
            if (handler != null) handler(this, e);
        }
    }
}
