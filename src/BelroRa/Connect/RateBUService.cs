/*
 * Rates a connected BU unit over the drive's protocols manager by writing the values from a
 * BUOMappingInfo into its registers. DoExecute drives the whole run: connect, ask the parent
 * device whether it is ready, and check the unit's identity, VCAL, ADCO and control card serial in
 * ValidateBUDevice. It then opens a session, writes four batches in RateBUBrick, closes the
 * session, restarts the unit and reads serial numbers from the bricks listed in its topology
 * object. Every register write goes through WriteDiagnosticCommand, which sends the shared
 * writeParams dictionary and empties it afterwards, so each batch starts from an empty dictionary.
 * The caller gets back a success flag, the control card serial and the list of brick serials.
 */
using System;
using System.Collections.Generic;
using ArchitectureLayer.Services;
using CommonDtmShared;
using CommonDtmShared.PanelBuilder;
using DD.FM.Architecture;
using DD.ProtMgr.Architecture;
using RENLAVO.SysDev.Architecture;
using DriveTransportServices.DriveTransportTypes;
using ZenbeLio.BU.Properties;
using Kernel;
using ParametersManager.Architecture;
using ParametersManager.Valorizations.Attributes.Enum;

namespace BelroRa.Connect
{
    /// <summary>
    /// Synchronous service that needs an owner implementing IDeviceBrick; with any other owner the
    /// ports stay null and DoExecute returns false without touching the device.
    /// </summary>
    public class RateBUService : SynchronousService
    {
        #region Member Fields

        /// <summary>
        /// Represents the service ID.
        /// </summary>
        private const string SERVICE_ID = "RateBUService";

        /// <summary>
        /// Function module complex
        /// </summary>
        private const string FUNCTION_BRICK_PATH = "#FunctionModule#FunctionModule.DD.UserFunctions";

        private const string ParameterManagerBrickPath = "DEV#Drive#DeviceModule.CD.ParameterModel";

        /// <summary>
        /// Represents the protocols manager port.
        /// </summary>
        private IProtocolsManagerPort protocolsManager;

        /// <summary>
        /// Represents the device brick port.
        /// </summary>
        private IDeviceBrick deviceBrick;

        /// <summary>
        /// system device brick
        /// </summary>
        private IDeviceBrick sysDeviceBrick;

        /// <summary>
        /// RAM "Value" attribute of the NCV parameter, resolved in the constructor; null if any
        /// step of that lookup finds nothing.
        /// </summary>
        private Int16EnumAttribute ncvValAttrib;

        /// <summary>
        /// RAM "Value" attribute of the VCAL parameter; ValidateBUDevice uses it to turn raw VCAL
        /// numbers into displayed values for the mismatch message.
        /// </summary>
        private Int16EnumAttribute vcalValAttrib;

        /// <summary>
        /// Register read during validation; its value must convert to "40" or the unit is rejected.
        /// </summary>
        public const ushort adcoAdress = 6051;

        /// <summary>
        /// Batch of register writes shared by RateBUBrick and RestartBU, keyed by register address,
        /// so one batch cannot hold the same address twice; WriteDiagnosticCommand clears it after
        /// every send.
        /// </summary>
        private Dictionary<ushort, WriteParamArgs> writeParams;

        /// <summary>
        /// Resolved from the kernel in the constructor and used only to display dialogs; may stay
        /// null.
        /// </summary>
        protected FunctionsManagerBrick functionManager;

        /// <summary>
        /// Mode register: written with TpValue before rating and with RpValue to restart the unit.
        /// </summary>
        private const ushort ModeParmAdd = 1500;

        /// <summary>
        /// PN0, PN1 and PN2 are read in ValidateBUDevice and must equal MoValue, dAValue and
        /// feValue respectively.
        /// </summary>
        private const ushort PN0ParmAdd = 3350;

        private const ushort PN1ParmAdd = 3351;

        private const ushort PN2ParmAdd = 3352;

