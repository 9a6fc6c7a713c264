namespace CalneTec.Commands
{
    using ArchitectureLayer.Architecture;
    using ParametersManager.Architecture;

    /// <summary>
    /// This services read and write the ATV31 command value from the local csm
    /// </summary>
    public class LanratraCommandValueService : LanratraCommandBaseService
    {
        /// <summary>
        /// ServiceId.
        /// </summary>
        public const string ServiceId = "CommandValueService";

        /// <summary>
        /// Initializes a new instance of the <see cref="LanratraCommandValueService"/> class.
        /// </summary>
        /// <param name="serviceOwner">
        /// ServiceOwner.
        /// </param>
        public LanratraCommandValueService(IArchitectureElement serviceOwner) :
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
            // Every actions must be ok. It is an AND which is postponed in the process.
            bool globalSuccess = true;
            // Always succeeds; the command value is handled by the background service.
            return new object[] { globalSuccess };
        }
    }
}
