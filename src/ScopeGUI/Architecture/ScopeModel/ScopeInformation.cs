/*
 * Builds the in-memory description of one slow or fast scope from the parameter manager's
 * "ScopeDataPM" model. Both constructors store their inputs and call LoadModel, which creates the
 * sampling, capture, settings and trigger objects and one ChannelInfo per parameter of the scope's
 * channel configuration. When a kernel is supplied and the scope is slow, a channel whose
 * parameter is not found in the root device model is matched by path against the device model's
 * RAM parameters. Each match is added to two device-model groups and to the active scope settings,
 * and its path is recorded in CurrentRamParameters.
 */
using System;
using System.Collections.Generic;
using ArchitectureLayer.Architecture;
using ParametersManager.Architecture;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Configurations;
using ParametersManager.Valorizations.Groups;
using ParametersManager.Valorizations.Model;
using ParametersManager.Valorizations.Parameters;
using ScopeCommon;
using ScopeGUI.Services;

namespace ScopeGUI.Architecture.ScopeModel
{
	public class ScopeInformation
	{
		private List<ChannelInfo> channels = new List<ChannelInfo> (10);
		private CaptureData captureData;
		private SamplingData samplingData;
		private ScopeType scopeType;
		private ScopeParameterSettingsData settingsData;

		private Triggers triggers;
		private ServiceManager servicesManager;
		/// <summary>
		/// Defines the global specific architecture.
		/// </summary>
		protected IKernel kernel;

		/// <summary>
		/// defines internal parameters
		/// </summary>
		private IList<IParameter> internalParameters;

		/// <summary>
		/// Defines Device model.
		/// </summary>
		private IModel DeviceModel;

		/// <summary>
		/// Only assigned on the kernel-plus-slow path of LoadModel, where it is used to add RAM
		/// channel parameters to the active scope settings.
		/// </summary>
		private IDeviceParameterService iDeviceParameterService;

		/// <summary>
		/// Defines the parameter manager brick's path.
		/// </summary>
		private string parameterManagerBrickPath = "DEV#Drive#DeviceModule.CD.ParameterModel";

		/// <summary>
		/// Gets the RAM parameters from current scope.
		/// </summary>
		public List<string> CurrentRamParameters = new List<string> ();

