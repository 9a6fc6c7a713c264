namespace RENLAVO.SysDev.System
{
    using ArchitectureLayer.Architecture.Attributes;
    using ArchitectureLayer.Services;
    using RENLAVO.SysDev.Architecture;
    using ParametersManager.Valorizations.Attributes;

    /// <summary>
    /// Service implementation.
    /// </summary>
    [DefaultService(true)]
    internal class GetDtmTag : SynchronousService
    {
        /// <summary>
        /// The system device.
        /// </summary>
        private SystemDeviceBrick systemDevice;

        /// <summary>
        /// The DTM tag path.
        /// </summary>
        private string DTM_TAG = "MDL#Environment|CFG#ProjectInformation|ATB#DtmTag";

        /// <summary>
        /// Initializes a new instance of the <see cref="GetDtmTag"/> class.
        /// Constructor of the <see cref="GetDtmTag"/> class.
        /// </summary>
        /// <param name="serviceOwner">Service owner.</param>
        public GetDtmTag(IServiceOwner serviceOwner)
             : base("GetDtmTag", serviceOwner)
        {
            // The owner is cast with as, so a non-SystemDeviceBrick owner leaves systemDevice null
            // and DoExecute then throws.
            systemDevice = serviceOwner as SystemDeviceBrick;
        }
        
        /// <summary>
        /// Method invoked to power on the internal synchronous service.
        /// </summary>
        /// <param name="arguments">The array of the parameters.</param>
        /// <returns>An array of the result of the execution.</returns>
        protected override object[] DoExecute(params object[] arguments)
        {
            // An empty string is returned when the tag attribute does not exist, so callers cannot
            // tell a missing attribute from an empty tag.
            string result = string.Empty;
            IAttribute att = systemDevice.extraDataParametersManager.GetAttribute(DTM_TAG);
            if (att != null)
            {
                result = att.AsString();
            }
            
            return new object[] { result };
        }
    }
}
