namespace GUILibrary.Controls.WindowsForms.CollapsablePanel
{
	/// <summary>
	/// Direction of the background gradient of a CustomPanel (BackColor to BackColor2). None
	/// paints BackColor only.
	/// </summary>
	public enum LinearGradientMode
	{
		Horizontal,
		Vertical,
		ForwardDiagonal,
		BackwardDiagonal,
		None
	}
}
