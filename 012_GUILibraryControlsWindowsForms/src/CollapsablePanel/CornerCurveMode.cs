using System;

namespace GUILibrary.Controls.WindowsForms.CollapsablePanel
{
	/// <summary>
	/// Corners of a CustomPanel that are rounded (flags).
	/// </summary>
	[Flags]
	public enum CornerCurveMode
	{
		None = 0,
		TopLeft = 1,
		TopRight = 2,
		BottomLeft = 4,
		BottomRight = 8,
		TopLeft_TopRight = TopLeft | TopRight,
		BottomLeft_BottomRight = BottomLeft | BottomRight,
		All = TopLeft | TopRight | BottomLeft | BottomRight
	}
}