        /// <summary>
        /// PNF and PNG are read in ValidateBUDevice and must equal APValue and MValue respectively.
        /// </summary>
        private const ushort PNFParmAdd = 3335;

        private const ushort PNGParmAdd = 3336;

        private const ushort OkValue = 20299;

        private const ushort TpValue = 21584;

        private const ushort RpValue = 21072;

        /// <summary>
        /// Target registers for NCV, VCAL and WCAL, in that order; RateBUBrick pairs them by index
        /// with its parsed values.
        /// </summary>
        private List<ushort> identMbaddressList;

        private const ushort NcvAddress = 3011;

        private const ushort VcalAddress = 3012;

        private const string ReadObjectsActionId = "ReadObjects";

        private const ushort MoValue = 19823;

        private const ushort dAValue = 25666;

        private const ushort feValue = 30063;

        private const ushort APValue = 16720;

        private const ushort MValue = 19712;

        /// <summary>
        /// Control card serial from the last successful validation; empty on a fresh instance.
        /// </summary>
        private string _buCtrlCardSl;

        /// <summary>
        /// Brick serials collected by GetBrickInformation; null until that method first runs.
        /// </summary>
        private List<string> _buPowerModuleSl;

        /// <summary>
        /// Ten consecutive registers whose contents, read in this order, form the control card
        /// serial number.
        /// </summary>
        protected List<ushort> c1pxMbaddressList;

