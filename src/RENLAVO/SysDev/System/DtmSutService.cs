/*
 * Turns usage events into product statistics, keyed by a product identity that each subclass
 * supplies through DtmDetails. The base service lifecycle calls BeforeRun, OnRun and AfterRun in
 * turn. BeforeRun subscribes to the upload-permission event and records whether upload is allowed.
 * OnRun reads a key string and an optional value from the arguments and maps them onto SutConnect
 * calls: a plain counter increment, a min/max/avg update, a four-entry parameter-count list, a
 * five-flag launch list, or a list of option-card names. Input that does not match an expected
 * shape is ignored without raising an error.
 */
namespace RENLAVO.SysDev.System
{
    using ArchitectureLayer.Architecture;
    using ArchitectureLayer.Services;
    using RENLAVO.SysDev.Architecture;
    using JaldeMex.SutBrick;
    using JaldeMex.SutContracts;
    using global::System;
    using global::System.Collections.Generic;

    /// <summary>
    /// Abstract because only a subclass knows which product is being reported. DtmDetails must
    /// return a Guid and two non-empty strings in that order, or OnRun sends nothing at all.
    /// </summary>
    public abstract class DtmSutService : AsynchronousService
    {
        private const string _ServiceID = "DtmSutService";
        /// <summary>
        /// Every statistic is sent through this one instance. It is public, so code outside the
        /// class can reach the same connection.
        /// </summary>
        public readonly SutConnect SutConnect = new SutConnect();
        private readonly SystemDeviceBrick systemDevice;
        /// <summary>
        /// Set in BeforeRun and kept current afterwards by HandlerSutUploadAllowedChanged.
        /// </summary>
        private bool _isUploadAllowed;

        //counters
        private const string Dtm_Launch_Couter = "DtmLaunchCounter";
        /// <summary>
        /// Called once at the start of every OnRun. It is expected to return exactly three items: a
        /// Guid, then two strings. Those items become the GroupSelector for every call made in that
        /// run.
        /// </summary>
        protected abstract object[] DtmDetails();
        private const string Diagnostics_Counter = "DiagnosticsCounter";
        private const string MyDashboard_Counter = "MyDashboardCounter";
        private const string Display_Counter = "DisplayCounter";
        private const string Scope_Tab_Counter = "ScopeTabCounter";
        private const string Launch_In_SoMove_Counter = "LaunchInSoMoveCounter";
        private const string Launch_In_Unity_Counter = "LaunchInUnityCounter";
        private const string Launch_In_SoMachine_Counter = "LaunchInSoMachineCounter";
        private const string Launch_In_3rdParty_Counter = "LaunchIn3rdPartyCounter";
        private const string Control_Panel_Counter = "ControlPanelCounter";
        private const string Modbus_TCP_Counter = "ModbusTCPCounter";
        private const string Ethernet_IP_Counter = "EthernetIPCounter";
        private const string Modbus_SL_Counter = "ModbusSLCounter";
        private const string CANOpen_Counter = "CANOpenCounter";
        private const string Create_Protection_Counter = "CreateProtectionCounter";
        private const string Remove_Protection_Counter = "RemoveProtectionCounter";
        private const string Autotune_Counter= "AutotuneCounter";
        private const string Reset_Counter = "ResetCounter";
        /// <summary>
        /// The slash in this value is part of the key. OnRun compares it with option-card list
        /// entries, so an entry must contain the slash to be counted.
        /// </summary>
        private const string IO_Card_Counter = "I/OCardCounter";
        private const string Communication_Card_Counter = "CommunicationCardCounter";
        private const string Safety_Card_Counter = "SafetyCardCounter";
        private const string Other_Option_Card_Counter = "OtherOptionCardCounter";

       
        //min max avg
        private const string Upload_Time = "UploadTime";
        /// <summary>
        /// These keys take a numeric second argument. SutConnect folds each value into a running
        /// minimum, maximum and average instead of adding to a count.
        /// </summary>
        private const string Download_Time = "DownloadTime";
        private const string Disconnect_Time = "DisconnectTime";
        private const string Connect_Time = "ConnectTime";
        private const string Refresh_Time = "RefreshTime";
        /// <summary>
        /// This key is declared with the min/max/avg keys, but OnRun handles it in the
        /// increment-by-one switch. A numeric second argument sent with it is therefore ignored.
        /// </summary>
        private const string Slow_Scope_Counter = "SlowScopeCounter";
        private const string Fast_Scope_Counter = "FastScopeCounter";
        private const string Pump_Curve_Counter = "PumpCurveCounter";
        private const string No_Of_Modified_Parameters = "NoOfModifiedParameters";


