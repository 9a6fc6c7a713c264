namespace CommonDtmFunctions.DiagnosticServices
{
	using System;
	using ArchitectureLayer.Architecture;
	using RENLAVO.SysDev.Architecture;
	using RENLAVO.SysDev.System;
	using RENLAVO.SysDev.Device;
	using DD.FM.Architecture;
	using DD.FM;
	using DD.ProtMgr.Architecture;
	using ParametersManager.Architecture;
	using ArchitectureLayer.Services;
	using PMValuations = ParametersManager.Valorizations;
	using CommonDtmFunctions.Properties;
	using static CommonDtmShared.CommonEnums;
    using System.Windows.Forms;
    using CommonDtmShared;
    using DriveTransportTypes = DriveTransportServices.DriveTransportTypes;
    using System.Collections.Generic;
    using static CommonDtmShared.Services.CommParameterEnums;
    using ParametersManager.Valorizations.Attributes;
    using CommonDtmShared.PanelBuilder;

    /// <summary>
    /// This class represents the parent class of drive customer services tabs
    /// </summary>
    public class DiagnosticServices : DisplayCustomTabService
	{
		#region Constants

		/// <summary>The model identifier.</summary>
		private const string FUNCTION_MODEL_ID = "DiagnosticServices";
		/// <summary>The service identifier.</summary>
		private const string SERVICE_ID = "DiagnosticServices";

        /// <summary>
        /// Both addresses are passed to the drive read in the order PWT then PRT, so the first
        /// result is taken as the PWT and the second as the PRT.
        /// </summary>
        private const ushort prtMbAddress = 3009;
        private const ushort pwtMbAddress = 2031;
        /// <summary>
        /// The kernel domain id is prefixed to this path to locate the function manager brick.
        /// </summary>
        private const string cFunctionManagerBrickPath = "#FunctionModule#FunctionModule.DD.UserFunctions";
        /// <summary>
        /// Format slot {0} takes the kernel domain id, giving the extra data parameter model of
        /// this domain.
        /// </summary>
        private const string EXTRADATA_PARAMETERMODEL_PATH = "{0}#SystemDeviceModule#SystemDeviceModule.CD.ExtraData.ParameterModel";
        private const string DeviceStatusPath = "MDL#Environment|CFG#States|CFG#ApplicativeStates|ATB#DeviceStatusPanelBuilder";
        private const string SynchronizedPath = "MDL#Environment|CFG#States|CFG#ApplicativeStates|PRM#Synchronized|ATB#value";

        #endregion

        private readonly DeviceBrick deviceBrick;

        /// <summary>Reference with FunctionManager brick.</summary>
        private readonly FunctionsManagerBrick functionManager;

        /// <summary>Reference to protocol manager.</summary>
        protected IProtocolsManagerPort protocolsManager;
        
        //Reference to environment configuration
        protected ParametersManagerBrick environmentPM;
        
        /// <summary>
        /// Gets or sets the password level.
        /// </summary>
        /// <value>
        /// The password level.
        /// </value>
        private PMValuations.Attributes.IAttribute passwordLevel;
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the
        /// <see cref="DiagnosticServices"/> class.
        /// </summary>
        /// <param name="serviceOwner">The service owner.</param>
        public DiagnosticServices(IArchitectureElement serviceOwner) : base(serviceOwner)
		{
			// The cast throws if the owner is not a DeviceBrick, so the null check below only
			// stops a null owner, which leaves the function manager unset.
			this.deviceBrick = (DeviceBrick)serviceOwner;
			if (this.deviceBrick == null)
			{
				return;
			}

			// The function manager stays null when the owner is null, and DoExecute then fails on
			// its first dialog call.
			this.functionManager = this.deviceBrick.Kernel.ElementsProvider.GetElement<FunctionsManagerBrick>(this.deviceBrick.Kernel.DomainId + cFunctionManagerBrickPath);
			protocolsManager = deviceBrick.ProtocolsManager;

		}

        /// <summary>
        /// Displays the tab page of the "Services" tab which is not APM this can be overridden by APM customer services
        /// </summary>
        protected virtual void ActivateTabPages()
        {
            // The tab is made visible before it is activated, because activating a hidden tab
            // would have nothing to show.
            this.kernel.ServicesManager.ExecuteInternalService("DeviceView.TabsPanel.ChangeVisibilityOfTab", new object[] { "DEV#Drive", "ServicesTabPage", true });
            this.kernel.ServicesManager.ExecuteInternalService("DeviceView.TabsPanel.ActivateTab", new object[] { "DEV#Drive", "ServicesTabPage" });
        }

        /// <summary>
        /// Used in place of IsServiceSupported when the service is opened with the P key.
        /// </summary>
        protected virtual bool IsAPMSupported()
        {
            return false;
        }

        protected virtual bool IsServiceSupported()
        {
            return true;
        }

        /// <summary>
        /// Gets whether the APMSE module is loaded or not.
        /// </summary>
        protected virtual bool LoadAPMSeModule()
        {
            return false;
        }

        /// <summary>
        /// Executes a specific <see cref="Service" />.
        /// </summary>
        /// <param name="arguments">
        /// Service arguments, optionally the key event which launched the service.
        /// </param>
        /// <returns>
        /// Array of result of launching service.
        /// </returns>
        protected override object[] DoExecute(params object[] arguments)
        {
            string password = string.Empty;

            // By default the service runs unless a P key press replaces this with the APM check.
            var isServiceSupported = IsServiceSupported();
            KeyEventArgs keyEventargs = null;
            // Only a single KeyEventArgs argument counts as a key launch; any other argument list
            // leaves the key null and uses the plain service path.
            if (arguments != null && arguments.Length == 1 && arguments[0] is KeyEventArgs)
            {
                keyEventargs = arguments[0] as KeyEventArgs;
                //check if APM 

                if (keyEventargs.KeyCode == Keys.P) 
                {
                    isServiceSupported = IsAPMSupported();
                }
            }
            
            if (isServiceSupported)
            {
                #region Check password

                // The result array is indexed without a length check, so the dialog must always
                // return the status first and a two-item payload second.
                object[] result = this.functionManager.DisplayComplexDialogBox("DiagnosticServicesPasswordDialogBox", new object[] { password, keyEventargs });

                // dialog result is "Ok"
                if ((DialogBoxResult)result[0] == DialogBoxResult.Ok)
                {
                    // The payload holds two flags: the password was valid, and the request was not
                    // ended with ESC.
                    var resultObject = result[1] as Object[];

                    //If valid password
                    if (resultObject != null && resultObject.Length == 2)
                    {
                        if ((bool)resultObject[0])
                        {
                            //Check if the service is not supported for APM for new families
                            if (keyEventargs != null && keyEventargs.KeyCode == Keys.R)
                            {
                                // With the R key the tab opens only if the APM check passes; with
                                // any other key this check never runs.
                                isServiceSupported &= CheckServiceSupportForApm();
                            }
                            // The P key branch ignores isServiceSupported, because it was already
                            // set by IsAPMSupported before the password dialog.
                            if (keyEventargs != null && keyEventargs.KeyCode == Keys.P)
                            {
                                if (CheckForAPMSE())
                                {
                                    //Loads the APMSE module
                                    LoadAPMSeModule();
                                }
                                else
                                {
                                    //Dilaog box for identifying the user
                                    object[] userDialog = this.functionManager.DisplayComplexDialogBoxNoBorder("UserIdentificationDialog", new object[] { password, keyEventargs });

                                    // dialog result is "Ok"
                                    if ((DialogBoxResult)userDialog[0] == DialogBoxResult.Ok)
                                    {
                                        // The APM tabs open only after the user identification
                                        // dialog returns Ok; cancelling it opens nothing.
                                        ActivateSpecificTabPages();                                   
                                        

                                    }
                                }
                            }
                            else if (isServiceSupported)
                            {
                                ActivateTabPages();
                            }
                            
                        }
                        

                        // else if bad password with if statement to account for ESC key
                        else if ((bool)resultObject[1])
                        {
                            // The password request dialog shows only for a wrong password that was
                            // not cancelled with ESC.
                            this.functionManager.DisplayComplexDialogBox("ServicePasswordRequest", new object[] { password, keyEventargs });
                        }
                    }
                }

                #endregion
            }

            // Always true, even when the service is not supported or the password fails, so
            // callers cannot use it to tell if a tab opened.
            return new object[] { true };
        }
        /// <summary>
        /// To check if the Drive is not one of ATV9a family and if The SyncStatus is No in APM mode then it is Not supported 
        /// For APM mode need to check the device status attribute "Device status"
        /// </summary>
        /// <returns>
        /// It will return True if the service is accessible 
        /// It will return False for the services is not accessible
        /// </returns>
        private bool CheckServiceSupportForApm()
        {
            // The parameter model is looked up again on each call and stored in the protected
            // field, which overwrites any earlier value.
            environmentPM = this.kernel?.ElementsProvider?.GetElement<ParametersManagerBrick>(string.Format(EXTRADATA_PARAMETERMODEL_PATH, this.kernel?.DomainId)) as ParametersManagerBrick;
            if (environmentPM != null)
            {
                PMValuations.Attributes.IAttribute synchronized = (PMValuations.Attributes.IAttribute)this.environmentPM.GetElement(SynchronizedPath);
                // Without a live, synchronized connection the drive is not read and access is
                // granted.
                if ((protocolsManager != null) && (!protocolsManager.IsInTimeout()) && synchronized != null && 
                       (synchronized.AsString() == "YES"))
                {
                    DriveTransportTypes.ReadParamResult[] result = ReadPwtAndPrtFromDrive();
                    // These defaults stand when the read fails; a PRT of -1 is taken to be outside
                    // APMFamily, so access is granted.
                    int pwt=2048, prt=-1;
                    if (result != null && result.Length > 1)
                    {
                        // TryParse sets the output to 0 on failure, so an unreadable PRT becomes
                        // 0, not -1.
                        int.TryParse(result[1].value.ToString(), out prt);
                        int.TryParse(result[0].value.ToString(), out pwt);

                    }
                    // Only drives whose PRT is a defined APMFamily value are checked further; any
                    // other family always gets access.
                    if (Enum.IsDefined(typeof(CommonDtmShared.PanelBuilder.APMFamily), prt))
                    {
                        passwordLevel = this.environmentPM.GetElement("MDL#Environment|CFG#States|CFG#ApplicativeStates|PRM#ServicePasswordLevel|ATB#ServiceExpertLevel") as IAttribute;
                        // Only the standard password level is blocked; higher levels skip the
                        // device status check.
                        if (passwordLevel != null && !string.IsNullOrEmpty(passwordLevel.AsString()) && passwordLevel.AsString().Equals("LvStandard"))
                        {
                            PMValuations.Attributes.IAttribute deviceStatus = this.environmentPM.parameterManagerPort.GetAttribute(DeviceStatusPath);
                            if (deviceStatus != null && !string.IsNullOrEmpty(deviceStatus.AsString()))
                            {
                                // Enum.Parse throws if the status string is not a
                                // DeviceStatusDrive name, and nothing here catches it.
                                DeviceStatusDrive devicestatusEnum = (DeviceStatusDrive)Enum.Parse(typeof(DeviceStatusDrive), deviceStatus.AsString());
                                // Access is denied only in the NOTCON and LOCOMOTION states, and
                                // the user is told why before false is returned.
                                if (devicestatusEnum == DeviceStatusDrive.NOTCON || devicestatusEnum == DeviceStatusDrive.LOCOMOTION)
                                {
                                    MsgConf msgConf = new MsgConf(MsgIco.Error, MsgStyle.OK, MsgBt.Ok, Resource.AccessDenied);
                                    this.functionManager.DisplayMessageDialogBox(msgConf, new List<string> { Resource.ServiceTabInaccessible });
                                    return false;
                                }
                            }
                        }
                    }
                }
            }
            // Any missing model, attribute or status falls through to here and grants access.
            return true;
        }
        /// <summary>
        /// Check if the password lvel is APMSE 
        /// </summary>
        /// <returns>True if it is APMSE else false</returns>
        private bool CheckForAPMSE()
        {
            environmentPM = this.kernel?.ElementsProvider?.GetElement<ParametersManagerBrick>(string.Format(EXTRADATA_PARAMETERMODEL_PATH, this.kernel?.DomainId)) as ParametersManagerBrick;
            if (environmentPM != null)
            {
                passwordLevel = environmentPM.GetElement("MDL#Environment|CFG#States|CFG#ApplicativeStates|PRM#ServicePasswordLevel|ATB#ServiceExpertLevel") as IAttribute;
                if (passwordLevel != null && !string.IsNullOrEmpty(passwordLevel.AsString()))
                {
                    // The stored level is compared to the enum name as an exact, case-sensitive
                    // string.
                    if (passwordLevel.AsString().Equals(PasswordLevel.LvKRhenan.ToString()))
                        return true;
                }
            }
            return false;
        }
        /// <summary>
        ///  Returns the PWT and PRT number which is stored in drive
        /// </summary>
        /// <returns></returns>
        public DriveTransportTypes.ReadParamResult[] ReadPwtAndPrtFromDrive()
        {
            DriveTransportTypes.ReadParamResult[] result = null;
            if ((protocolsManager != null) && (!protocolsManager.IsInTimeout()))
            {
                // The order of addresses sets the order of results, so CheckServiceSupportForApm
                // reads index 0 as PWT and index 1 as PRT.
                object[] arguments = deviceBrick.ProtocolsManager.ExecuteCommunicationService("ReadParamsNonCons",  pwtMbAddress,
                     prtMbAddress );
                // Communication success
                if (arguments != null && arguments.Length == 2 && arguments[0] is bool && (bool)arguments[0])
                {
                    // Null is returned when the drive is offline, in timeout, or the read reports
                    // failure.
                    result = arguments[1] as DriveTransportTypes.ReadParamResult[];
                }
            }

            return result;
        }
        /// <summary>
        ///  This will activate APM specific tabs pages
        /// </summary>
        protected virtual void ActivateSpecificTabPages()
        {
        }
        #endregion
    }
}
