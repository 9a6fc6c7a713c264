namespace CalneTec.Commands
{
    using ArchitectureLayer.Architecture;
    using RENLAVO.SysDev.Architecture;
    using ParametersManager.Architecture;
    using ParametersManager.Valorizations.Attributes;

    /// <summary>
    /// This services process the stop command.
    /// </summary>
    public class LanratraStopCommandService : LanratraCommandBaseService
    {
        /// <summary>
        /// ServiceId.
        /// </summary>
        public const string ServiceId = "StopCommandService";
        /// <summary>
        /// Same path that the base class checks in IsOnline.
        /// </summary>
        private const string SYNCHRONIZED_PARAM_PATH = "MDL#Environment|CFG#States|CFG#ApplicativeStates|PRM#Synchronized|ATB#value";
        private const string NOT_SYNCHRONIZED_VALUE = "NO";

        /// <summary>
        /// Initializes a new instance of the <see cref="LanratraStopCommandService"/> class.
        /// </summary>
        /// <param name="serviceOwner">
        /// ServiceOwner.
        /// </param>
        public LanratraStopCommandService(IArchitectureElement serviceOwner) :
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
          
            // Fails only when no service tool exists. The drive is not contacted; the stop reaches
            // it on the next background write.
            if (this.ServiceTool != null)
            {
                // Only the run order is cleared. The reverse and reset orders keep their values.
                this.ServiceTool.RunOrder = false;
                IAttribute motorForwardRequest = (IAttribute)this.SystemDevice.ExtraDataParametersManager?.GetElement("MDL#Environment|CFG#ATVCommandState|PRM#State_RunCommandEnabled|ATB#command.state");

                // do not write cmd in here, It is done in background
            }
            else
            {
                globalSuccess = false;
            }

            return new object[] { globalSuccess };
        }
    }
}
