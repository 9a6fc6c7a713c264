/*
 * Wraps one parameter and one column setting as a grid cell. The constructor resolves the edit
 * attribute and computes the read-only and hide-row states. It then subscribes to the parameter's
 * AttributeChanged and the edit attribute's ValueChanged. Both handlers end in RaiseValueChanged
 * and UpdateStates, which recompute the cached states and raise ReadOnlyChanged or HideRowChanged
 * only when a state actually flips. Release undoes the subscriptions, which otherwise keep the
 * cell referenced from the parameter's handler lists. Equality and hashing use only the row and
 * column ids.
 */
using System;
using CommonFmkBusinessLib.ExtPSGridGrouping.Common;
using CommonFmkBusinessLib.ExtPSGridGrouping.Model.Style;
using GUILibraryInterfaces.DataObjects.Common;
using GUILibraryInterfaces.DataObjects.ExtPSGridGrouplingModel;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Parameters;

namespace CommonFmkBusinessLib.ExtPSGridGrouping.Model
{
    /// <summary>
    /// The business side of one grid cell: a parameter (row) seen through a column. It reads the
    /// column's display and edit attributes of the parameter, its read-only state, its style and
    /// whether the row is hidden, and raises EditValueChanged, ReadOnlyChanged and HideRowChanged
    /// when the parameter changes. Two cells are equal when they have the same row and column.
    /// </summary>
    public class CellElement
    {
        private readonly IParameter parameter;
        private readonly ColumnSetting columnSetting;
        private readonly GetServicesManagerExecuteInternalService getServiceExecutor;
        /// <summary>
        /// Resolved once in the constructor; when the parameter has no attribute with the column's
        /// edit name it stays null, and EditValue then falls back to EditModeValue.
        /// </summary>
        private IAttribute editAttribute;
        /// <summary>
        /// Cached so that UpdateStates can tell a real transition from a recomputation that gives
        /// the same answer.
        /// </summary>
        private bool isReadOnly;
        private bool hideRow;
        /// <summary>
        /// Set by the first Release so that later calls do not unsubscribe twice.
        /// </summary>
        private bool released;

        public CellElement(string rowId, string colId, IParameter parameter, ColumnSetting columnSetting, string cellTypeName, string styleName, GetServicesManagerExecuteInternalService getServiceExecutor)
        {
            RowId = rowId;
            ColId = colId;
            this.parameter = parameter;
            this.columnSetting = columnSetting;
            this.getServiceExecutor = getServiceExecutor;

            // Without a parameter or column setting the cell gets no subscriptions, editAttribute
            // stays null, and isReadOnly and hideRow keep their default false.
            if (parameter != null && columnSetting != null)
            {
                editAttribute = parameter.GetAttribute(columnSetting.EditParamAttribName);
                // editAttribute must be set first, because ComputeReadOnly and ComputeHideRow read
                // properties of the edit attribute.
                isReadOnly = ComputeReadOnly();
                hideRow = ComputeHideRow();
                parameter.AttributeChanged += Parameter_AttributeChanged;
                if (editAttribute != null)
                {
                    editAttribute.ValueChanged += EditAttribute_ValueChanged;
                }
            }
        }

        #region Events

        /// <summary>The edit or display value changed.</summary>
        public event EventHandler<CellValueChangedEventArgs> EditValueChanged;

        /// <summary>The read-only state changed.</summary>
        public event EventHandler<CellValueChangedEventArgs> ReadOnlyChanged;

        /// <summary>The row became hidden or visible.</summary>
        public event EventHandler<HideRowChangedEventArgs> HideRowChanged;

        #endregion

        #region Properties

        /// <summary>Row id (the parameter's absolute path).</summary>
        public string RowId { get; private set; }

        /// <summary>Column id.</summary>
        public string ColId { get; private set; }

        public string ColumnId
        {
            get { return ColId; }
        }

        public IParameter Parameter
        {
            get { return parameter; }
        }

        public ColumnSetting ColumnSetting
        {
            get { return columnSetting; }
        }

        /// <summary>The edit attribute of the cell (its data type chooses the edition widget).</summary>
        public IAttribute Type
        {
            get { return editAttribute; }
        }

        /// <summary>The value shown (display attribute, displayed form); settable by the grid's cache.</summary>
        public string DisplayedValue { get; set; }

