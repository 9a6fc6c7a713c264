using System.Windows.Forms;


namespace GUILibrary.Controls.WindowsForms
{
	/// <summary>
	/// Summary description for CustomTabControlForDialog.
	/// </summary>
	public class CustomTabControlForDialog : TabControl
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public CustomTabControlForDialog()
		{
		}

		/// <summary>
		/// Required style for windows
		/// </summary>
		protected override CreateParams CreateParams
		{
			get
			{
				// Start from the base styles so the OR below adds this flag without dropping any
				// already set.
				CreateParams dcp = base.CreateParams;
				// Turn on WS_EX_CONTROLPARENT
				dcp.ExStyle |= 0x10000;
				return dcp;
			}
		}
	}
}