		/// <summary>
		/// The kernel field stays null here, so LoadModel skips the RAM parameter lookup entirely.
		/// </summary>
		public ScopeInformation (ScopeType scopeType, IParametersManagerPort scopeParameter, ServiceManager servicesManager)
		{
			this.scopeType = scopeType;
			this.servicesManager = servicesManager;
			// Load model.
			LoadModel (scopeParameter);
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ScopeGUI.Architecture.ScopeModel.ScopeInformation"/> class.
		/// </summary>
		/// <param name="scopeType">Scope type.</param>
		/// <param name="scopeParameter">Scope parameter.</param>
		/// <param name="servicesManager">Services manager.</param>
		/// <param name="kernel">Kernel.</param>
		public ScopeInformation (ScopeType scopeType, IParametersManagerPort scopeParameter, ServiceManager servicesManager, IKernel kernel)
		{
			// The kernel must be assigned before LoadModel runs, because LoadModel tests it to
			// decide whether to read RAM parameters.
			this.kernel = kernel;
			this.scopeType = scopeType;
			this.servicesManager = servicesManager;
			// Load model.
			LoadModel (scopeParameter);
		}

		/// <summary>
		/// Null when LoadModel returned early because the model or the "ScopeConfig" configuration
		/// was missing.
		/// </summary>
		public ScopeParameterSettingsData SettingsData {
			get { return settingsData; }
		}

		/// <summary>
		/// Gets or sets the scope capture data.
		/// </summary>
		/// <value>The capture.</value>
		public CaptureData Capture {
			get { return captureData; }
			set { captureData = value; }
		}

		/// <summary>
		/// Gets or sets the scope type.
		/// </summary>
		/// <value>The type of the scope.</value>
		public ScopeType ScopeType {
			get { return scopeType; }
			set { scopeType = value; }
		}

		/// <summary>
		/// Gets or sets the scope sampling data.
		/// </summary>
		/// <value>The sampling.</value>
		public SamplingData Sampling {
			get { return samplingData; }
			set { samplingData = value; }
		}

		/// <summary>
		/// Gets or sets the scope channels.
		/// </summary>
		/// <value>The channels.</value>
		public List<ChannelInfo> Channels {
			get { return channels; }
			set { channels = value; }
		}

		/// <summary>
		/// Gets or sets the scope triggers.
		/// </summary>
		/// <value>The triggers.</value>
		public Triggers Triggers {
			get { return triggers; }
			set { triggers = value; }
		}

		private void LoadModel (IParametersManagerPort scopeParameter)
		{
			var dataModel = scopeParameter.GetModel ("ScopeDataPM");

			// If the model or its "ScopeConfig" configuration is missing, nothing is created:
			// Sampling, Capture, SettingsData and Triggers stay null and Channels stays empty.
			if (dataModel == null)
				return;

			var scopeConfiguration = dataModel.GetConfiguration ("ScopeConfig");

			if (scopeConfiguration == null)
				return;
			samplingData = new SamplingData (scopeType, scopeParameter);
			captureData = new CaptureData (scopeType, scopeParameter, servicesManager);
			settingsData = new ScopeParameterSettingsData (scopeType, scopeParameter, servicesManager);
			triggers = new Triggers (scopeType, scopeParameter, servicesManager);

			// The configuration name is the enum member's name, so ScopeType.Slow reads "Slow" and
			// its "SlowChannels" sub-configuration; every other type reads "FastChannels".
			var scope = dataModel.GetConfiguration (scopeType.ToString ());
			var channelsConfiguration = (scopeType == ScopeType.Slow) ?
				scope.GetSubConfiguration ("SlowChannels") : scope.GetSubConfiguration ("FastChannels");
			var channelConfiguration = channelsConfiguration.GetParameters ();
			// Get the Emulator Ram Parameters & add to current channelConfiguration
			if (kernel != null && scopeType == ScopeType.Slow) {
				// The element key is the kernel's domain id, then "#", then the brick path.
				ParametersManagerBrick pmBrick = kernel.ElementsProvider.GetElement<ParametersManagerBrick> (
					                                 kernel.DomainId + "#" + this.parameterManagerBrickPath);
				this.DeviceModel = pmBrick.GetModel ("DeviceParameters");

				// With no device model, internalParameters stays null and the per-channel RAM
				// fallback below is skipped.
				if (this.DeviceModel != null) {
					var deviceConfig = this.DeviceModel.GetConfiguration ("RAM");
					internalParameters = deviceConfig.GetParameters ();
				}
				iDeviceParameterService = servicesManager.GetService<IDeviceParameterService> ();
			}

			for (int i = 0; i < channelConfiguration.Count; i++) {
				var id = channelConfiguration [i].Id;
				var modelDeviceName =  (StringAttribute) channelConfiguration [i].GetAttribute ("ParameterDeviceName") ;
				var modelParameterPath =  (StringAttribute) channelConfiguration [i].GetAttribute ("ParameterPath");
				var deviceName = modelDeviceName.Value;
				var parameterPath = modelParameterPath.Value;
				// The root device model is tried first; only a null result here lets the RAM
				// fallback run.
				IParameterInfo parameterInfo = Utility.GetParameterInfoFromDeviceModel<ChannelParameterInfo> (servicesManager.
					GetService<IDeviceParameterService> ().RootDeviceModel, scopeType, deviceName, parameterPath);
				if (kernel != null && scopeType == ScopeType.Slow) {
					if (internalParameters != null && parameterInfo == null) {
						// The fallback needs at least one of device name or parameter path to be
						// non-empty.
						if (!string.IsNullOrEmpty (deviceName) || !string.IsNullOrEmpty (parameterPath)) {
							foreach (IParameter parameter in internalParameters) {
								// Every internal parameter with an equal path is handled, not just
								// the first. Only CurrentRamParameters is checked for duplicates
								// before adding; the groups and ChannelParameters are not checked.
								if (parameter.Path.Equals (parameterPath)) {
									IGroup supportedChannelsParam = DeviceModel.GetGroup ("SlowSupportedChannelParameters");
									IGroup currentChannelsParam = DeviceModel.GetGroup ("SlowCurrentChannelParameters");
									if (supportedChannelsParam != null) {
										supportedChannelsParam.AddParameter (parameter, parameter.Id);
									}
									if (currentChannelsParam != null) {
										currentChannelsParam.AddParameter (parameter, parameter.Id);
									}
									DeviceScopeAttributeMapping mapping = servicesManager.GetService<DeviceScopeAttributeMapping> ();
									ChannelParameterInfo parameterInfoRam = Utility._GetParameterInfoFromModel<ChannelParameterInfo> (
										new ChannelParameterInfo (parameter.Id, parameter, mapping), "DEV#Drive", parameter, mapping);
									if (parameterInfoRam != null) {
										iDeviceParameterService.RootDeviceModel.ActiveScopeSettings.Channels.ChannelParameters.
										Add (parameterInfoRam);
									}
									if (!CurrentRamParameters.Contains (parameter.Path)) {
										CurrentRamParameters.Add (parameter.Path);
									}
								}
							}
						}
					}
				}

				// A ChannelInfo is created for every channel parameter, in configuration order,
				// whether or not either lookup found it.
				var channel = new ChannelInfo (scopeType, channelConfiguration [i], servicesManager);

				channels.Add (channel);
			}
		}
	}
}