        #endregion Member Fields

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="RateBUService"/> class.
        /// </summary>
        /// <param name="serviceOwner">The service owner.</param>
        public RateBUService(IServiceOwner serviceOwner)
            : base(SERVICE_ID, serviceOwner)
        {
            // Dictionaries and lists are built before the owner check, so they exist even when the
            // owner is not a device brick.
            this.writeParams = new Dictionary<ushort, WriteParamArgs>();
            this.identMbaddressList = new List<ushort> { NcvAddress, VcalAddress, 0xBCD };
            this._buCtrlCardSl = string.Empty;
            this.c1pxMbaddressList = new List<ushort>
            {
                0xD52,
                0xD53,
                0xD54,
                0xD55,
                0xD56,
                0xD57,
                0xD58,
                0xD59,
                0xD5A,
                0xD5B,
            };

            // Every port below depends on the owner being a device brick; if the cast fails they
            // all stay null.
            this.deviceBrick = serviceOwner as IDeviceBrick;
            if (this.deviceBrick != null)
            {
                // Grandparent of the device brick; null if either parent level is missing.
                this.sysDeviceBrick = this.deviceBrick.ParentDevice?.ParentDevice;
                this.protocolsManager = this.deviceBrick.ProtocolsManager;

                this.kernel = this.deviceBrick.Kernel;
                if (this.kernel?.ElementsProvider != null)
                {
                    this.functionManager =
                        this.kernel?.ElementsProvider.GetElement<FunctionsManagerBrick>(this.kernel?.DomainId + FUNCTION_BRICK_PATH);

                    // Parameter manager name is "<DomainId>#" followed by the device path, unlike
                    // the function manager path, which already starts with '#'.
                    var paraManagerBrickmmbrName = $"{this.kernel.DomainId}#{ParameterManagerBrickPath}";
                    var paraBr = this.kernel?.ElementsProvider?.GetElement<ParametersManagerBrick>(paraManagerBrickmmbrName);

                    // Each lookup step is null-conditional, so a missing model, configuration,
                    // parameter or attribute leaves the field null instead of throwing.
                    this.ncvValAttrib = paraBr?.GetModel("DeviceParameters")?.GetConfiguration("RAM")?.GetParameter("NCV")?.GetAttribute("Value") as Int16EnumAttribute;
                    this.vcalValAttrib = paraBr?.GetModel("DeviceParameters")?.GetConfiguration("RAM")?.GetParameter("VCAL")?.GetAttribute("Value") as Int16EnumAttribute;
                }
            }
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Executes the specified arguments.
        /// </summary>
        /// <param name="arguments">The arguments.</param>
        /// <returns>
        /// If the execution is successful then returns the result. Otherwise null.
        /// </returns>
        protected override object[] DoExecute(params object[] arguments)
        {
            // Stays false unless a session opens and the rating writes run; any exception also
            // resets it to false.
            var result = false;
            object[] commResult = null;
            BUOMappingInfo brkInfo = null;

            if (arguments != null)
            {
                // Only the first argument is used; if it is not a BUOMappingInfo, brkInfo is null.
                brkInfo = arguments[0] as BUOMappingInfo;

                 // With no protocols manager or no active protocol, nothing is sent and the result
                 // is false.
                 if (this.protocolsManager != null && this.protocolsManager.GetActiveProtocol() != null)
                {
                    try
                    {
                        // Clears the timeout flag before connecting, because
                        // WriteDiagnosticCommand and ValidateBUDevice skip all traffic while the
                        // manager reports a timeout.
                        this.protocolsManager.SetTimeoutFlag(false);

                        // Communicate with the device.
                        this.protocolsManager.Connect(); // checks the connection

                        //checks wheter the drive connected is out of timeout or not.
                        if (this.deviceBrick != null
                            && this.deviceBrick.ParentDevice != null
                            && this.deviceBrick.ParentDevice.SynchronousServiceExists("DeviceReadyToConnectService"))
                        {
                            // Without this service on the parent device, commResult stays null and
                            // the run goes to the "cable not connected" dialog below.
                            commResult = this.deviceBrick.ParentDevice.ExecuteSynchronousDeviceService("DeviceReadyToConnectService");
                        }

                        // Rating goes on only when the readiness service returns a leading true.
                        if (commResult != null && commResult.Length > 0 && commResult[0] is bool && (bool)commResult[0])
                        {
                            // validate the BU Device
                            if (this.ValidateBUDevice(brkInfo))
                            {
                                // Session must be open before rating; if it fails, a dialog is
                                // shown and nothing is written.
                                commResult = this.protocolsManager.ExecuteCommunicationService("OpenSession");
                                if (commResult != null && commResult[0] is bool && (bool)commResult[0])
                                {
                                    // The rating result is the service result; the restart and the
                                    // brick read that follow do not change it.
                                    result = this.RateBUBrick(brkInfo);

                                    // Timeout flag is cleared again after the rating writes so the
                                    // closing session, the restart write and the topology reads
                                    // are not skipped.
                                    this.protocolsManager.SetTimeoutFlag(false);
                                    this.protocolsManager.ExecuteCommunicationService("CloseSession");

                                    // Restart is written after CloseSession; its return value is
                                    // ignored.
                                    this.RestartBU();

                                    // Finally reload Back CD model
                                    this.GetBrickInformation();
                                }
                                else
                                {
                                    // Same dialog text as the not-ready case below, shown when the
                                    // session cannot be opened.
                                    this.ShowInfirmationDialog(
                                                "InformationDialog",
                                                new object[]
                                                {
                                                    Resource.BURatingFailedHeader,
                                            Resource.ModbusCableIsNotConnected,
                                                    Resource.Critical_info,
                                                });
                                }
                            }
                        }
                        else
                        {
                            // display drive connected dialog.
                            this.ShowInfirmationDialog(
                                        "InformationDialog",
                                        new object[]
                                        {
                                                    Resource.BURatingFailedHeader,
                                            Resource.ModbusCableIsNotConnected,
                                                    Resource.Critical_info,
                                        });
                        }
                    }
                    catch (Exception)
                    {
                        // Exceptions from any step are swallowed here; Disconnect still runs in
                        // finally.
                        result = false;
                    }
                    finally
                    {
                        // Runs on every path once the protocol checks pass, including after
                        // exceptions.
                        this.protocolsManager.Disconnect(); // Closes the communication
                    }
                }
            }

            // Both serial values are instance fields, so a run that stops early returns what an
            // earlier run left (empty string and null on a fresh instance).
            object[] results = { result, this._buCtrlCardSl, this._buPowerModuleSl };
            return results;
        }

        /// <summary>
        /// Sends four write batches with one-second pauses, ANDing each batch result; a failing
        /// batch does not stop the later ones because the call on the right of &amp;= is always
        /// evaluated. A null argument skips all writes and returns true.
        /// </summary>
        private bool RateBUBrick(BUOMappingInfo brickReferenceInfo)
        {
            var result = true;

            if (brickReferenceInfo != null)
            {
                var parameterValues = new List<ushort>();

                // TryParse sets the value to 0 when a string is null or not a valid ushort, so bad
                // input is written as 0 instead of failing.
                ushort ncv = 0, vcal = 0, wcal = 0, pwrc = 0, pwic = 0, bafc = 0;
                ushort.TryParse(brickReferenceInfo.NCV, out ncv);
                ushort.TryParse(brickReferenceInfo.VCAL, out vcal);
                ushort.TryParse(brickReferenceInfo.WCAL, out wcal);
                ushort.TryParse(brickReferenceInfo.PWRC, out pwrc);
                ushort.TryParse(brickReferenceInfo.PWIC, out pwic);
                ushort.TryParse(brickReferenceInfo.BAFC, out bafc);

                // Order must match identMbaddressList: index 0 goes to NcvAddress, 1 to
                // VcalAddress, 2 to 0xBCD.
                parameterValues.Add(ncv);
                parameterValues.Add(vcal);
                parameterValues.Add(wcal);

                // NOTE: For BU it is slighlty different
                writeParams.Add(ModeParmAdd, new WriteParamArgs { type = eType.UINT_16_INTEL, value = TpValue }); // ATO

                // First batch switches the mode register; the pause gives the unit a second before
                // the identification writes.
                result &= this.WriteDiagnosticCommand(writeParams);
                System.Threading.Thread.Sleep(1000);

                for (int index = 0; index < parameterValues.Count; index++)
                {
                    // Safe to add keys here because the previous WriteDiagnosticCommand call
                    // emptied writeParams in its finally block.
                    writeParams.Add(identMbaddressList[index], new WriteParamArgs { type = default(eType), value = parameterValues[index] });
                }

                result &= this.WriteDiagnosticCommand(writeParams);
                System.Threading.Thread.Sleep(1000);

                // Third batch writes the PWIC, BAFC and PWRC values plus a fixed 0x0100 in one
                // request.
                writeParams.Add(0x99E8, new WriteParamArgs { type = eType.UINT_16_INTEL, value = pwic });
                writeParams.Add(0x9A4C, new WriteParamArgs { type = eType.UINT_16_INTEL, value = bafc });
                writeParams.Add(0x99E9, new WriteParamArgs { type = eType.UINT_16_INTEL, value = pwrc });
                writeParams.Add(0x5E1, new WriteParamArgs { type = eType.UINT_16_INTEL, value = 0x0100 });

                result &= this.WriteDiagnosticCommand(writeParams);
                System.Threading.Thread.Sleep(1000);

                // Last batch is a single fixed write, sent after the previous pause.
                writeParams.Add(0x2138, new WriteParamArgs { type = eType.UINT_16_INTEL, value = 0x02 });
                result &= this.WriteDiagnosticCommand(writeParams);
            }
            return result;
        }

        /// <summary>
        /// Writes RpValue to the mode register; adding the key works because every earlier batch
        /// cleared the dictionary.
        /// </summary>
        private bool RestartBU()
        {
            this.writeParams.Add(ModeParmAdd, new WriteParamArgs { type = eType.UINT_16_INTEL, value = RpValue });
            return this.WriteDiagnosticCommand(this.writeParams);
        }

        /// <summary>
        /// Returns true only when the device answers with exactly a bool and an eReadWriteParam[]
        /// and the bool is true; a timeout, a missing device brick, an exception or another reply
        /// shape gives false.
        /// </summary>
        private bool WriteDiagnosticCommand(Dictionary<ushort, WriteParamArgs> writeParam)
        {
            var res = false;
            try
            {
                // check the drive is in timeout or not.Make diagnostic communications only if drive is out of timeout.
                if (this.deviceBrick != null && !deviceBrick.ProtocolsManager.IsInTimeout())
                {
                    var commResult = deviceBrick.ProtocolsManager.ExecuteCommunicationService("WriteParamsNonCons", writeParam);
                    if (commResult != null && commResult.Length == 2 && commResult[0] is bool && commResult[1] is eReadWriteParam[])
                    {
                        res = (bool)commResult[0];
                    }
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                // Clearing in finally keeps the shared dictionary empty for the next batch even
                // when the send throws or is skipped.
                writeParam.Clear();
            }

            return res;
        }

        /// <summary>
        /// Shows the infirmation dialog.
        /// </summary>
        /// <param name="panelId">The panel identifier.</param>
        /// <param name="userData">The user data.</param>
        /// <returns>User Response.</returns>
        protected virtual object ShowInfirmationDialog(object panelId, params object[] userData)
        {
            // A non-string panel id shows nothing and returns null.
            if (!(panelId is string screenKey))
            {
                return null;
            }

            // Null when the function manager could not be resolved, which the cast below passes
            // through as null.
            var res = this.functionManager?.DisplayComplexDialogBoxNoBorder(screenKey, userData);

            return (object[])res;
        }

        /// <summary>
        /// Reads the ten c1px registers in one request and joins their ASCII text; returns an empty
        /// string when the read fails.
        /// </summary>
        protected string GetCtrlCardSerialNo()
        {
            var ctrlCardSl = new System.Text.StringBuilder();
            // Register list is boxed to object[] because the communication service takes its
            // arguments as objects.
            var commResult = this.deviceBrick.ProtocolsManager.ExecuteCommunicationService("ReadParamsNonCons", this.c1pxMbaddressList.ConvertAll(item => (object)item).ToArray());
            if (commResult != null && commResult.Length == 2 && commResult[0] is bool && (bool)commResult[0])
            {
                var res = (ReadParamResult[])commResult[1];
                if (res != null)
                {
                    for (var i = 0; i < this.c1pxMbaddressList.Count; i++)
                    {
                        // Return the value as an array of bytes
                        byte[] array = BitConverter.GetBytes(res[i].value);

                        // Invert the value to create a string
                        Array.Reverse(array, 0, array.Length);
                        if (res[i].type == eType.UINT_16_INTEL)
                        {
                            // For 16-bit values only the two bytes at offsets 2 and 3 of the
                            // reversed array are decoded, which on a little-endian host are the
                            // value's upper two bytes.
                            ctrlCardSl.Append(System.Text.Encoding.ASCII.GetString(array, 2, 2));
                        }
                        else if (res[i].type == eType.STR)
                        {
                            // Results of any type other than UINT_16_INTEL or STR add nothing to
                            // the serial.
                            ctrlCardSl.Append(System.Text.Encoding.ASCII.GetString(array));
                        }
                    }
                }
            }

            // Trailing NUL characters from padding registers are removed; an all-NUL read yields
            // an empty string, which validation treats as invalid.
            return ctrlCardSl.ToString().TrimEnd('\0');
        }

        /// <summary>
        /// To validate BU device
        /// </summary>
        /// <returns>true if connected device is BU</returns>
        private bool ValidateBUDevice(BUOMappingInfo brkInfo)
        {
            // Stays false on timeout or on a failed or differently shaped read, with no dialog in
            // those cases.
            var isBUConnected = false;
            var warningMessage = string.Empty;
            if (this.protocolsManager != null && !this.protocolsManager.IsInTimeout())
            {
                // Reads eight registers in one request; readRes indexes below follow this order.
                var commResult = deviceBrick.ProtocolsManager.ExecuteCommunicationService(
                    "ReadParamsNonCons",
                    new object[] { PN0ParmAdd, PN1ParmAdd, PN2ParmAdd, NcvAddress, VcalAddress, adcoAdress, PNFParmAdd, PNGParmAdd });
                if (commResult != null && commResult.Length == 2 && commResult[0] is bool && (bool)commResult[0])
                {
                    var readRes = commResult[1] as ReadParamResult[];

                    if (readRes != null & readRes.Length == 8)
                    {
                        var readBUIdentifier = readRes[0].value;
                        var readBUManufacturer = readRes[1].value;
                        var productModel = readRes[2].value;
                        var readBUNcv = readRes[3];
                        var readBUVcal = readRes[4].value;
                        var readBUAdco = readRes[5].value;
                        var readBUModel = readRes[6].value;
                        var readBUProduct = readRes[7].value;

                        // Identity holds only when all five identification registers match their
                        // expected constants; NCV and VCAL are not part of this check.
                        isBUConnected = readBUIdentifier == MoValue
                            && readBUManufacturer == dAValue
                            && productModel == feValue
                                && readBUModel == APValue
                                && readBUProduct == MValue;

                        if (isBUConnected)
                        {
                            // VCAL read from the unit is compared as a decimal string with the
                            // rating file's VCAL; a mismatch rejects the unit and names both
                            // values in the message.
                            if (Convert.ToUInt32(readBUVcal).ToString() != brkInfo.VCAL)
                            {
                                var oldvalueStr = vcalValAttrib?.GetCodeFromValue(Convert.ToUInt32(readBUVcal).ToString());
                                var newValueStr = vcalValAttrib?.GetCodeFromValue(brkInfo.VCAL);

                                warningMessage = string.Format(Resource.BUVcalMismatchMessage,
                                    vcalValAttrib?.GetDisplayedValueFromCode(newValueStr),
                                    vcalValAttrib?.GetDisplayedValueFromCode(oldvalueStr));

                                isBUConnected = false;
                            }

                            // Checked after VCAL, so when both fail the ADCO message replaces the
                            // VCAL message.
                            if (Convert.ToUInt32(readBUAdco).ToString() != "40")
                            {
                                warningMessage = string.Format(Resource.InValidBUAdco);
                                isBUConnected = false;
                            }

                            // get control card serial no
                            if (isBUConnected)
                            {
                                // Serial is read only after every other check passes, so a
                                // rejected unit keeps the previous serial in the field.
                                this._buCtrlCardSl = this.GetCtrlCardSerialNo();
                                if (string.IsNullOrEmpty(this._buCtrlCardSl))
                                {
                                    warningMessage = Resource.InValidBUSlNo;
                                    isBUConnected = false;
                                }
                            }
                        }
                        else
                        {
                            warningMessage = Resource.InvalidBUConnected;
                        }

                        if (!isBUConnected)
                        {
                            // One dialog per rejection, carrying whichever message was set last.
                            this.ShowInfirmationDialog(
                                    "InformationDialog",
                                    new object[]
                                    {
                                            Resource.BURatingFailedHeader,
                                            warningMessage,
                                            Resource.Critical_info,
                                    });
                        }
                    }
                }
            }

            return isBUConnected;
        }

        // Get the details of the BU Control card and power card
        private bool GetBrickInformation()
        {
            // List is replaced on every call, so serials from earlier runs are dropped.
            this._buPowerModuleSl = new List<string>();
            var topologyInfo = new Dictionary<TopologyBoardType, List<ushort>>();

            var objectDataIds = new object[]
            {
                (ushort)0x0091, // configuration information address
            };
            // Object 0x0091 holds the topology; if it cannot be read or is not VALID, topologyInfo
            // stays empty and no bricks are read.
            var readCOResultsTopology = this.protocolsManager.ExecuteCommunicationService("ReadObjects", objectDataIds);
            if (readCOResultsTopology != null && readCOResultsTopology.Length == 2 && readCOResultsTopology[0] is bool && readCOResultsTopology[1] is ReadObjectResult[])
            {
                var readObjectResults = (ReadObjectResult[])readCOResultsTopology[1];
                if (readObjectResults != null && readObjectResults.Length == 1)
                {
                    var readObjectResult = readObjectResults[0];
                    if (readObjectResult.result == eReadWriteObj.VALID)
                    {
                        var configInfoResult = readObjectResult.value;
                        topologyInfo = this.GetBrickInformationObjectIds(configInfoResult);
                    }
                }
            }

            if (topologyInfo != null && topologyInfo.Count > 0)
            {
                // Reads each brick separately; bricks whose read fails add nothing to the serial
                // list.
                foreach (var element in topologyInfo)
                {
                    foreach (var objectId in element.Value)
                    {
                        this.ReadBrickInformation(element.Key, objectId);
                    }
                }
            }

            // Always returns true, whatever the reads produced.
            return true;
        }

        // Read brick information based on the vendor specific object dictionary Ids.
        private void ReadBrickInformation(TopologyBoardType brickType, ushort id)
        {
            // Serial offset defaults to 30 and is moved for the three brick types that
            // GetBrickInformationObjectIds collects; the version always comes from offset 50.
            var objectId = id;
            var productVersionIndex = 50;
            var productSerialNumberIndex = 30;
            switch (brickType)
            {
                case TopologyBoardType.AFE_BRICK:
                    productSerialNumberIndex = 22;
                    break;

                case TopologyBoardType.POWER_BRICK:
                    productSerialNumberIndex = 10;
                    break;

                case TopologyBoardType.BU_BRICK:
                    productSerialNumberIndex = 22;
                    break;
            }

            var readCOResults = new object[]
            {
                 objectId,
            };
            var readBrickInfoResult = this.protocolsManager.ExecuteCommunicationService("ReadObjects", readCOResults);
            if (readBrickInfoResult != null && readBrickInfoResult.Length == 2 && readBrickInfoResult[0] is bool && readBrickInfoResult[1] is ReadObjectResult[])
            {
                var readInfoResults = (ReadObjectResult[])readBrickInfoResult[1];
                if (readInfoResults != null && readInfoResults.Length == 1)
                {
                    var readObjectResult = readInfoResults[0];
                    if (readObjectResult.result == eReadWriteObj.VALID)
                    {
                        // Serial may be empty when the object is too short or the text fails the
                        // pattern; the empty string is still added to the list.
                        var productSerialNumber = this.GetSerialNumber(readObjectResult, productSerialNumberIndex);
                        var productVersion = this.FormatVersionToString(readObjectResult, productVersionIndex);

                        this._buPowerModuleSl.Add(productSerialNumber);
                    }
                }
            }
        }

        // Used to Get the Serial number
        private string GetSerialNumber(ReadObjectResult readObjectResult, int productSerialNumberIndex)
        {
            // Needs 20 bytes from the offset, for example at least 42 bytes for offset 22.
            if (readObjectResult.value.Length >= (productSerialNumberIndex + 20))
            {
                // NUL characters are trimmed from both ends before validation.
                var productSerialNumber = System.Text.Encoding.ASCII.GetString(readObjectResult.value, productSerialNumberIndex, 20).Trim('\0');

                var serialNumberPattern = new System.Text.RegularExpressions.Regex("^[a-zA-Z0-9]{0,20}$");

                // Accepted only as 14 to 20 letters or digits; shorter or non-alphanumeric text
                // gives an empty string.
                if (serialNumberPattern.Match(productSerialNumber).Success && (productSerialNumber.Length >= 14))
                {
                    return productSerialNumber;
                }
            }

            return string.Empty;
        }

        // Used to Format the Version into string.
        private string FormatVersionToString(ReadObjectResult results, int productVersionIndex)
        {
            var version = "";

            // Requires at least offset + 3 bytes, one more than the two bytes it reads.
            if ((results.value != null) && (results.value.Length > (productVersionIndex + 2)))
            {
                byte low = results.value[productVersionIndex];
                byte high = results.value[productVersionIndex + 1];

                // Each byte is split into nibbles shown as hex; for example low 0x12 and high 0x34
                // give "V1.2IE34".
                byte v1 = (byte)(((byte)(low >> 4)) & 0xf);
                byte v2 = (byte)(((byte)(low >> 0)) & 0xf);
                byte v3 = (byte)(((byte)(high >> 4)) & 0xf);
                byte v4 = (byte)(((byte)(high >> 0)) & 0xf);
                version = "V" + v1.ToString("X") + "." + v2.ToString("X") + "IE" + v3.ToString("X") + v4.ToString("X");
            }

            return version;
        }

        /// <summary>
        /// List of BRICKS objects present in the device.
        /// </summary>
        /// <param name="configInfoResult">The configuration information result.</param>
        /// <returns>The Bricks Object ids.</returns>
        private Dictionary<TopologyBoardType, List<ushort>> GetBrickInformationObjectIds(byte[] configInfoResult)
        {
            var configInfoArrayID = 0;

            // Number of Bricks
            var bricksCount = System.Convert.ToUInt16(configInfoResult[(uint)configInfoArrayID++]);
            var topology = new Dictionary<TopologyBoardType, List<ushort>>();

            // The type byte is consumed inside the loop and the two id bytes by the loop
            // increment, keeping the index on the next entry even when a type is skipped.
            for (var brickIndex = 0; brickIndex < bricksCount; brickIndex++, configInfoArrayID += 2)
            {
                var brickType = System.Convert.ToUInt16(configInfoResult[(uint)configInfoArrayID++]);
                switch ((TopologyBoardType)brickType)
                {
                    case TopologyBoardType.POWER_BRICK:
                        if (!topology.ContainsKey(TopologyBoardType.POWER_BRICK))
                        {
                            topology.Add(TopologyBoardType.POWER_BRICK, new List<ushort>());
                        }

                        break;
                    case TopologyBoardType.AFE_BRICK:
                        if (!topology.ContainsKey(TopologyBoardType.AFE_BRICK))
                        {
                            topology.Add(TopologyBoardType.AFE_BRICK, new List<ushort>());
                        }

                        break;
                    case TopologyBoardType.BU_BRICK:
                        if (!topology.ContainsKey(TopologyBoardType.BU_BRICK))
                        {
                            topology.Add(TopologyBoardType.BU_BRICK, new List<ushort>());
                        }

                        break;
                    default:
                        // Types other than power, AFE and BU are skipped, and `continue` still
                        // runs the increment that steps over their id bytes.
                        continue;
                }

                var bricknum = this.ConvertToInt(new byte[] { configInfoResult[configInfoArrayID], configInfoResult[configInfoArrayID + 1] });

                // Get the Brick addresses
                topology[(TopologyBoardType)brickType].Add((ushort)bricknum);
            }

            return topology;
        }

        /// <summary>
        /// Big-endian: the first byte is the high byte, so {0x01, 0x20} gives 288.
        /// </summary>
        public int ConvertToInt(byte[] inTwoByteData)
        {
            var highByte = inTwoByteData[0];
            var lowByte = inTwoByteData[1];
            return (highByte << 8) + (lowByte);
        }

        #endregion Methods

        /// <summary>
        /// Board type codes as they appear in the topology object; only POWER_BRICK, AFE_BRICK and
        /// BU_BRICK are collected.
        /// </summary>
        private enum TopologyBoardType
        {
            INTERNAL_CARD = 1,
            OPTION_MODULE = 2,
            POWER_BRICK = 3,
            AFE_BRICK = 4,
            BU_BRICK = 5,
            CABINET = 6,
        }
    }
}