        /// <summary>The value shown, read from the parameter.</summary>
        public string DisplayValue
        {
            get
            {
                if (parameter == null || columnSetting == null)
                {
                    // With nothing to read from, the value cached by the grid is used, and an
                    // empty string when that is null too.
                    return DisplayedValue ?? string.Empty;
                }
                IAttribute display = parameter.GetAttribute(columnSetting.DisplayParamAttribName);
                // The display attribute is looked up on every read, so the value is always
                // current; the cache is used only when that attribute is missing.
                return display != null ? display.AsDisplayedValue() : DisplayedValue ?? string.Empty;
            }
        }

        /// <summary>The value edited (edit form); settable by the grid's cache.</summary>
        public string EditModeValue { get; set; }

        /// <summary>The value edited, read from the edit attribute.</summary>
        public string EditValue
        {
            get { return editAttribute != null ? editAttribute.AsString() : EditModeValue ?? string.Empty; }
        }

        public bool IsReadOnly
        {
            get { return isReadOnly; }
        }

        public bool HideRow
        {
            get { return hideRow; }
        }

        /// <summary>The style of the cell's current style element value (null: the column's default).</summary>
        public Style.StyleDefinitionSetting Style
        {
            get
            {
                // No style element name or an empty style dictionary means the column's default
                // style, signalled by null.
                if (columnSetting == null || string.IsNullOrEmpty(columnSetting.StyleElementName) || columnSetting.ElementValueStyleDictionary.Count == 0)
                {
                    return null;
                }
                string value = ReadElement(columnSetting.StyleElementName, columnSetting.StyleElementType);
                Style.StyleDefinitionSetting style;
                // The element's raw string is the dictionary key: a value "2" picks the entry
                // stored under "2", and a missing element or unknown value gives null.
                return value != null && columnSetting.ElementValueStyleDictionary.TryGetValue(value, out style) ? style : null;
            }
        }

        #endregion

        #region Methods

        /// <summary>Runs an internal service through the presenter's services manager (null when none).</summary>
        public object[] ExecuteService(string serviceId, params object[] arguments)
        {
            // The delegate is asked for the executor on each call, so the current one is used; a
            // null delegate or a null executor gives null without running anything.
            ServicesManagerExecuteInternalService executor = getServiceExecutor != null ? getServiceExecutor() : null;
            return executor != null ? executor(serviceId, arguments) : null;
        }

        /// <summary>Stops following the edit attribute's value.</summary>
        public void RemoveEditAttributeValueChnageSubscription()
        {
            if (editAttribute != null)
            {
                editAttribute.ValueChanged -= EditAttribute_ValueChanged;
            }
        }

        /// <summary>Stops following the parameter.</summary>
        public void Release()
        {
            Release(true);
        }

        /// <summary>Stops following the parameter; clearValues also forgets the cached display and edit values.</summary>
        public void Release(bool clearValues)
        {
            // The cached values are cleared even on a repeated Release, before the released guard
            // returns.
            if (clearValues)
            {
                DisplayedValue = null;
                EditModeValue = null;
            }
            if (released)
            {
                return;
            }
            released = true;
            RemoveEditAttributeValueChnageSubscription();
            if (parameter != null)
            {
                parameter.AttributeChanged -= Parameter_AttributeChanged;
            }
        }

        public override bool Equals(object obj)
        {
            CellElement other = obj as CellElement;
            // Ordinal comparison: ids differing only in case make different cells.
            return other != null && string.Equals(RowId, other.RowId, StringComparison.Ordinal) && string.Equals(ColId, other.ColId, StringComparison.Ordinal);
        }

        public override int GetHashCode()
        {
            // A null id hashes like an empty one.
            return (RowId ?? string.Empty).GetHashCode() ^ (ColId ?? string.Empty).GetHashCode();
        }

        public override string ToString()
        {
            return RowId + "[" + ColId + "]";
        }

        #endregion

        #region Change tracking

        private void EditAttribute_ValueChanged(object source, IAttribute attribute)
        {
            // The value is reported before the states are updated, because the read-only property
            // may be a property of this same edit attribute.
            RaiseValueChanged();
            UpdateStates();
        }

