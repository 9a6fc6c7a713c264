/*
 * Supplies a FortisOperateModel bound to this presenter as its business model.
 */
using Operate.Model;

namespace ValdaDor.Operate
{
    public class LanratraOperateBusinessPresenter : BusinessPresenter
    {
        public override BusinessModel InitializeBusinessModel()
        {
            return new FortisOperateModel(this);
        }
    }
}
