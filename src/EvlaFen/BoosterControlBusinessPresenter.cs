/*
 * Adds nothing of its own; all behaviour comes from the sketch-view base presenter.
 */
using CommonDtmPresenter.Common;

namespace EvlaFen
{
	public class BoosterControlBusinessPresenter : SketchViewCommonBusinessPresenter
	{
	}
}
