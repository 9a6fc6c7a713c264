using System;
using System.ComponentModel;

namespace GUILibraryInterfaces.DataObjects.ExtPSGridGrouplingModel
{
    /// <summary>
    /// A grid cell is about to change (or has changed) one of its states: CellState is the state
    /// that changes, StateValue its new value, CellCurrentState all states before the change.
    /// Setting Cancel before the change keeps the cell as it is.
    /// </summary>
    public class StateTransitionEventArgs : CancelEventArgs
    {
        public StateTransitionEventArgs(eCellStates cellState, bool stateValue, eCellStates cellCurrentState)
        {
            CellState = cellState;
            StateValue = stateValue;
            CellCurrentState = cellCurrentState;
        }

        public StateTransitionEventArgs(string rowId, string colId, string attributePath, eCellStates cellState, bool stateValue, eCellStates cellCurrentState)
            : this(cellState, stateValue, cellCurrentState)
        {
            RowId = rowId;
            ColId = colId;
            AttributePath = attributePath;
        }

        public eCellStates CellState { get; private set; }

        public bool StateValue { get; private set; }

        public eCellStates CellCurrentState { get; private set; }

        public string RowId { get; set; }

        public string ColId { get; set; }

        /// <summary>Full path of the attribute the cell edits (null when the cell edits none).</summary>
        public string AttributePath { get; set; }
    }
}
