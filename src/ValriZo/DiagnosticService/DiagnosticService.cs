/*
 * Polls a device's network diagnostics every two seconds while the loop runs and writes the
 * decoded values into the device parameter model. BeforeRun flags that a connection is needed.
 * Each DoOneStep, under _mutex, connects through the parent device's protocol manager if required
 * and sends a DIAGNOSTICS physical request. When the reply carries the same connection id and
 * code, it sets the environment's refresh attribute and passes the hex payload to
 * DecodeDiagResAndUpdateModel. That method reads fixed byte offsets as address strings and
 * counters and pushes each one through UpdateModel. AfterRun closes the connection.
 */
using System;
using System.Globalization;
using ArchitectureLayer.Services;
using DD.ProtMgr.Architecture;
using RENLAVO.SysDev.Architecture;
using ValriZo.Common;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Configurations;
using ParametersManager.Valorizations.Model;
using ParametersManager.Valorizations.Groups;

namespace ValriZo.DiagnosticService
{
	/// <summary>
	/// Class to manage the diag data reading on the device side.
	/// </summary>
	public class DiagnosticService : AsynchronousServiceLoop
	{
		/// <summary>
		/// To change if the class is renamed. The string is the class name and id to register the service dll
		/// </summary>
		private const string ServiceId = "DiagnosticService";
        /// <summary>
        /// This is the path, inside the environment parameters manager, of the attribute set to
        /// true before each decoded reply is written to the model.
        /// </summary>
        const string diagDataRefereshed = @"MDL#Environment|CFG#AdditionnalStates|CFG#DiagnosticData|ATB#DiagnosticDataRefreshed";
		/// <summary>
		/// This suffix is appended to kernel.DomainId to locate the environment parameters manager
		/// that holds the diagnostic state attributes.
		/// </summary>
		private const string EnvironmentPm = "#SystemDeviceModule#SystemDeviceModule.CD.ExtraData.ParameterModel";
		private IAttribute _diagDataRefereshedAtb;
		private IAttribute _lastSelectedDiagGrpAtb;
		/// <summary>
		/// This is the owner's parameters manager. ParamGrpToMonitor resolves group paths against
		/// it.
		/// </summary>
		private readonly ParametersManager.Architecture.IParametersManagerPort _devicePm;
		private IGroup _paramGrpToMonitor;


		/// <summary>
		/// The value of the last-selected group attribute is appended to this prefix to build the
		/// full group path.
		/// </summary>
		private const string GroupPath = @"MDL#DeviceParameters|GRP#";
		const string LastSelectedDiagGrp = @"MDL#Environment|CFG#AdditionnalStates|CFG#DiagnosticData|ATB#LastDiagnosticDataGrpSelected";
		
		/// <summary>
		/// This is set by BeforeRun and stays true until Connect succeeds, so every step retries
		/// the connection until one is open.
		/// </summary>
		bool _needConnection;

		/// <summary>
		/// This serialises DoOneStep, so connection state and the request/response exchange are not
		/// interleaved.
		/// </summary>
		readonly object _mutex;

		private bool _needDisconnection;

		private readonly IProtocolsManagerPort _protocolsManager;

		/// <summary>
		/// Both UpdateModel and the constructor read the parameters manager and protocol manager
		/// through this owning brick.
		/// </summary>
		private IDeviceBrick _deviceBrick;

		/// <summary>
		/// This is the owner's parent device. Connections and diagnostic requests go through its
		/// protocol manager, not through _protocolsManager.
		/// </summary>
		private IDeviceBrick systemDevice;

		/// <summary>
		/// The system device path
		/// </summary>
		private const string SystemDeviceBrickPath = "#SystemDeviceModule#SystemDeviceModule.DD.SystemDevice";

		/// <summary>
		/// Index of IP address on connection user data parameters
		/// </summary>
		private const int ModbusTcpConnectionDataIpAddressIndex = 0;

		/// <summary>
		/// Index of TCP port on connection user data parameters
		/// </summary>
		private const int ModbusTcpConnectionDataTcpPortIndex = 1;

		/// <summary>
		/// Connect proceeds only when the parent device's working physical protocol equals this id.
		/// For any other protocol no connection is made.
		/// </summary>
		private const string ModbusTcpId = "59629a41-285f-11db-a98b-0800200c9a66";

