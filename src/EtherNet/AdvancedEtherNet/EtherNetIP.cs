/*
 * A section that adds nothing of its own; the constructor only forwards the model, constants and
 * board type to the base.
 */
using ParametersManager.Valorizations.Model;

namespace EtherNet.AdvancedEtherNet
{
    public class EtherNetIP : EtherNetSection
    {
        public EtherNetIP(IModel deviceParametersModel, EtherNetConfConstants etherNetConfConstants, AdvancedBoardType advancedBoardType)
            : base(deviceParametersModel, etherNetConfConstants, advancedBoardType)
        {
        }
    }
}
