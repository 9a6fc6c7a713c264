namespace CalneTec.Commands
{
    using System.Collections;
    using System.Globalization;
    using ArchitectureLayer.Architecture;
    using DD.ProtMgr.Architecture;
    using DriveTransportTypes = DriveTransportServices.DriveTransportTypes;
    using ParametersManager.Architecture;
    using ParametersManager.Valorizations.Attributes;
    using ParametersManager.Valorizations.Model;

    /// <summary>
    /// This services process the background update of the command values for NERA devices.
    /// </summary>
    public class LanratraCommandBackGroundService : LanratraCommandBaseService
    {
        /// <summary>
        /// ServiceId.
        /// </summary>
        public const string ServiceId = "CommandBackgroundService";

        /// <summary>
        /// Speed reference edited locally; it is parsed and sent to the drive on every background
        /// cycle.
        /// </summary>
        private IAttribute commandValue;

        // ////////////////////////////////////////////////
        // constants
        // ////////////////////////////////////////////////
        // <summary>
        // Update Status & Velocity index.
        // </summary>
        private const ushort UpdateStatusAndVelocity = 257;
        /// <summary>
        /// Position of the success flag in the array returned by the communication service.
        /// </summary>
        private const ushort StatusIndex = 0;
        /// <summary>
        /// Position of the ReadObjectResult array in the same returned array.
        /// </summary>
        private const ushort ResultIndex = 1;
        private const string ReadObjectsActionID = "ReadObjects";
        /// <summary>
        /// result[1] holds the active command channel; the value 2 means forced to local through
        /// Modbus.
        /// </summary>
        private const ushort ActiveCmdChannelBytePosition = 1;

        /// <summary>
        /// Update Status & Velocity response length expected.
        /// </summary>
        private const ushort UpdateStatusAndVelocityResLength = 2;

        /// <summary>
        /// Update Status & Velocity read object response length expected.
        /// </summary>
        private const ushort UpdateStatusAndVelocityReadObjectResLength = 1;

        /// <summary>
        /// These bit indexes refer to the BitArray built from bytes 3,2,1,0 of the result, not to
        /// the raw byte order.
        /// </summary>
        private const byte ControlledByACommToolBitPosition = 7;
        private const byte ControlledByMyCommToolBitPosition = 8;
        private const byte ForcedLocalBitPosition = 9;
        
        /// <summary>
        /// Environment attribute shown to the user; written on every cycle the status read
        /// succeeds.
        /// </summary>
        private IAttribute forcedLocalAttrib;


        /// <summary>
        /// Initializes a new instance of the <see cref="LanratraCommandBackGroundService"/> class.
        /// </summary>
        /// <param name="serviceOwner">
        /// serviceOwner
        /// </param>
        public LanratraCommandBackGroundService(IArchitectureElement serviceOwner) :
            base(ServiceId, serviceOwner)
        {
            // Both attributes stay null when the extra-data manager is missing, and DoExecute then
            // sends a speed of 0 and skips the forced-local indication.
            IParametersManagerPort epm = this.DeviceBrick.ParentDevice.ExtraDataParametersManager as IParametersManagerPort;
            if (epm != null)
            {
                IModel model = epm.GetModel("Environment");
                this.commandValue = model.GetConfiguration("ATVCommandState").GetParameter("Command_Value").GetAttribute("command.value");
                this.forcedLocalAttrib = model.GetConfiguration("ATVCommandState").GetParameter("State_LocalForcingActive").GetAttribute("command.state");
            }
        }

        /// <summary>
        /// Executes the specified arguments.
        /// </summary>
        /// <param name="arguments">The arguments.</param>
        /// <returns>
        /// boooean result
        /// </returns>
        protected override object[] DoExecute(params object[] arguments)
        {
            // False only when no protocol manager is found; failed reads or writes still report
            // success.
            bool success = true;

            // Orders are copied first so that ResetOrder is cleared only if the value just written
            // was true.
            bool bRunOrder = this.ServiceTool.RunOrder;
            bool bResetOrder = this.ServiceTool.ResetOrder;
            bool bReverseOrder = this.ServiceTool.ReverseOrder;
            short shValue = 0;
            // A speed value that does not parse as a 16-bit integer is sent as 0, for example
            // "40000" or "12.5".
            short.TryParse(this.commandValue != null ? this.commandValue.AsDisplayedValue() : null, out shValue);

            IProtocolsManagerPort protManager = this.ServiceTool.GetProtocolsManager(this.kernel);
            if (protManager != null)
            {
                // Nothing is read or written while the link is in timeout, but the call still
                // returns success.
                if (!protManager.IsInTimeout())
                {
                    // Update Active Channel and Forced Local  if needed
                    object[] parameters = new object[] { UpdateStatusAndVelocity };
                    // The status is read before the orders are written, so the forced-local
                    // indication reflects the state just before this write.
                    object[] returnParameters = protManager.ExecuteCommunicationService(ReadObjectsActionID, parameters);
                    if (returnParameters != null && returnParameters.Length == UpdateStatusAndVelocityResLength)
                    {
                        if ((bool)returnParameters[StatusIndex])
                        {
                            // The communication service exists with 'Width Optimization scope'
                            DriveTransportTypes.ReadObjectResult[] myReadObjectResult = (DriveTransportTypes.ReadObjectResult[])returnParameters[ResultIndex];
                            // The result must hold at least 4 bytes; a shorter value throws on the
                            // indexing below.
                            if (myReadObjectResult != null && myReadObjectResult.Length == UpdateStatusAndVelocityReadObjectResLength && this.forcedLocalAttrib != null)
                            {
                                // pass the byte array result returned by CS69
                                byte[] result = myReadObjectResult[0].value;
                                // The object controlled by "DRIVECOM profile" which is byte[1] in result
                                byte ActiveCommunicationChannel = result[ActiveCmdChannelBytePosition];
                                // The forced local is encoded on 2 bits. Check if it is set only for modbus forced to local (0b10)
                                bool forcedLocalModbus = (ActiveCommunicationChannel.ToString(CultureInfo.InvariantCulture) == "2");

                                // The 0th byte (bit7, bit8 and bit9) and 1st byte are controlled by the DRIVECOM profile. The bytes are treated as a single bit field. 
                                System.Collections.BitArray ControlWord = new System.Collections.BitArray(new byte[] { result[3], result[2], result[1], result[0] });

                                // BitArray index 0 is the lowest bit of its first byte
                                // (result[3]). So bit 7 is the top bit of result[3], and bits 8
                                // and 9 are the two lowest bits of result[2]. For example,
                                // result[2] = 0x02 sets bit 9 only.
                                bool CommandFromTheDriveController = (!ControlWord[ControlledByACommToolBitPosition]); //bit 7
                                CommandFromTheDriveController = (CommandFromTheDriveController && (!ControlWord[ControlledByMyCommToolBitPosition])); //bit 8
                               
                                // Forced local is reported only when neither communication tool
                                // owns the command (bits 7 and 8 clear).
                                bool forcedLocalInACommTool = (((ControlWord[ForcedLocalBitPosition]) || (forcedLocalModbus))
                                    && CommandFromTheDriveController);  //bit 9
                                
                                // While the command is not active the indication is forced to
                                // false, so a stale forced-local state is not shown after
                                // disconnect.
                                if (this.ServiceTool.IsCommandActive)
                                {
                                    this.forcedLocalAttrib.ChangeFrom(this, forcedLocalInACommTool, true);
                                }
                                else
                                {
                                    this.forcedLocalAttrib.ChangeFrom(this, false, true);
                                }
                            }
                        }
                    }
                   
                    // Orders and speed are written even when the status read above failed or
                    // returned an unexpected shape.
                    object[] writeParameters = new object[] { bRunOrder, bResetOrder, bReverseOrder, shValue };
                    protManager.ExecuteCommunicationService("WriteCmdAndTarget", writeParameters);
                    // reinit Reset when reset is passed to false
                    if (this.ServiceTool.ResetOrder == true && bResetOrder == true)
                    {
                        // The reset is sent as a single pulse: after one successful write cycle it
                        // goes back to false.
                        this.ServiceTool.ResetOrder = false;
                    }
                }
            }
            else
            {
                success = false;
                string.Format(CultureInfo.InvariantCulture, LanratraCommandServiceTool._ErrorMsgCanNotGetProtocolManager, this.GetType().FullName, _FunctionNameDoExecute);
            }

            // Service execution result
            return new object[] { success };
        }
    }
}
