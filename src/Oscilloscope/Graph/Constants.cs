namespace Oscilloscope.Graph
{
	/// <summary>
	/// Contains some constants that are used throughout the module.
	/// </summary>
	public static class Constants
	{
		#region Properties
		/// <summary>
		/// A property that will place the property under a group in the properties window.
		/// </summary>
		public const string PROPERTY_GROUP = "Scope Graph Component";

		/// <summary>
		/// The time interval in milliseconds, before the tooltip is initially shown.
		/// </summary>
		public const int TOOLTIP_INTERVAL = 1000;

		/// <summary>
		/// The time after which the tooltip disappears.
		/// </summary>
		public const int TOOLTIP_INTERVAL_CLOSE = 5000;

		/// <summary>
		/// Stating the horizontal position of the tooltip from screen mouse position on the screen.
		/// </summary>
		public const int TOOLTIP_OFFSET_X = 10;

		/// <summary>
		/// Stating the vertical position of the tooltip from screen mouse position on the screen.
		/// </summary>
		public const int TOOLTIP_OFFSET_Y = 10;
		#endregion

		#region Integer Constants

		/// <summary>
		/// Represents the integer number 0.
		/// </summary>
		public const int Number_0 = 0;

		/// <summary>
		/// Represents the integer number 1.
		/// </summary>
		public const int Number_1 = 1;

		/// <summary>
		/// Represents the integer number 2.
		/// </summary>
		public const int Number_2 = 2;
		#endregion

		#region Double Constants

		/// <summary>
		/// Represents the double number 0.
		/// </summary>
		public const double NUMBER_DOUBLE_0 = 0.0;

		/// <summary>
		/// Represents the maximum value of the axis.
		/// </summary>
		public const double AXIS_MAXIMUM = 100.0;

		/// <summary>
		/// Represents the minimum value of the axis.
		/// </summary>
		public const double AXIS_MINIMUM = 0.0;

		/// <summary>
		/// Represents the buffer of the axis in the graph area.
		/// </summary>
		public const double XAxis_BUFFER = 500.0;

		/// <summary>
		/// Represents the buffer of the axis in the graph area.
		/// </summary>
		public const double YAxisMax_BUFFER = 40.0;

		/// <summary>
		/// Represents the buffer of the axis in the graph area.
		/// </summary>
		public const double YAxisMin_BUFFER = 10.0;
		#endregion
	}
}
