/*
 * Lists four gradient directions plus a None member, with no logic attached.
 */
namespace CommonDtmControls.CustomControls
{
	public enum LinearGradientMode
	{
		Horizontal,
		Vertical,
		ForwardDiagonal,
		BackwardDiagonal,
		None
	}
}
