using System;
using CommonFmkHmiLib.HierarchicalGridPanel;
using GUILibraryInterfaces.DataObjects.Common;
using GUILibraryInterfaces.DataObjects.ExtPSGridGrouplingModel;

namespace CommonFmkHmiLib.Controls.ExtPSGridGrouping.UIModel
{
    /// <summary>
    /// The screen side of one grid cell: the cell information sent by the business presenter
    /// (Info), its state (active, edited, selected), its style, and the requests it makes through
    /// the grid presenter (edited state, writing the edit value). State changes raise
    /// BeforeStateTransition (cancelable) and AfterStateTransition; value, read-only and
    /// default/range updates raise EditValueChanged, ReadOnlyChanged, DefaultAndRangeValueChanged.
    /// </summary>
    public class CellElement
    {
        private readonly GridPanelHMIPresenter presenter;
        private readonly GridSettingInfo gridSetting;
        private eCellStates state = eCellStates.ReadWrite;
        private bool allowModification = true;

        public CellElement(GridPanelHMIPresenter presenter, GridSettingInfo gridSetting)
        {
            this.presenter = presenter;
            this.gridSetting = gridSetting;
            DefaultStyleType = eStyleType._CellValue;
        }

        #region Events

        public event EventHandler<StateTransitionEventArgs> BeforeStateTransition;

        public event EventHandler<StateTransitionEventArgs> AfterStateTransition;

        public event EventHandler<CellValueChangedEventArgs> EditValueChanged;

        public event EventHandler<CellValueChangedEventArgs> ReadOnlyChanged;

        public event EventHandler<CellValueChangedEventArgs> DefaultAndRangeValueChanged;

        #endregion

        #region Properties

        /// <summary>The cell information from the business presenter.</summary>
        public CellElementInfo Info { get; set; }

        /// <summary>How the cell shows its value (value text, bitmap, check box).</summary>
        public eStyleType DefaultStyleType { get; set; }

        public eCellStates State
        {
            get { return state; }
        }

        public bool IsEdited
        {
            get { return (state & eCellStates._Edited) == eCellStates._Edited; }
        }

        public bool IsSelected
        {
            get { return (state & eCellStates._Selected) == eCellStates._Selected; }
        }

        /// <summary>The column settings of the cell's column, or null.</summary>
        public ColumnSettingsInfo ColumnSetting
        {
            get
            {
                if (gridSetting == null || gridSetting.ColumnSettingsInfo == null || Info == null)
                {
                    return null;
                }
                return gridSetting.ColumnSettingsInfo[Info.ColumnId];
            }
        }

        public bool IsColumnReadOnly
        {
            get
            {
                ColumnSettingsInfo column = ColumnSetting;
                return column != null && column.IsReadOnly;
            }
        }

        /// <summary>The cell cannot be edited (its info says so, its column is read-only or modification is not allowed).</summary>
        public bool IsReadOnly
        {
            get { return Info == null || Info.IsReadOnly || IsColumnReadOnly || !allowModification; }
        }

        public eColumnDisplayType ColumnDisplayType
        {
            get
            {
                ColumnSettingsInfo column = ColumnSetting;
                return column != null ? column.ColumnDisplayType : eColumnDisplayType.Text;
            }
        }

        /// <summary>The cell has information to show.</summary>
        public bool IsValid
        {
            get { return Info != null && !Info.HideRow; }
        }

        /// <summary>The style named by the cell's style element value (column styles first, then the grid's styles), or null.</summary>
        public StyleDefinitionSetting Style
        {
            get
            {
                if (Info == null || string.IsNullOrEmpty(Info.StyleElementValue))
                {
                    return null;
                }
                StyleDefinitionSetting style;
                ColumnSettingsInfo column = ColumnSetting;
                if (column != null && column.ElementValueStyleDictionary != null
                    && column.ElementValueStyleDictionary.TryGetValue(Info.StyleElementValue, out style))
                {
                    return style;
                }
                if (gridSetting != null && gridSetting.StyleDefinitionSettingDict != null
                    && gridSetting.StyleDefinitionSettingDict.TryGetValue(Info.StyleElementValue, out style))
                {
                    return style;
                }
                return null;
            }
        }

        private string EditAttributeName
        {
            get
            {
                ColumnSettingsInfo column = ColumnSetting;
                return column != null && !string.IsNullOrEmpty(column.EditParamAttributeName) ? column.EditParamAttributeName : "Value";
            }
        }

        #endregion

        #region State

        /// <summary>Enters or leaves edition; false when refused (read-only cell, cancelled transition or refused by the business side).</summary>
        public bool SetEditedState(bool edited)
        {
            if (edited && IsReadOnly)
            {
                return false;
            }
            if (!ChangeState(eCellStates._Edited, edited, true))
            {
                return false;
            }
            if (presenter != null && Info != null)
            {
                // The business side is told; its answer does not undo the local state.
                presenter.SetEditedState(Info.RowId, EditAttributeName, edited);
            }
            return true;
        }

