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
    internal class SetDtmTag : SynchronousService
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
        /// Initializes a new instance of the <see cref="SetDtmTag"/> class.
        /// Constructor of the <see cref="SetDtmTag"/> class.
        /// </summary>
        /// <param name="serviceOwner">Service owner.</param>
        public SetDtmTag(IServiceOwner serviceOwner)
             : base("SetDtmTag", serviceOwner)
        {
            // The owner is cast with as; an owner of another type leaves systemDevice null and
            // DoExecute throws.
            systemDevice = serviceOwner as SystemDeviceBrick;
        }
        
        /// <summary>
        /// Method invoked to power on the internal synchronous service.
        /// </summary>
        /// <param name="arguments">The array of the parameters.</param>
        /// <returns>An array of the result of the execution.</returns>
        protected override object[] DoExecute(params object[] arguments)
        {
            string result = string.Empty;
            // A null or non-string argument writes a null tag. A missing attribute returns an
            // empty string instead of "true", so the result must be compared as text.
            string tag = arguments[0] as string;
            IAttribute att = systemDevice.extraDataParametersManager.GetAttribute(DTM_TAG);
            if (att != null)
            {
                att.ChangeFrom(this, tag, true);
                result = "true";
            }

            return new object[] { result };
        }
    }
}