		/// <summary>
		/// The same value is passed as the timeout to Connect, to the DIAGNOSTICS request and to
		/// Disconnect.
		/// </summary>
		private const int TimeOut = 30000;

		private const int UnitId = 251;

		/// <summary>
		/// Connect sets this and Disconnect clears it. A reply is accepted only when its first
		/// element equals it, so replies belonging to another connection are ignored.
		/// </summary>
		private string _connectionId;

		private const int mbAddress = 200;

		/// <summary>
		/// Gets or sets the param grp to monitor.
		/// </summary>
		/// <value>The param grp to monitor.</value>
		internal IGroup ParamGrpToMonitor
		{
			get
			{
				// The group is re-resolved on every read from the current attribute value, so a
				// new selection takes effect at once. If the lookup cannot be made, the last
				// stored or assigned group is returned.
				if (_devicePm != null && LastSelectedDiagGrpAtb != null)
				{
					// The value is assigned straight from the cast, so a path that does not
					// resolve to a group replaces the cached group with null.
					_paramGrpToMonitor = _devicePm.GetElement(GroupPath + LastSelectedDiagGrpAtb.AsString()) as IGroup;
				}

				return _paramGrpToMonitor;
			}
			set { _paramGrpToMonitor = value; }
		}

		internal IAttribute LastSelectedDiagGrpAtb
		{
			get
			{
				// The attribute is looked up again on each read whenever a kernel and domain id
				// are available. Otherwise the previously stored value is returned, which may be
				// null.
				if (kernel != null && kernel.DomainId != null)
				{
					ParametersManager.Architecture.ParametersManagerBrick environmentModule = kernel.ElementsProvider.GetElement(kernel.DomainId + EnvironmentPm) as ParametersManager.Architecture.ParametersManagerBrick;

					if (environmentModule != null)
					{
						_lastSelectedDiagGrpAtb = environmentModule.GetElement(LastSelectedDiagGrp) as IAttribute;
					}
				}

				return _lastSelectedDiagGrpAtb;
			}
			set { _lastSelectedDiagGrpAtb = value; }
		}

		/// <summary>
		/// Gets/Sets the "Refresh Diagnostic Data" attribute..
		/// </summary>
		/// <value>The "Refresh Diagnostic Data" Attribute.</value>
		internal IAttribute DiagDataRefereshed
		{
			get
			{
				//Get the "diag data refereshed" param
				if (_diagDataRefereshedAtb == null && kernel != null && kernel.DomainId != null)
				{
					ParametersManager.Architecture.ParametersManagerBrick currentModel = kernel.ElementsProvider.GetElement(kernel.DomainId + EnvironmentPm) as ParametersManager.Architecture.ParametersManagerBrick;

					if (currentModel != null)
					{
						_diagDataRefereshedAtb = currentModel.GetElement(diagDataRefereshed) as IAttribute;
					}
				}
				return _diagDataRefereshedAtb;
			}

			set { _diagDataRefereshedAtb = value; }
		}
		/// <summary>
		/// Initializes a new instance of the <see cref="DiagnosticService"/> class.
		/// </summary>
		/// <param name="serviceOwner">The service owner.</param>
		public DiagnosticService(IDeviceBrick serviceOwner)
            : base(ServiceId, serviceOwner)
		{
			// All four fields are captured once here. Later changes to the owner's
			// ParametersManager, ProtocolsManager or ParentDevice are not seen by this instance.
			_deviceBrick = serviceOwner;
			_devicePm = serviceOwner.ParametersManager;
			_protocolsManager = _deviceBrick.ProtocolsManager;
			_mutex = new object();
			systemDevice = serviceOwner.ParentDevice;

			//Change the cycle time to 2 seconds because this service concerns only the Ethernet Diagnostic Tool page so we don't mind normal time to read data from device
            ChangeWaitTime(2000);
		}

