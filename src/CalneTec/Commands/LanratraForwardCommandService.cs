namespace CalneTec.Commands
{
    using ArchitectureLayer.Architecture;
    using ParametersManager.Architecture;
    using ParametersManager.Valorizations.Attributes;

    /// <summary>
    /// This services process the forward command.
    /// </summary>
    public class LanratraForwardCommandService : LanratraCommandBaseService
    {
        /// <summary>
        /// ServiceId.
        /// </summary>
        public const string ServiceId = "ForwardCommandService";

        /// <summary>
        /// Initializes a new instance of the <see cref="LanratraForwardCommandService"/> class.
        /// </summary>
        /// <param name="serviceOwner">
        /// ServiceOwner.
        /// </param>
        public LanratraForwardCommandService(IArchitectureElement serviceOwner) :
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
            // Fails only when no service tool is available; the drive is not contacted here.
            bool globalSuccess = true;
            if (this.ServiceTool != null)
            {
                // Direction takes effect when the background service next writes the orders.
                this.ServiceTool.ReverseOrder = false;
            }
            else
            {
                globalSuccess = false;
            }

            return new object[] { globalSuccess };
        }
    }
}
