/*
 * Takes two RPI values as strings, divides each by 1000 with integer division and writes them into
 * the Value attributes of the RPI parameters of the IOScanningConfiguration configuration.
 * Initialize only checks that this configuration exists so BeforeExecute can refuse execution;
 * DoExecute looks it up again. The result is a one-element array holding "true" if at least one
 * parameter was written and "false" otherwise.
 */
using ParametersManager.Valorizations.Configurations;
using ParametersManager.Valorizations.Parameters;
using ParametersManager.Valorizations.Attributes;
using System;
using RENLAVO.SysDev.Architecture;
using ArchitectureLayer.Services;

namespace ValriZo.ProcessChannels
{
    public class FortisSetEtherNetIPChannelsData : SynchronousService
    {
        private const string SERVICE_ID = "SetEtherNetIPChannelsData";
        private readonly DeviceBrick deviceBrick;
        private IConfiguration ioScanningConfiguration;
        private bool initialized;

        public FortisSetEtherNetIPChannelsData(IServiceOwner serviceOwner)
            : base("SetEtherNetIPChannelsData", serviceOwner)
        {
            this.deviceBrick = serviceOwner as DeviceBrick;
        }

        /// <summary>
        /// Initialization repeats before each run, so execution is allowed once the configuration
        /// appears.
        /// </summary>
        public override bool BeforeExecute()
        {
            this.Initialize();

            return this.initialized && base.BeforeExecute();
        }

        private void Initialize()
        {
            if (this.deviceBrick != null && this.deviceBrick.ParametersManager != null)
            {
                ParametersManager.Valorizations.Model.IModel model = this.deviceBrick.ParametersManager.GetModel("DeviceParameters");
                if (model != null)
                {
                    this.ioScanningConfiguration = model.GetConfiguration("IOScanningConfiguration");

                    if (this.ioScanningConfiguration != null)
                    {
                        this.initialized = true;
                    }
                }
            }
        }

        protected override object[] DoExecute(params object[] arguments)
        {
            object[] returnParameter = new object[] { "false" };

            // Both values stay 0 unless the first argument is a string array of exactly two
            // entries, and in that case 0 is still written to the parameters.
            if (arguments != null && arguments.Length > 0)
            {
                int inputRPIValue = 0;
                int outputRPIValue = 0;
                string[] channelData = arguments[0] as string[];

                if (channelData != null && channelData.Length == 2)
                {
                    // Integer division truncates, e.g. "2500" becomes 2; Convert.ToInt32 throws on
                    // non-numeric text.
                    inputRPIValue = Convert.ToInt32(channelData[0]) / 1000;
                    outputRPIValue = Convert.ToInt32(channelData[1]) / 1000;
                }

                ParametersManager.Valorizations.Model.IModel model = this.deviceBrick.ParametersManager.GetModel("DeviceParameters");

                if (model != null)
                {
                    this.ioScanningConfiguration = model.GetConfiguration("IOScanningConfiguration");
                    if (this.ioScanningConfiguration != null)
                    {
                        IParameter tempCycle_Output = this.ioScanningConfiguration.GetParameter("Output_RPI");
                        if (tempCycle_Output != null)
                        {
                            IExtendedAttribute value = tempCycle_Output.GetAttribute("Value");
                            if (value != null)
                            {
                                value.ChangeFrom(this, inputRPIValue.ToString(), true);
                                returnParameter[0] = "true";
                            }
                        }

                        IParameter tempCycle_Input = this.ioScanningConfiguration.GetParameter("Input_RPI");
                        if (tempCycle_Input != null)
                        {
                            IExtendedAttribute value = tempCycle_Input.GetAttribute("Value");
                            if (value != null)
                            {
                                value.ChangeFrom(this, outputRPIValue.ToString(), true);
                                returnParameter[0] = "true";
                            }
                        }
                    }
                }
            }

            return returnParameter;
        }
    }
}
