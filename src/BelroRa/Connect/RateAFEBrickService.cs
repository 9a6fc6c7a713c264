/*
 * Connects to a device through its protocols manager, checks that the connected unit answers with
 * three expected identity words, a VCAL matching the requested one and a control-card serial not
 * already listed, then writes a fixed sequence of parameters inside an open session. DoExecute
 * drives the whole path: connect, presence check through the parent device's
 * DeviceReadyToConnectService, ValidateAfeDevice, OpenSession, RateAFEBrick, CloseSession,
 * RestartAfe, and a disconnect in a finally block. Every write goes through
 * WriteDiagnosticCommand, which sends the shared writeParams dictionary and always empties it
 * afterwards, so the dictionary holds only the entries for one write at a time. Validation and
 * session failures are shown in a dialog from the function manager. Exceptions during the run are
 * swallowed and give a false result.
 */
namespace BelroRa.Connect
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using System.Threading;
    using CommonDtmShared.PanelBuilder;
    using DD.FM.Architecture;
    using DD.ProtMgr.Architecture;
    using RENLAVO.SysDev.Architecture;
    using DriveTransportServices.DriveTransportTypes;
    using ArchitectureLayer;
    using ArchitectureLayer.Services;
    using ZenbeLio.Afe.Properties;
    using ParametersManager;
    using ParametersManager.Architecture;
    using ParametersManager.Valorizations.Attributes.Enum;

    /// <summary>
    /// Defines the <see cref="RateAFEBrickService" />
    /// </summary>
    public class RateAFEBrickService : SynchronousService
    {
        /// <summary>
        /// Defines the ServiceId
        /// </summary>
        private const string ServiceId = "RateAFEBrickService";

        /// <summary>
        /// Defines the FunctionBrickPath
        /// </summary>
        private const string FunctionBrickPath = "#FunctionModule#FunctionModule.DD.UserFunctions";

        /// <summary>
        /// Defines the ParameterManagerBrickPath
        /// </summary>
        private const string ParameterManagerBrickPath = "DEV#Drive#DeviceModule.CD.ParameterModel";

        /// <summary>
        /// Defines the protocolsManager
        /// </summary>
        private IProtocolsManagerPort protocolsManager;

        /// <summary>
        /// Defines the deviceBrick
        /// </summary>
        private IDeviceBrick deviceBrick;

        /// <summary>
        /// Defines the sysDeviceBrick
        /// </summary>
        private IDeviceBrick sysDeviceBrick;

        /// <summary>
        /// Defines the ncvValAttrib
        /// </summary>
        private Int16EnumAttribute ncvValAttrib;

        /// <summary>
        /// Defines the vcalValAttrib
        /// </summary>
        private Int16EnumAttribute vcalValAttrib;

        /// <summary>
        /// Defines the writeParams
        /// </summary>
        private Dictionary<ushort, WriteParamArgs> writeParams;

        /// <summary>
        /// Defines the functionManager
        /// </summary>
        private FunctionsManagerBrick functionManager;

        /// <summary>
        /// Defines the ModeParmAdd
        /// </summary>
        private const ushort ModeParmAdd = 1500;

        /// <summary>
        /// Defines the PN0ParmAdd
        /// </summary>
        private const ushort PN0ParmAdd = 3350;

        /// <summary>
        /// Defines the PN1ParmAdd
        /// </summary>
        private const ushort PN1ParmAdd = 3351;

        /// <summary>
        /// Defines the PN2ParmAdd
        /// </summary>
        private const ushort PN2ParmAdd = 3352;

        /// <summary>
        /// Defines the OkValue
        /// </summary>
        private const ushort OkValue = 20299;

        /// <summary>
        /// Defines the TpValue
        /// </summary>
        private const ushort TpValue = 21584;

        /// <summary>
        /// Defines the RpValue
        /// </summary>
        private const ushort RpValue = 21072;

        /// <summary>
        /// Defines the identMbaddressList
        /// </summary>
        private List<ushort> identMbaddressList;

        /// <summary>
        /// Defines the NcvAddress
        /// </summary>
        private const ushort NcvAddress = 3011;

        /// <summary>
        /// Defines the VcalAddress
        /// </summary>
        private const ushort VcalAddress = 3012;

        /// <summary>
        /// Defines the MoValue
        /// </summary>
        private const ushort MoValue = 19823;

        /// <summary>
        /// Defines the dAValue
        /// </summary>
        private const ushort dAValue = 25665;

        /// <summary>
        /// Defines the feValue
        /// </summary>
        private const ushort feValue = 26213;

        /// <summary>
        /// Defines the afeCtrlCardSL
        /// </summary>
        private string afeCtrlCardSL;

        /// <summary>
        /// Defines the c1pxMbaddressList
        /// </summary>
        protected List<ushort> c1pxMbaddressList;

        /// <summary>
        /// Initializes a new instance of the <see cref="RateAFEBrickService"/> class.
        /// </summary>
        /// <param name="serviceOwner">The serviceOwner<see cref="IServiceOwner"/>.</param>
        public RateAFEBrickService(IServiceOwner serviceOwner)
        : base(ServiceId, serviceOwner)
        {
            // Shared buffer for every write. Each method adds the entries for one write and then
            // calls WriteDiagnosticCommand, whose finally block clears it, so adding ModeParmAdd a
            // second time does not hit a duplicate key.
            this.writeParams = new Dictionary<ushort, WriteParamArgs>();
            // Order matters: RateAFEBrick pairs these addresses by index with NCV, VCAL and WCAL,
            // so 3011 gets NCV, 3012 gets VCAL and 3021 gets WCAL.
            this.identMbaddressList = new List<ushort>() { NcvAddress, VcalAddress, 3021 };
            // Holds the control-card serial last read by ValidateAfeDevice and is returned as the
            // second element of DoExecute's result. It is only overwritten when the identity and
            // VCAL checks pass, so otherwise the result carries the value from an earlier call, or
            // an empty string on the first.
            this.afeCtrlCardSL = string.Empty;
            // The ten consecutive addresses 3410 to 3419 that GetCtrlCardSerialNo reads, in this
            // order, to build the serial text.
            this.c1pxMbaddressList = new List<ushort>() { 3410, 3411, 3412,
                                                          3413, 3414, 3415,
                                                          3416, 3417, 3418,
                                                          3419};
            // If the owner is not an IDeviceBrick, every reference below stays null, and DoExecute
            // then returns false with an empty serial without touching the protocol.
            this.deviceBrick = serviceOwner as IDeviceBrick;
            if (this.deviceBrick != null)
            {
                // Takes the grandparent device. Either level may be missing, and then the value is
                // null.
                this.sysDeviceBrick = this.deviceBrick.ParentDevice?.ParentDevice;
                this.protocolsManager = this.deviceBrick?.ProtocolsManager;
                this.kernel = this.deviceBrick.Kernel;
                if (this.kernel?.ElementsProvider != null)
                {
                    // FunctionBrickPath already starts with '#', so for a DomainId of "D1" the
                    // lookup key is "D1#FunctionModule#FunctionModule.DD.UserFunctions".
                    this.functionManager = this.kernel.ElementsProvider.GetElement<FunctionsManagerBrick>(this.kernel?.DomainId + FunctionBrickPath);
                    // This path needs its own separator, giving
                    // "D1#DEV#Drive#DeviceModule.CD.ParameterModel" for the same DomainId.
                    var paramPath = this.kernel.DomainId + "#" + ParameterManagerBrickPath;
                    var parManBrick = this.kernel.ElementsProvider?.GetElement<ParametersManagerBrick>(paramPath);
                    // Each step of the chain is null-conditional, so a missing model,
                    // configuration, parameter or attribute, or an attribute of another type,
                    // leaves the field null.
                    this.ncvValAttrib = parManBrick?.GetModel("DeviceParameters")?.GetConfiguration("RAM")?.GetParameter("NCV")?.GetAttribute("Value") as Int16EnumAttribute;
                    // ValidateAfeDevice uses this attribute to turn VCAL values into codes and
                    // displayed text for the mismatch message. When it is null, those parts of the
                    // message become null.
                    this.vcalValAttrib = parManBrick?.GetModel("DeviceParameters")?.GetConfiguration("RAM")?.GetParameter("VCAL")?.GetAttribute("Value") as Int16EnumAttribute;
                }
            }
        }

        /// <summary>
        /// Defines the <see cref="DoExecute" />
        /// </summary>
        /// <param name="arguments">The arguments<see cref="object[]"/>.</param>
        /// <returns>The <see cref="object[]"/>.</returns>
        protected override object[] DoExecute(params object[] arguments)
        {
            // Stays false unless the whole path reaches RateAFEBrick. Validation failures,
            // presence failures and exceptions all return false.
            bool result = false;
            ushort valueAdco = 0;
            CommonDtmShared.PanelBuilder.BrickReferenceInfo brkInfo = null;
            Dictionary<string, int> lstAfeSlNo = null;
            object[] isDevicePresence = null;

            // Expects at least three elements: the brick info, a value whose text is the ADCO
            // number, and the dictionary of serials already used.
            if (arguments != null)
            {
                brkInfo = arguments[0] as CommonDtmShared.PanelBuilder.BrickReferenceInfo;
                // When the text does not fit a ushort, for example "70000" or "abc", TryParse
                // leaves valueAdco at 0, and 0 is still written later.
                ushort.TryParse(arguments[1].ToString(), out valueAdco);
                lstAfeSlNo = arguments[2] as Dictionary<string, int>;
                // Without an active protocol nothing is attempted, and no dialog is shown.
                if (this.protocolsManager != null && this.protocolsManager.GetActiveProtocol() != null)
                {
                    try
                    {
                        // Clears any timeout left from an earlier run before connecting.
                        // WriteDiagnosticCommand and ValidateAfeDevice do nothing while
                        // IsInTimeout reports true.
                        this.protocolsManager.SetTimeoutFlag(false);
                        this.protocolsManager.Connect();
                        // The presence check only runs when the parent device offers the service.
                        // Otherwise isDevicePresence stays null and the run falls into the
                        // cable-not-connected dialog below.
                        if (this.deviceBrick != null && this.deviceBrick.ParentDevice != null && this.deviceBrick.ParentDevice.SynchronousServiceExists("DeviceReadyToConnectService"))
                        {
                            isDevicePresence = this.deviceBrick.ParentDevice.ExecuteSynchronousDeviceService("DeviceReadyToConnectService", null);
                        }

                        if (isDevicePresence != null && isDevicePresence.Length > 0 && isDevicePresence[0] is bool && (bool)isDevicePresence[0])
                        {
                            // A false result shows no dialog here, because ValidateAfeDevice shows
                            // its own message when its read succeeds.
                            if (this.ValidateAfeDevice(lstAfeSlNo, brkInfo))
                            {
                                object[] output = this.protocolsManager.ExecuteCommunicationService("OpenSession", null);
                                // Rating starts only when OpenSession returns true as its first
                                // element. Any other reply is reported as a missing Modbus cable.
                                if (output != null && output[0] is bool && (bool)output[0])
                                {
                                    // Only this return value decides the result. The later close
                                    // and restart do not change it.
                                    result = this.RateAFEBrick(brkInfo, valueAdco);
                                    // Clears the timeout flag again after the rating writes, so
                                    // that a timeout during rating does not make RestartAfe's
                                    // write be skipped.
                                    this.protocolsManager.SetTimeoutFlag(false);
                                    this.protocolsManager.ExecuteCommunicationService("CloseSession", null);
                                    // Runs after CloseSession and writes the reset mode again,
                                    // outside the session.
                                    this.RestartAfe();
                                }
                                else
                                {
                                    this.ShowInfirmationDialog("InformationDialog", Resource.AfeRatingFailedHeader, Resource.ModbusCableIsNotConnected, Resource.Critical_info);
                                }
                            }
                        }
                        else
                        {
                            this.ShowInfirmationDialog("InformationDialog", Resource.AfeRatingFailedHeader, Resource.ModbusCableIsNotConnected, Resource.Critical_info);
                        }
                    }
                    catch (Exception)
                    {
                        // Any exception from connecting, validating or writing ends the run with
                        // false. The disconnect in finally still runs.
                        result = false;
                    }
                    finally
                    {
                        // Runs on every path once an active protocol exists, including after an
                        // exception.
                        this.protocolsManager.Disconnect();
                    }
                }
            }

            // The serial is returned even when result is false, so callers can see what was read.
            return new object[] { result, this.afeCtrlCardSL };
        }

        /// <summary>
        /// Defines the RateAFEBrick method.
        /// </summary>
        /// <param name="brkInfo">The brkInfo<see cref="CommonDtmShared.PanelBuilder.BrickReferenceInfo"/>. brkInfo paramater strones the 3011,3012 values.</param>
        /// <param name="valueAdco">The valueAdco<see cref="ushort"/>.</param>
        /// <returns>The <see cref="bool"/>.</returns>
        private bool RateAFEBrick(CommonDtmShared.PanelBuilder.BrickReferenceInfo brkInfo, ushort valueAdco)
        {
            // Starts true and is combined with each write by &=, so one failed write makes it
            // false but the later writes are still sent. When brkInfo is null, nothing is written
            // and true is returned.
            bool result = true;
            if (brkInfo != null)
            {
                List<ushort> writeParamList = new List<ushort>();
                // A value that fails to parse becomes 0 and is still written to its address.
                ushort.TryParse(brkInfo.NCV, out ushort valNCV);
                ushort.TryParse(brkInfo.VCAL, out ushort valVCAL);
                ushort.TryParse(brkInfo.WCAL, out ushort valWCAL);
                writeParamList.Add(valNCV);
                writeParamList.Add(valVCAL);
                writeParamList.Add(valWCAL);

                //// TP=0x5450 - In writeParams
                this.writeParams.Add(ModeParmAdd, new WriteParamArgs()
                {
                    type = eType.PN1,
                    value = TpValue
                });

                // The first write sets the mode parameter to TpValue before any calibration values
                // are sent. The pauses between writes give the unit time to act on each command.
                result &= this.WriteDiagnosticCommand(this.writeParams);

                Thread.Sleep(1000);

                // Adds three entries to one dictionary, so NCV, VCAL and WCAL are sent in a single
                // write. This loop relies on identMbaddressList having at least as many items as
                // writeParamList.
                for (int cnt = 0; cnt < writeParamList.Count; cnt++)
                {
                    this.writeParams.Add(this.identMbaddressList[cnt], new WriteParamArgs() {
                        type = eType.PN0,
                        value = writeParamList[cnt]
                    });
                }

                ////To write NCV, VCAL and WCAL 
                result &= this.WriteDiagnosticCommand(this.writeParams);

                // From here each write carries a single PN1 entry. The pauses are 1, 2, 1 and 3
                // seconds, so the whole sequence blocks the calling thread for about eight
                // seconds.
                Thread.Sleep(1000);

                // Writes 256 to address 1505 before the ADCO value is sent.
                this.writeParams.Add(1505, new WriteParamArgs() {
                    type = eType.PN1,
                    value = 256 });

                result &= this.WriteDiagnosticCommand(this.writeParams);

                Thread.Sleep(2000);

                //// Write the ADCO value in 6051
                this.writeParams.Add(6051, new WriteParamArgs() {
                    type = eType.PN1,
                    value = valueAdco });

                //// write the ADCO value
                result &= this.WriteDiagnosticCommand(this.writeParams);
                // The save command to 8504 follows, so the values written above are stored before
                // the mode is switched to RpValue.
                Thread.Sleep(1000);

                 //// write save eeproom Command
                this.writeParams.Add(8504, new WriteParamArgs() {
                    type = eType.PN1,
                    value = 2 });

                //// write to 8504 (Eeprom ID)
                result &= this.WriteDiagnosticCommand(this.writeParams);
                // The longest pause follows the save command, before the mode write that ends the
                // sequence.
                Thread.Sleep(3000);

                //// We write the RP
                this.writeParams.Add(ModeParmAdd, new WriteParamArgs() {
                    type = eType.PN1,
                    value = RpValue
                });

                // we jump Mode at Reset Parameter
                result &= this.WriteDiagnosticCommand(this.writeParams);
             }

            // The same RpValue mode write is sent again by RestartAfe once the session has closed.
            return result;
        }

        /// <summary>
        /// Restart AFE
        /// </summary>
        /// <returns>The <see cref="bool"/>.</returns>
        private bool RestartAfe()
        {
            //// We write the RP
            this.writeParams.Add(ModeParmAdd, new WriteParamArgs()
            {
                type = eType.PN1,
                value = RpValue
            });

            // we jump Mode at Reset Parameter
            var result = this.WriteDiagnosticCommand(this.writeParams);
            // DoExecute ignores this result.
            return result;
        }

        /// <summary>
        /// Defines the <see cref="WriteDiagnosticCommand" />
        /// </summary>
        /// <param name="writeParam">The writeParam<see cref="Dictionary{ushort, WriteParamArgs}"/></param>
        /// <returns>The <see cref="bool"/></returns>
        private bool WriteDiagnosticCommand(Dictionary<ushort, WriteParamArgs> writeParam)
        {
            // False is returned when the device brick is missing, the protocol is in timeout, the
            // reply has an unexpected shape, or the call throws.
            bool returnValue = false;
            try
            {
                // While in timeout the write is skipped, but the dictionary is still cleared by
                // the finally block.
                if (this.deviceBrick != null && !this.deviceBrick.ProtocolsManager.IsInTimeout())
                {
                    object[] result = this.deviceBrick.ProtocolsManager.ExecuteCommunicationService("WriteParamsNonCons", writeParam);
                    // The reply must have exactly two elements, a bool and an eReadWriteParam
                    // array. Only the bool is used.
                    if (result != null && result.Length == 2 && result[0] is bool && result[1] is eReadWriteParam[])
                    {
                        returnValue = (bool)result[0];
                    }
                }
            }
            catch (Exception)
            {
                /* to avoid the crash */
            }
            finally
            {
                // Clearing here on every path keeps the shared dictionary empty for the next
                // caller's Add calls, even after an exception or a skipped write.
                writeParam.Clear();
            }

            return returnValue;
        }

        /// <summary>
        /// Defines the <see cref="ShowInfirmationDialog" />
        /// </summary>
        /// <param name="panelId">The panelId<see cref="object"/></param>
        /// <param name="userData">The userData<see cref="params object[]"/></param>
        /// <returns>The <see cref="object"/></returns>
        protected virtual object ShowInfirmationDialog(object panelId, params object[] userData)
        {
            // Any panel id that is not a string gives null without showing anything.
            var panelIdString = panelId as string;
            if (panelIdString == null)
            {
                return null;
            }

            // Callers pass header, message and severity resources as userData. Without a function
            // manager the result is null and no dialog appears.
            return (object[])this.functionManager?.DisplayComplexDialogBoxNoBorder(panelIdString, userData);
        }

        /// <summary>
        /// Defines the <see cref="GetCtrlCardSerialNo" />
        /// </summary>
        /// <returns>The <see cref="string"/></returns>
        protected string GetCtrlCardSerialNo()
        {
            // Builds the serial from ten register reads. If the read fails, the method returns an
            // empty string, and ValidateAfeDevice treats that as an invalid serial.
            StringBuilder buffer = new StringBuilder();
            // The address list is turned into an object array because the communication service
            // takes its arguments as objects.
            object[] result = this.deviceBrick.ProtocolsManager.ExecuteCommunicationService("ReadParamsNonCons", this.c1pxMbaddressList.ConvertAll(item => (object)item).ToArray());

            if (result != null && result.Length == 2 && result[0] is bool && (bool)result[0])
            {
                ReadParamResult[] read = (ReadParamResult[])result[1];
                if (read != null)
                {
                    // Indexes read by the address count, so the reply must hold one entry per
                    // address, in the same order.
                    for (int cnt = 0; cnt < this.c1pxMbaddressList.Count; cnt++)
                    {
                        // For a 32-bit value, reversing puts the most significant byte first on a
                        // little-endian machine. For example, 0x00004142 becomes 00 00 41 42.
                        var bitVal = BitConverter.GetBytes(read[cnt].value);
                        Array.Reverse(bitVal, 0, bitVal.Length);

                        switch (read[cnt].type)
                        {
                            case eType.PN1:
                                // PN1 entries contribute only bytes 2 and 3, the low 16 bits, as
                                // two characters. In the example above that is "AB".
                                buffer.Append(Encoding.ASCII.GetString(bitVal, 2, 2));
                                break;
                            case eType.TR:
                                // TR entries contribute every byte. Entries of any other type add
                                // nothing.
                                buffer.Append(Encoding.ASCII.GetString(bitVal));
                                break;
                        }
                    }
                }
            }

            // Zero bytes at the end, such as padding from unused registers, are removed. A serial
            // made only of zeros therefore comes back empty.
            return buffer.ToString().TrimEnd('\0');
        }

        /// <summary>
        /// Defines the <see cref="ValidateAfeDevice" />.
        /// </summary>
        /// <param name="lstAfeSlNo">The lstAfeSlNo<see cref="Dictionary{string, int}"/>. Dictionary which holds the information of used AFE serial numbers.</param>
        /// <param name="brkInfo">The brkInfo<see cref="CommonDtmShared.PanelBuilder.BrickReferenceInfo"/>. brkInfo holds the information about VCAL.</param>
        /// <returns>The <see cref="bool"/>.</returns>
        private bool ValidateAfeDevice(Dictionary<string, int> lstAfeSlNo, CommonDtmShared.PanelBuilder.BrickReferenceInfo brkInfo)
        {
            // Returns true only when the read succeeds, the identity words match, VCAL matches and
            // the serial is non-empty and not yet listed.
            bool result = false;
            string messageToDisplay = string.Empty;
            // With no protocols manager or while in timeout, false is returned and no dialog is
            // shown.
            if (this.protocolsManager != null && !this.protocolsManager.IsInTimeout())
            {
                // Reads the three identity words, NCV and VCAL in one call. The indexes 0 to 4
                // below depend on this argument order.
                object[] isValid = this.deviceBrick.ProtocolsManager.ExecuteCommunicationService("ReadParamsNonCons", PN0ParmAdd, PN1ParmAdd, PN2ParmAdd, NcvAddress, VcalAddress);
                if (isValid != null && isValid.Length == 2 && isValid[0] is bool && (bool)isValid[0])
                {
                    ReadParamResult[] pDsn;
                    // A reply with other than five entries also gives false without a dialog.
                    if ((pDsn = isValid[1] as ReadParamResult[]) != null && pDsn.Length == 5)
                    {
                        //// mo dAfe
                        result = pDsn[0].value == MoValue && pDsn[1].value == dAValue && pDsn[2].value == feValue;
                        if (result)
                        {
                            ReadParamResult presentNCV = pDsn[3];
                            uint presentVCAL = pDsn[4].value;
                            // VCAL is compared as decimal text. A value of 12 read from the device
                            // matches only the string "12", not "012".
                            if (presentVCAL.ToString() != brkInfo.VCAL)
                            {
                                // Converts both the read and the expected VCAL to codes and then
                                // to displayed values, so the message shows their display forms
                                // rather than the raw numbers.
                                var presentVCALCode = this.vcalValAttrib?.GetCodeFromValue(presentVCAL.ToString());
                                var expectedVCALVal = this.vcalValAttrib?.GetCodeFromValue(brkInfo.VCAL);
                                messageToDisplay = string.Format(Resource.AfeVcalMismatchMessage, this.vcalValAttrib?.GetDisplayedValueFromCode(expectedVCALVal), this.vcalValAttrib?.GetDisplayedValueFromCode(presentVCALCode));
                                result = false;
                            }

                            if (result)
                            {
                                // Also stores the serial in the field that DoExecute returns.
                                this.afeCtrlCardSL = this.GetCtrlCardSerialNo();
                                if (string.IsNullOrEmpty(this.afeCtrlCardSL))
                                {
                                    messageToDisplay = Resource.InValidAfeSlNo;
                                    result = false;
                                }

                                // Checks whether the serial is already a key in the dictionary. If
                                // it is, the dictionary's number for that serial goes into the
                                // rerating message.
                                if (lstAfeSlNo != null && !string.IsNullOrEmpty(this.afeCtrlCardSL) && lstAfeSlNo.Keys.Contains(this.afeCtrlCardSL))
                                {
                                    messageToDisplay = string.Format(Resource.AfeReratingErrorMessage, lstAfeSlNo[this.afeCtrlCardSL]);
                                    result = false;
                                }
                            }
                        }
                        else
                        {
                            // Identity mismatch: none of the later checks run, and this message is
                            // shown.
                            messageToDisplay = Resource.InvalidAfeConnected;
                        }

                        // One dialog per failed validation, showing the last message set. Because
                        // the duplicate check only runs for a non-empty serial, it cannot replace
                        // the invalid-serial message.
                        if (!result)
                        {
                            this.ShowInfirmationDialog("InformationDialog", Resource.AfeRatingFailedHeader, messageToDisplay, Resource.Critical_info);
                        }
                    }
                }
            }

            return result;
        }
    }
}
