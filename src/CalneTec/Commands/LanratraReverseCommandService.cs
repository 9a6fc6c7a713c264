namespace CalneTec.Commands
{
    using ArchitectureLayer.Architecture;
    using RENLAVO.SysDev.Architecture;
    using ParametersManager.Architecture;
    using ParametersManager.Valorizations.Attributes;

    /// <summary>
    /// This services process the reverse command.
    /// </summary>
    public class LanratraReverseCommandService : LanratraCommandBaseService
    {
        /// <summary>
        /// ServiceId.
        /// </summary>
        public const string ServiceId = "ReverseCommandService";

        /// <summary>
        /// Initializes a new instance of the <see cref="LanratraReverseCommandService"/> class.
        /// </summary>
        /// <param name="serviceOwner">
        /// ServiceOwner.
        /// </param>
        public LanratraReverseCommandService(IArchitectureElement serviceOwner) :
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
            // Fails only when no service tool exists; the drive is not contacted here.
            bool globalSuccess = true;
            if (this.ServiceTool != null)
            {
                // Sent with the next background write, together with the run order and speed
                // value.
                this.ServiceTool.ReverseOrder = true;
            }
            else
            {
                globalSuccess = false;
            }

            return new object[] { globalSuccess };
        }
    }
}