        private void Parameter_AttributeChanged(object sender, AttributeChangedEventArgs e)
        {
            if (columnSetting == null)
            {
                return;
            }
            string name = e.AttributeName;
            // A change of the edit attribute is reported by its own ValueChanged handler.
            bool followedEditAttribute = editAttribute != null && name == columnSetting.EditParamAttribName;
            // Example: with edit name "Value" and display name "Text", a change of "Text" raises
            // EditValueChanged; a change of "Value" raises it here only when no edit attribute was
            // found in the constructor.
            if (!followedEditAttribute && (name == columnSetting.DisplayParamAttribName || name == columnSetting.EditParamAttribName))
            {
                RaiseValueChanged();
            }
            // Runs for any attribute name, since the read-only and hide-row attributes can be any
            // attribute of the parameter.
            UpdateStates();
        }

        private void RaiseValueChanged()
        {
            EventHandler<CellValueChangedEventArgs> handler = EditValueChanged;
            if (handler != null)
            {
                // EditValue and DisplayValue are read at raise time, so handlers get the values
                // after the change.
                handler(this, new CellValueChangedEventArgs(RowId, ColId, EditValue, DisplayValue, true));
            }
        }

        private void UpdateStates()
        {
            bool readOnly = ComputeReadOnly();
            if (readOnly != isReadOnly)
            {
                // The field is updated before the handlers run, so a handler reading IsReadOnly
                // sees the new state.
                isReadOnly = readOnly;
                EventHandler<CellValueChangedEventArgs> handler = ReadOnlyChanged;
                if (handler != null)
                {
                    handler(this, new CellValueChangedEventArgs(RowId, ColId, readOnly));
                }
            }
            bool hide = ComputeHideRow();
            if (hide != hideRow)
            {
                // Same order as for read-only: HideRow already returns the new state inside the
                // handlers.
                hideRow = hide;
                EventHandler<HideRowChangedEventArgs> handler = HideRowChanged;
                if (handler != null)
                {
                    handler(this, new HideRowChangedEventArgs(RowId, ColId, hide));
                }
            }
        }

        private bool ComputeReadOnly()
        {
            // Checks go from the column's fixed flag, to the parameter's read-only attribute, to
            // the edit attribute's read-only property; any one of them being true makes the cell
            // read-only.
            if (columnSetting == null)
            {
                return true;
            }
            if (columnSetting.IsReadOnly)
            {
                return true;
            }
            if (!string.IsNullOrEmpty(columnSetting.ReadOnlyAttributeName))
            {
                // parameter is not null here: this runs only from the constructor's guarded branch
                // and from handlers subscribed inside it.
                IAttribute attribute = parameter.GetAttribute(columnSetting.ReadOnlyAttributeName);
                if (attribute != null && IsTrue(attribute.AsString()))
                {
                    return true;
                }
            }
            // Without an edit attribute the read-only property cannot be read and is ignored.
            if (!string.IsNullOrEmpty(columnSetting.ReadOnlyPropertyName) && editAttribute != null)
            {
                IAttribute property = editAttribute.GetProperty(columnSetting.ReadOnlyPropertyName);
                if (property != null && IsTrue(property.AsString()))
                {
                    return true;
                }
            }
            return false;
        }

        private bool ComputeHideRow()
        {
            // No hide-row element configured means the row is never hidden by this cell.
            if (columnSetting == null || string.IsNullOrEmpty(columnSetting.HideRowElementName))
            {
                return false;
            }
            string value = ReadElement(columnSetting.HideRowElementName, columnSetting.HideRowElementType);
            // A null HideRowElementValue means "true", compared case-insensitively: "TRUE" hides
            // the row, but "1" does not, unlike IsTrue.
            return value != null && string.Equals(value, columnSetting.HideRowElementValue ?? "true", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>Value of an attribute of the parameter, or of a property of the edit attribute.</summary>
        private string ReadElement(string name, eElementType type)
        {
            if (parameter == null)
            {
                return null;
            }
            // Property elements are read from the edit attribute and any other type from the
            // parameter's attributes; a missing element gives null.
            if (type == eElementType.Property)
            {
                IAttribute property = editAttribute != null ? editAttribute.GetProperty(name) : null;
                return property != null ? property.AsString() : null;
            }
            IAttribute attribute = parameter.GetAttribute(name);
            return attribute != null ? attribute.AsString() : null;
        }

        private static bool IsTrue(string text)
        {
            // Only "1" or "true" in any case count as true; "yes", "0", an empty string and null
            // all give false.
            return text == "1" || string.Equals(text, "true", StringComparison.OrdinalIgnoreCase);
        }

        #endregion
    }
}