        //List
        private const string No_Of_Embeded_Output_Parameters = "NoOfEmbededOutputParameters";
        /// <summary>
        /// Not accepted as first-argument keys. They are the four names filled from the
        /// No_Of_IO_Parameters_List entries, in index order 0 to 3.
        /// </summary>
        private const string No_Of_Embeded_Input_Parameters = "NoOfEmbededInputParameters";
        private const string No_Of_Advanced_Output_Parameters = "NoOfAdvancedOutputParameters";
        private const string No_Of_Advanced_Input_Parameters = "NoOfAdvancedInputParameters";
        private const string No_Of_IO_Parameters_List = "NoOfIOParametersList";
        /// <summary>
        /// Its five-entry list of 0/1 flags drives the DTM launch counter and the four
        /// launch-container counters.
        /// </summary>
        private const string Dtm_Launch_And_Container_Counter_List = "DtmLaunchAndContainerCounterList";
        private const string Option_Card_List = "OptionCardList";
        
        /// <summary>
        /// The owner is stored as a SystemDeviceBrick. It is also passed to the base class as the
        /// service owner.
        /// </summary>
        public DtmSutService(SystemDeviceBrick serviceOwner) : base(_ServiceID, serviceOwner)
        {
            this.systemDevice = serviceOwner;
        }

        /// <summary>
        /// Each call adds the handler to the static ImprovementProgramWatcher event with +=, which
        /// adds it again even if it is already subscribed. The call then takes the current
        /// permission as a snapshot and returns it as this method's result.
        /// </summary>
        public override bool BeforeRun(params object[] arguments)
        {
            ImprovementProgramWatcher.SutUploadAllowedChanged += HandlerSutUploadAllowedChanged;
            _isUploadAllowed = ImprovementProgramWatcher.IsSutUploadAllowed;
            return _isUploadAllowed;
        }

        /// <summary>
        /// Returns an empty array whether or not the run was interrupted and whatever the arguments
        /// are. No result data is handed back.
        /// </summary>
        public override object[] AfterRun(bool interupted, params object[] arguments)
        {
            return new object[0];
        }


