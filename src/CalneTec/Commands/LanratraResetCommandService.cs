namespace CalneTec.Commands
{
    using ArchitectureLayer.Architecture;
    using RENLAVO.SysDev.Architecture;
    using ParametersManager.Architecture;
    using ParametersManager.Valorizations.Attributes;

    /// <summary>
    /// This services process the reset command.
    /// </summary>
    public class LanratraResetCommandService : LanratraCommandBaseService
    {
        /// <summary>
        /// ServiceId.
        /// </summary>
        public const string ServiceId = "ResetCommandService";

        /// <summary>
        /// Initializes a new instance of the <see cref="LanratraResetCommandService"/> class.
        /// </summary>
        /// <param name="serviceOwner">
        /// ServiceOwner.
        /// </param>
        public LanratraResetCommandService(IArchitectureElement serviceOwner) :
            base(ServiceId, serviceOwner)
        {
        }

        /// <summary>
        /// Executes the specified arguments.
        /// </summary>
        /// <param name="arguments">
        /// Arguments.
        /// </param>
        /// <returns>
        /// 'true' if success, 'false' otherwise.
        /// </returns>
        protected override object[] DoExecute(params object[] arguments)
        {
            // Fails only when no service tool exists; the reset is sent by the background service.
            bool globalSuccess = true;
            if (this.ServiceTool != null)
            {
                // Stays true until one background write sends it, then the background service
                // clears it.
                this.ServiceTool.ResetOrder = true;
            }
            else
            {
                globalSuccess = false;
            }

            return new object[] { globalSuccess };
        }
    }
}
