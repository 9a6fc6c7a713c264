using System.Windows.Forms;

namespace GUILibrary.Controls.WindowsForms
{
	/// <summary>
	/// Table layout panel of the screens: double buffered so that resizing does not flicker.
	/// </summary>
	public class PSTableLayout : TableLayoutPanel
	{
		public PSTableLayout()
		{
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
		}
	}
}