        public bool SetSelectedState(bool selected)
        {
            return ChangeState(eCellStates._Selected, selected, false);
        }

        private bool ChangeState(eCellStates flag, bool value, bool cancelable)
        {
            bool current = (state & flag) == flag;
            if (current == value)
            {
                return true;
            }
            string rowId = Info != null ? Info.RowId : null;
            string colId = Info != null ? Info.ColumnId : null;
            StateTransitionEventArgs args = new StateTransitionEventArgs(rowId, colId, rowId, flag, value, state);
            EventHandler<StateTransitionEventArgs> before = BeforeStateTransition;
            if (before != null)
            {
                before(this, args);
                if (args.Cancel && cancelable)
                {
                    return false;
                }
            }
            state = value ? state | flag : state & ~flag;
            EventHandler<StateTransitionEventArgs> after = AfterStateTransition;
            if (after != null)
            {
                after(this, new StateTransitionEventArgs(rowId, colId, rowId, flag, value, state));
            }
            return true;
        }

        #endregion

        #region Values

        /// <summary>Writes a new edit value through the business presenter; false when refused.</summary>
        public bool WriteEditModeValueOfEditionAttribute(string newValue)
        {
            if (presenter == null || Info == null || IsReadOnly)
            {
                return false;
            }
            return presenter.WriteEditModeValueOfEditionAttribute(Info.RowId, EditAttributeName, newValue);
        }

        /// <summary>Raises EditValueChanged with the current values (e.g. after a culture change).</summary>
        public void NotifyEditValueChanged()
        {
            if (Info != null)
            {
                RaiseEditValueChanged(new CellValueChangedEventArgs(Info.RowId, Info.ColumnId, Info.EditModeValue, Info.DisplayedValue, true));
            }
        }

        /// <summary>Takes a new value from the business side and raises EditValueChanged.</summary>
        public void UpdateCellElementInfo(CellValueChangedEventArgs e)
        {
            if (UpdateCellElementInfoOnly(e))
            {
                RaiseEditValueChanged(e);
            }
        }

        /// <summary>Takes a new value from the business side without raising events; false when there is no info.</summary>
        public bool UpdateCellElementInfoOnly(CellValueChangedEventArgs e)
        {
            if (Info == null || e == null)
            {
                return false;
            }
            Info.EditModeValue = e.Value;
            Info.DisplayedValue = e.DisplayValue;
            return true;
        }

        /// <summary>Takes a new read-only state from the business side.</summary>
        public void UpdateCellReadOnlyElementInfo(CellValueChangedEventArgs e)
        {
            if (Info == null || e == null)
            {
                return;
            }
            Info.IsReadOnly = e.IsReadOnly;
            RaiseReadOnlyChanged();
        }

        /// <summary>Applies the panel's modification permission.</summary>
        public void UpdateCellReadOnlyElementInfo(bool allowModification)
        {
            this.allowModification = allowModification;
            RaiseReadOnlyChanged();
        }

        /// <summary>Sets the read-only state and the modification permission together.</summary>
        public void UpdateCellReadOnlyInfo(bool readOnly, bool allowModification)
        {
            if (Info != null)
            {
                Info.IsReadOnly = readOnly;
            }
            this.allowModification = allowModification;
            RaiseReadOnlyChanged();
        }

        /// <summary>Takes a new default or range value of the cell and raises DefaultAndRangeValueChanged.</summary>
        public void UpdateCellDefaultAndRangeElementInfo(CellValueChangedEventArgs e)
        {
            if (!UpdateCellElementInfoOnly(e))
            {
                return;
            }
            EventHandler<CellValueChangedEventArgs> handler = DefaultAndRangeValueChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        private void RaiseEditValueChanged(CellValueChangedEventArgs e)
        {
            EventHandler<CellValueChangedEventArgs> handler = EditValueChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        private void RaiseReadOnlyChanged()
        {
            EventHandler<CellValueChangedEventArgs> handler = ReadOnlyChanged;
            if (handler != null && Info != null)
            {
                handler(this, new CellValueChangedEventArgs(Info.RowId, Info.ColumnId, IsReadOnly));
            }
        }

        /// <summary>The text the cell shows: its displayed value, or its edit value when it has no displayed value.</summary>
        public override string ToString()
        {
            if (Info == null)
            {
                return string.Empty;
            }
            return !string.IsNullOrEmpty(Info.DisplayedValue) ? Info.DisplayedValue : Info.EditModeValue ?? string.Empty;
        }

        #endregion
    }
}