        /// <summary>
        /// Expects arguments[0] to be a key string and arguments[1] to be an optional value. For
        /// example, {"DiagnosticsCounter"} adds 1 to that counter. {"UploadTime", 4.2} records 4.2
        /// as a min/max/avg sample. {"OptionCardList", list of names} counts each card name. A
        /// missing or non-string key, or bad DtmDetails, ends the run with no call.
        /// </summary>
        protected override void OnRun(params object[] arguments)
        {      
            var dtmDetails = DtmDetails();

            if (arguments != null && arguments.Length >0)
            {
                if (arguments[0] is string)
                {
                    // The key is already known to be a string at this point, so this check mainly
                    // makes sure DtmDetails returned exactly three items. With two or four items,
                    // nothing is sent.
                    if ((string)arguments[0] != null && dtmDetails != null && dtmDetails.Length == 3)
                    {
                        if (dtmDetails[0] is Guid)
                        {
                            var guid = (Guid)dtmDetails[0];
                            // The as-casts guard against non-string items: a number in slot 1 or 2
                            // yields null here, so the run stops instead of throwing on the casts
                            // below.
                            if (dtmDetails[1] as string != null && !string.IsNullOrEmpty((string)dtmDetails[1]))
                            {
                                if (dtmDetails[2] as string != null && !string.IsNullOrEmpty((string)dtmDetails[2]))
                                {
                                    //product group selector
                                    var productGroupSelector = new GroupSelector(guid, (string)dtmDetails[1], (string)dtmDetails[2]);

                                    //Counters to be increased by 1
                                    switch ((string)arguments[0])
                                    {
                                        // Each case forwards its own key with an increment of 1.
                                        // Any other key matches no case here and falls through
                                        // without a call. That includes the min/max/avg keys and
                                        // the list keys, which are handled below for the same
                                        // arguments.
                                        case Diagnostics_Counter:
                                            //call to send data by increasing 1
                                            SutConnect.IncreaseProductCounter(productGroupSelector, Diagnostics_Counter, 1);
                                            break;
                                        case MyDashboard_Counter:
                                            //call to send data by increasing 1
                                            SutConnect.IncreaseProductCounter(productGroupSelector, MyDashboard_Counter, 1);
                                            break;
                                        case Display_Counter:
                                            //call to send data by increasing 1
                                            SutConnect.IncreaseProductCounter(productGroupSelector, Display_Counter, 1);
                                            break;
                                        case Control_Panel_Counter:
                                            //call to send data by increasing 1
                                            SutConnect.IncreaseProductCounter(productGroupSelector, Control_Panel_Counter, 1);
                                            break;
                                        case Modbus_TCP_Counter:
                                            //call to send data by increasing 1
                                            SutConnect.IncreaseProductCounter(productGroupSelector, Modbus_TCP_Counter, 1);
                                            break;
                                        case Ethernet_IP_Counter:
                                            //call to send data by increasing 1
                                            SutConnect.IncreaseProductCounter(productGroupSelector, Ethernet_IP_Counter, 1);
                                            break;
                                        case Modbus_SL_Counter:
                                            //call to send data by increasing 1
                                            SutConnect.IncreaseProductCounter(productGroupSelector, Modbus_SL_Counter, 1);
                                            break;
                                        case CANOpen_Counter:
                                            //call to send data by increasing 1
                                            SutConnect.IncreaseProductCounter(productGroupSelector, CANOpen_Counter, 1);
                                            break;
                                        case Create_Protection_Counter:
                                            //call to send data by increasing 1
                                            SutConnect.IncreaseProductCounter(productGroupSelector, Create_Protection_Counter, 1);
                                            break;
                                        case Remove_Protection_Counter:
                                            //call to send data by increasing 1
                                            SutConnect.IncreaseProductCounter(productGroupSelector, Remove_Protection_Counter, 1);
                                            break;
                                        case Autotune_Counter:
                                            //call to send data by increasing 1
                                            SutConnect.IncreaseProductCounter(productGroupSelector, Autotune_Counter, 1);
                                            break;
                                        case Reset_Counter:
                                            //call to send data by increasing 1
                                            SutConnect.IncreaseProductCounter(productGroupSelector, Reset_Counter, 1);
                                            break;
                                        // Counted by one here even though it is declared among the
                                        // min/max/avg names.
                                        case Slow_Scope_Counter:
                                            //call to send data by increasing 1
                                            SutConnect.IncreaseProductCounter(productGroupSelector, Slow_Scope_Counter, 1);
                                            break;
                                        case Fast_Scope_Counter:
                                            //call to send data by increasing 1
                                            SutConnect.IncreaseProductCounter(productGroupSelector, Fast_Scope_Counter, 1);
                                            break;
                                        case Pump_Curve_Counter:
                                            //call to send data by increasing 1
                                            SutConnect.IncreaseProductCounter(productGroupSelector, Pump_Curve_Counter, 1);
                                            break;
                                        case Scope_Tab_Counter:
                                            //call to send data by increasing 1
                                            SutConnect.IncreaseProductCounter(productGroupSelector, Scope_Tab_Counter, 1);
                                            break;
                                    }


                                    //Counters to be increased by min max avg
                                    if (arguments.Length > 1 && arguments[1] != null)
                                    {
                                        // Numbers and strings pass this check. A List<int> or
                                        // List<string> does not, because neither implements
                                        // IConvertible, so list arguments skip the numeric switch.
                                        if (arguments[1] as IConvertible != null)
                                        {
                                            // Passing a null provider makes the current culture
                                            // govern how strings are parsed. An int 3 becomes 3.0.
                                            // A non-numeric string such as "abc" throws
                                            // FormatException, and OnRun does not catch it.
                                            var value = ((IConvertible)arguments[1]).ToDouble(null);
                                            switch ((string)arguments[0])
                                            {
                                                // Only these six keys use the converted value. For
                                                // any other key the conversion still runs, but its
                                                // result is discarded.
                                                case Upload_Time:
                                                    //call to send data by min max avg
                                                    SutConnect.UpdateProductMinMaxAvgValue(productGroupSelector, Upload_Time, value);
                                                    break;
                                                case Disconnect_Time:
                                                    //call to send data by min max avg
                                                    SutConnect.UpdateProductMinMaxAvgValue(productGroupSelector, Disconnect_Time, value);
                                                    break;
                                                case Download_Time:
                                                    //call to send data by min max avg
                                                    SutConnect.UpdateProductMinMaxAvgValue(productGroupSelector, Download_Time, value);
                                                    break;
                                                case Connect_Time:
                                                    //call to send data by min max avg
                                                    SutConnect.UpdateProductMinMaxAvgValue(productGroupSelector, Connect_Time, value);
                                                    break;
                                                case Refresh_Time:
                                                    //call to send data by min max avg
                                                    SutConnect.UpdateProductMinMaxAvgValue(productGroupSelector, Refresh_Time, value);
                                                    break;
                                                case No_Of_Modified_Parameters:
                                                    //call to send data by min max avg
                                                    SutConnect.UpdateProductMinMaxAvgValue(productGroupSelector, No_Of_Modified_Parameters, value);
                                                    break;
                                            }
                                        }

                                        //For Counters List. The index sequence ("Output", "Input", "Output", "Input") always remain same throughout the program
                                        if (arguments.Length > 1 && arguments[1] != null)
                                        {
                                            // A list of any other element type, such as
                                            // List<long>, fails this cast and is ignored.
                                            if (arguments[1] as List<int> != null)
                                            {
                                                switch ((string)arguments[0])
                                                {
                                                    // Needs exactly four entries, or nothing is sent.
                                                    // The order is embedded output, embedded input,
                                                    // advanced output, advanced input. For example, {10,
                                                    // 8, 2, 1} sends 10, 8, 2 and 1 to those four names
                                                    // in that order.
                                                    case No_Of_IO_Parameters_List:
                                                        //call to send data by min max avg
                                                        if (arguments[1] != null && ((List<int>)arguments[1]).Count == 4)
                                                        {
                                                            SutConnect.UpdateProductMinMaxAvgValue(productGroupSelector, No_Of_Embeded_Output_Parameters, ((List<int>)arguments[1])[0]);
                                                            SutConnect.UpdateProductMinMaxAvgValue(productGroupSelector, No_Of_Embeded_Input_Parameters, ((List<int>)arguments[1])[1]);
                                                            SutConnect.UpdateProductMinMaxAvgValue(productGroupSelector, No_Of_Advanced_Output_Parameters, ((List<int>)arguments[1])[2]);
                                                            SutConnect.UpdateProductMinMaxAvgValue(productGroupSelector, No_Of_Advanced_Input_Parameters, ((List<int>)arguments[1])[3]);
                                                        }
                                                        break;
                                                    // Needs exactly five entries, or nothing is sent.
                                                    // Index 0 counts a DTM launch on its own. Indices 1
                                                    // to 4 form an else-if chain, so only the first one
                                                    // equal to 1 is counted. For example, {1, 0, 1, 1,
                                                    // 0} counts the DTM launch and Unity but not
                                                    // SoMachine. Values other than 1 count as not set.
                                                    case Dtm_Launch_And_Container_Counter_List:
                                                        //call to send data
                                                        if (arguments[1] != null && ((List<int>)arguments[1]).Count == 5)
                                                        {
                                                            //DTM Launch Counter
                                                            if (((List<int>)arguments[1])[0] == 1)
                                                            {
                                                                // The constant is Dtm_Launch_Couter, and its value
                                                                // is the key "DtmLaunchCounter".
                                                                SutConnect.IncreaseProductCounter(productGroupSelector, Dtm_Launch_Couter, 1);
                                                            }
                                                            //Launch From Container SoMove Counter
                                                            if (((List<int>)arguments[1])[1] == 1)
                                                            {
                                                                SutConnect.IncreaseProductCounter(productGroupSelector, Launch_In_SoMove_Counter, 1);
                                                            }

                                                            //Launch From Container Unity Counter
                                                            else if (((List<int>)arguments[1])[2] == 1)
                                                            {
                                                                SutConnect.IncreaseProductCounter(productGroupSelector, Launch_In_Unity_Counter, 1);

                                                            }

                                                            //Launch From Container SoMachine Counter
                                                            else if (((List<int>)arguments[1])[3] == 1)
                                                            {
                                                                SutConnect.IncreaseProductCounter(productGroupSelector, Launch_In_SoMachine_Counter, 1);

                                                            }

                                                            //Launch From Container 3rdParty Counter
                                                            else if (((List<int>)arguments[1])[4] == 1)
                                                            {
                                                                SutConnect.IncreaseProductCounter(productGroupSelector, Launch_In_3rdParty_Counter, 1);

                                                            }
                                                        }
                                                        break;
                                                }
                                            }
                                        }

                                        if (arguments.Length > 1 && arguments[1] != null)
                                        {
                                            // Only reached when the second argument is a
                                            // List<string>. That is how option-card names arrive.
                                            if (arguments[1] as List<string> != null)
                                            {
                                                switch ((string)arguments[0])
                                                {
                                                    case Option_Card_List:
                                                        //call to send data
                                                        if ((List<string>)arguments[1] != null)
                                                        {
                                                            // Every entry is tested on its own. A name that
                                                            // appears twice adds 2 to its counter, and an
                                                            // unknown name is skipped. For example,
                                                            // {"SafetyCardCounter", "SafetyCardCounter",
                                                            // "Other"} increases the safety card counter by 2
                                                            // and sends nothing for "Other".
                                                            foreach (var item in ((List<string>)arguments[1]))
                                                            {
                                                                switch (item)
                                                                {
                                                                    case IO_Card_Counter:
                                                                        SutConnect.IncreaseProductCounter(productGroupSelector, IO_Card_Counter, 1);
                                                                        break;
                                                                    case Communication_Card_Counter:
                                                                        SutConnect.IncreaseProductCounter(productGroupSelector, Communication_Card_Counter, 1);
                                                                        break;
                                                                    case Safety_Card_Counter:
                                                                        SutConnect.IncreaseProductCounter(productGroupSelector, Safety_Card_Counter, 1);
                                                                        break;
                                                                    case Other_Option_Card_Counter:
                                                                        SutConnect.IncreaseProductCounter(productGroupSelector, Other_Option_Card_Counter, 1);
                                                                        break;
                                                                }
                                                            }
                                                        }
                                                        break;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Runs whenever ImprovementProgramWatcher raises its event. It copies the new permission
        /// into the field so the field does not stay stuck at the snapshot taken in BeforeRun.
        /// </summary>
        private void HandlerSutUploadAllowedChanged(object sender, SutUploadAllowedChangedEventArgs e)
        {
            _isUploadAllowed = e.UploadAllowed;
        }
    }
}
