namespace CalneTec.Commands
{
    using ArchitectureLayer.Architecture;
    using ParametersManager.Architecture;
    using ParametersManager.Valorizations.Attributes;

    /// <summary>
    /// This services process the run command.
    /// </summary>
    public class LanratraRunCommandService : LanratraCommandBaseService
    {
        /// <summary>
        /// ServiceId.
        /// </summary>
        public const string ServiceId = "RunCommandService";

        /// <summary>
        /// Initializes a new instance of the <see cref="LanratraRunCommandService"/> class.
        /// </summary>
        /// <param name="serviceOwner">
        /// ServiceOwner.
        /// </param>
        public LanratraRunCommandService(IArchitectureElement serviceOwner) :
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
                // Stays true until the stop service clears it. Every background cycle resends it.
                this.ServiceTool.RunOrder = true;
            }
            else
            {
                globalSuccess = false;
            }

            return new object[] { globalSuccess };
        }
    }
}