        /// <summary>
        /// Performs one step.
        /// </summary>
        protected override void DoOneStep()
        {
            lock (_mutex)
            {
                if (_needConnection)
                {
                    // A failed Connect leaves the flag true, so the next step tries again before
                    // any request is sent.
                    _needConnection = !Connect();
                }
                // The request is skipped while a connection is still pending or the parent's
                // protocol manager reports a timeout. The step then does nothing and the loop
                // waits its two seconds.
                if (!_needConnection && !systemDevice.ProtocolsManager.IsInTimeout())
                {
                    // The arguments are the connection id, a request code, a fixed hex payload and
                    // the timeout.
                    object[] res = systemDevice.ProtocolsManager.ExecutePhysicalRequest("DIAGNOSTICS", new object[] { _connectionId, 0x16, "00010101C8", TimeOut });
                    if (res != null)
                    {
                        //Check that the connexion id is correct
                        if ((string)res[0] == _connectionId)
                        {
                            // The response code is compared as text. Its decimal form must be
                            // "22", which is 0x16, the code sent in the request above.
                            if (res[1].ToString() == "22")
                            {
                                string responseResult = (string)res[2];
                                if (responseResult != null)
                                {
                                    //Load model : Make system-diagnostics data attribute ready for refresh
                                    DiagDataRefereshed.ChangeFrom(this, true);
                                    // The refresh attribute is set before the parameters are
                                    // written, so its change is signalled ahead of the new values.
                                    DecodeDiagResAndUpdateModel(responseResult);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The payload must hold at least 63 bytes (126 hex characters). The first 7 bytes are
        /// dropped and the indices below reach offset 55 of what remains. Fewer than 7 bytes makes
        /// the array length negative, and a shorter remainder makes the indexing throw.
        /// </summary>
        private void DecodeDiagResAndUpdateModel(string responseString)
        {
			System.Collections.Generic.Dictionary<string, string> diagDict = new System.Collections.Generic.Dictionary<string, string>();

            byte[] bytes = GetBytes(responseString);
            byte[] bytesValue = new byte[bytes.Length - 7];
            
            // From here on, every offset is relative to bytesValue, the payload after its first
            // seven bytes. These match the position constants in DiagCmn.
            System.Array.Copy(bytes, 7, bytesValue, 0, bytesValue.Length);

            string ipAddress = string.Format("{0}.{1}.{2}.{3}", bytesValue[10], bytesValue[11], bytesValue[12], bytesValue[13]);
            diagDict.Add("DiagIpAddress", ipAddress);
            UpdateModel("DiagIpAddress", ipAddress);

            //Net Mask
            string subnetMask = string.Format("{0}.{1}.{2}.{3}", bytesValue[14], bytesValue[15], bytesValue[16], bytesValue[17]);
			diagDict.Add("DiagSubnet", subnetMask);
            UpdateModel("DiagSubnet", subnetMask);

            //Gateway
            string gateway = string.Format("{0}.{1}.{2}.{3}", bytesValue[18], bytesValue[19], bytesValue[20], bytesValue[21]);
			diagDict.Add("DiagGateway", gateway);
            UpdateModel("DiagGateway", gateway);
            
            //Mc Address
            string macAddrValue = GetMacAddress(bytesValue, DiagCmn.MacAddPos, 6);
			diagDict.Add("DiagMacAddress", macAddrValue);
            UpdateModel("DiagMacAddress", macAddrValue);

            //EtherFramesReceivedOk
            string etherReceiveOk = BitConverter.ToUInt32(new byte[] { bytesValue[37], bytesValue[36], bytesValue[35], bytesValue[34] }, 0).ToString(CultureInfo.InvariantCulture);
			diagDict.Add("DiagEtherRecOk", etherReceiveOk);
            UpdateModel("DiagEtherRecOk", etherReceiveOk);
            
            //EtherFramesTransmitOk
            string etherTransmitOk = BitConverter.ToUInt32(new byte[] { bytesValue[41], bytesValue[40], bytesValue[39], bytesValue[38] }, 0).ToString(CultureInfo.InvariantCulture);
			diagDict.Add("DiagEtherTransOk", etherTransmitOk);
            UpdateModel("DiagEtherTransOk", etherTransmitOk);

            //MB OpenClientCon
            string mbOpenClientCon = BitConverter.ToUInt16(new byte[] { bytesValue[43], bytesValue[42] }, 0).ToString(CultureInfo.InvariantCulture);
			diagDict.Add("OpenClientCon", mbOpenClientCon);
            UpdateModel("OpenClientCon", mbOpenClientCon);

            //MBErrorMesgTransmit
            string mbErrorMsgSent = BitConverter.ToUInt32(new byte[] { bytesValue[47], bytesValue[46], bytesValue[45], bytesValue[44] }, 0).ToString(CultureInfo.InvariantCulture);
			diagDict.Add("MbErrMsgSent", mbErrorMsgSent);
            UpdateModel("MbErrMsgSent", mbErrorMsgSent);

            //MB msgsent
            string mbAppMsgSentPs = BitConverter.ToUInt32(new byte[] { bytesValue[51], bytesValue[50], bytesValue[49], bytesValue[48] }, 0).ToString(CultureInfo.InvariantCulture);
			diagDict.Add("MbMsgSent", mbAppMsgSentPs);
            UpdateModel("MbMsgSent", mbAppMsgSentPs);

            //MB msgReceund
            string mbAppMsgReceivedPs = BitConverter.ToUInt32(new byte[] { bytesValue[55], bytesValue[54], bytesValue[53], bytesValue[52] }, 0).ToString(CultureInfo.InvariantCulture);
			diagDict.Add("MbMsgReceived", mbAppMsgReceivedPs);
            UpdateModel("MbMsgReceived", mbAppMsgReceivedPs);
        }

        /// <summary>
        /// Gets the mac address.
        /// </summary>
        /// <param name="sourceBytes">The source bytes.</param>
        /// <param name="startPos">The start pos.</param>
        /// <param name="len">The len.</param>
        private string GetMacAddress(byte[] sourceBytes, ushort startPos, int len)
        {
            string returnString = string.Empty;
            // If the source is too short for startPos+len, an empty string is returned instead of
            // a partial address.
            if (sourceBytes.Length >= startPos + len)
            {
                byte[] mac = new byte[len];
                System.Array.Copy(sourceBytes, startPos, mac, 0, len);
                // BitConverter.ToString gives uppercase hex pairs joined by hyphens. For example,
                // bytes 00 80 F4 01 02 03 give "00-80-F4-01-02-03".
                returnString = BitConverter.ToString(mac);
            }
            return returnString;
        }

        private void UpdateModel(string paramName, string paramValue)
        {
            // Values go into the "Value" attribute of the matching parameter in the
            // DiagBasicNetworkData configuration. If the configuration or the parameter is
            // missing, the write is skipped without error.
            IModel deviceModel = _deviceBrick.ParametersManager.GetModel("DeviceParameters");
            IConfiguration diagGrp = deviceModel.GetConfiguration("DiagBasicNetworkData");

            if (diagGrp != null)
            {
                var param = diagGrp.GetParameter(paramName);
                if (param != null)
                {
                    // The parameter is updated through its string form, so each value arrives
                    // already formatted by the decoder.
                    param.GetAttribute("Value").ChangeFromString(this, paramValue, true);
                }
            }
        }

        /// <summary>
        /// Gets the bytes.
        /// </summary>
        /// <param name="hexString">The hex string.</param>
        public static byte[] GetBytes(string hexString)
        {
            // A null input yields an empty array.
            byte[] bytearray = new byte[0];
            if (hexString != null)
            {
                // The length is halved with integer division, so an odd trailing character is
                // ignored. For example, "ABC" gives the single byte 0xAB.
                bytearray = new byte[hexString.Length / 2];
                string tempString;
                int tempIndex = 0;
                for (int anIndex = 0; anIndex < bytearray.Length; anIndex++)
                {
                    // Pairs of characters are taken in order, so the text is read as big-endian
                    // hex with no separators.
                    tempString = new string(new char[] { hexString[tempIndex], hexString[tempIndex + 1] });
                    bytearray[anIndex] = HexToByte(tempString);
                    tempIndex = tempIndex + 2;
                }
            }
            return bytearray;
        }

        /// <summary>
        /// Hexs to byte.
        /// </summary>
        /// <param name="hex">The hex.</param>
        private static byte HexToByte(string hex)
        {
            if (hex.Length > 2 || hex.Length <= 0)
                throw new ArgumentException("hex must be 1 or 2 characters in length");

            // Characters that are not hex make byte.Parse throw a FormatException, which
            // propagates out of GetBytes.
            return byte.Parse(hex, NumberStyles.HexNumber);
        }

        /// <summary>
        /// Executed after the loop run.
        /// </summary>
        public override object[] AfterRun(bool interupted, params object[] arguments)
        {
            // Disconnect runs whether the loop ended normally or was interrupted.
            Disconnect();
            if (_needDisconnection)
            {
                _needDisconnection = false;
            }

            return new object[0];
        }

        /// <summary>
        /// Executed before the loop run.
        /// </summary>
        /// <param name="arguments">The arguments.</param>
        public override bool BeforeRun(params object[] arguments)
        {
            // The first DoOneStep of each run connects before sending any request.
            _needConnection = true;
            return true;
        }

        /// <summary>
        /// Connect this instance.
        /// </summary>
        /// <returns>True if it's connected</returns>
        private bool Connect()
        {
            bool result = false;
            object[] connectionResult = null;
            if (systemDevice != null && systemDevice.ProtocolsManager != null && systemDevice.ProtocolsManager.GetActiveProtocol() != null && !systemDevice.ProtocolsManager.IsInTimeout())
            {
                string ipAdd = null;
                // This value is only a default. It is overwritten by the user connection data
                // whenever the protocol check below passes.
                ushort tcpPort = 502;

                if (systemDevice.ProtocolsManager.GetWorkingPhysicalProtocol() == ModbusTcpId)
                {
                    // Parameter to conncect using host name or IP
                    object[] userConParams = systemDevice.ProtocolsManager.GetUserConnectionInfoAsObjects();
                    ipAdd = (string)userConParams[ModbusTcpConnectionDataIpAddressIndex];
                    tcpPort = (ushort)userConParams[ModbusTcpConnectionDataTcpPortIndex];

                    //connected with model's parameters
                    connectionResult = systemDevice.ProtocolsManager.Connect(true, new object[] { ipAdd, tcpPort, UnitId, TimeOut });

                    // Success is judged only by a non-empty result. Its first element becomes the
                    // connection id that replies are matched against.
                    if (connectionResult != null && connectionResult.Length > 0)
                    {
                        _connectionId = (string)connectionResult[0];
                        result = true;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Disconnect this instance.
        /// </summary>
        private void Disconnect()
        {
            // This is skipped when there is no active protocol or no open connection, so repeated
            // calls are harmless.
            if (systemDevice.ProtocolsManager.GetActiveProtocol() != null && _connectionId != null)
            {
                //Disconnect by id
                object[] disconnectionResult = systemDevice.ProtocolsManager.Disconnect(true, new object[] { _connectionId, TimeOut });
                if (disconnectionResult != null && disconnectionResult.Length >= 1)
                {
                    if ((string)disconnectionResult[0] != _connectionId)
                    {
                        //Not disconnected
                    }
                }
                // The id is cleared whatever the disconnect returned, so a later Connect starts
                // from a clean state.
                _connectionId = null;
            }
        }
    }
	/// <summary>
	/// Holds the diagnostic item names used as parameter ids, and the byte offsets of each field
	/// within the payload once its first seven bytes have been dropped. MacAddPos is read by the
	/// decoder; the other offsets match the literal indices it uses.
	/// </summary>
	public class DiagCmn
    {
        //Diagnostic data item name
        public const string Ipaddress = "DiagIpAddress";
        public const string Subnetmask = "DiagSubnet";
        public const string Gateway = "DiagGateway";
        public const string Macaddress = "DiagMacAddress";
        public const string EtherRecOk = "DiagEtherRecOk";
        public const string EtherTransOk = "DiagEtherTransOk";
        public const string OpenClientCon = "OpenClientCon";
        public const string MbErrMsgSent = "MbErrMsgSent";
        public const string MbMsgSent = "MbMsgSent";
        public const string MbMsgReceived = "MbMsgReceived";
        
        //Response frame possition
        public const ushort IpAddPos = 10;
        public const ushort SubnetMaskPos = 14;
        public const ushort GatewayPos = 18;
        public const ushort MacAddPos = 22;
        public const ushort EtherFramesRecOkPos = 34;
        public const ushort EtherFramesTransOkPos = 38;
        public const ushort MbOpenClientConPos = 42;
        public const ushort MbErrrorMsgSentPs = 44;
        public const ushort MbMsgSentPos = 48;
        public const ushort MbMsgRecPos = 52;
        public const ushort IpModePos = 77;
    }
}
