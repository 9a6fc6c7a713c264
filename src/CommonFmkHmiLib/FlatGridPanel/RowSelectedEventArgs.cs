using System;
using System.Windows.Forms;

namespace CommonFmkHmiLib.FlatGridPanel
{
	/// <summary>
	/// Class providing internal informations on the user selection made in a flat grid panel.<br/>
	/// <br/>
	/// Used by the flat grid class RowSelectedEventArgs event.
	/// </summary>
	public class RowSelectedEventArgs : EventArgs
	{
		/// <summary>
		/// Instance constructor
		/// </summary>
		/// <param name="selectionData">Selection data</param>
		public RowSelectedEventArgs(DataGridViewSelectedRowCollection selectionData)
		{
			// The collection is held as given, not copied, so later changes to the grid's
			// selection show through it. Listeners must cast SelectionData back, since it is typed
			// as Object and can be replaced with any value.
			SelectionData = selectionData;
		}

		/// <summary>
		/// Get or set the selection data.<br/>
		/// <br/>
		/// This data corresponds to all the selected objects in the flat grid panel.<br/>
		/// <br/>
		/// Normally this property is set at RowSelectedEventArgs class instanciation. Changing it allow to directly
		/// change the selection.
		/// </summary>
		public Object SelectionData { get; set; }
	}
}
