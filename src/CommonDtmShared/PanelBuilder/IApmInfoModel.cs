/*
 * Serializable holder that carries a single registration record for panel building.
 */
using System;

namespace CommonDtmShared.PanelBuilder
{
    [Serializable]
    public class IApmInfoModel
    {
        public ApmRegistrationModel RegistrationInfo { get; set; }
    }
}
