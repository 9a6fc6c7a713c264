/*
 * Declares no members; all behavior comes from SketchViewCommonBusinessPresenter.
 */
using CommonDtmPresenter.Common;

namespace EvlaFen
{

    public class LevelControlBusinessPresenter : SketchViewCommonBusinessPresenter
    {
    }

}
