/*
 * Holds the scope's runtime model. It reads the ScopeDataPM model from the parameters manager into
 * trigger enum lists, scope config values, slow and fast scope information, channel links and a
 * pool of trace slots. It writes edited config values back through their attributes. LoadModel
 * must run first, because most members depend on the attributes and lists it fills; the two
 * ReLoadModel overloads refresh either everything or only the trigger part. Trace slots are shared
 * among live channel traces, keep traces and traces imported from XML, and each slot's TraceType
 * (Inactive, Active or Imported) decides which slot GetFreeTrace and ImportTrace hand out. Events
 * raised by each trace slot are forwarded to this object's own events.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;
using System.Diagnostics;
using System.Globalization;
using System.Text.RegularExpressions;
using ParametersManager.Architecture;
using ParametersManager.Valorizations.Attributes.Enum;
using ScopeGUI.Services;
using ScopeCommon;
using ParametersManager.Valorizations.Parameters;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Model;
using ParametersManager.Valorizations.Groups;
using ArchitectureLayer.Architecture;
using ArchitectureLayer.Services;
using ParametersManager.Valorizations.Configurations;
using ScopeGUI.Properties;

namespace ScopeGUI.Architecture.ScopeModel
{
    /// <summary>
    /// The virtual scope is mainly responsible for packing the active parameter information 
    /// into a class (scopeParameters), to assign the device names to channels and to manage the 
    /// necessary data points for drawing the measurements and markers.
    /// </summary>
    public sealed class ScopeConfiguration : IScopeConfiguration, IDisposable
    {       
        /// <summary>
        /// Relative path under the data folder; because it is not rooted, the constructor's
        /// Path.Combine appends it to dataFolderPath to build scopeConfigurationFileSchemaPath.
        /// </summary>
        private const string _ScopeTraceDataSchemaPath = @".\data\Schemas\DtmFmk\DeviceDomain\ScopeGUI\TraceData.xsd";

        #region Configuration from DclDefinition

        /// <summary>
        /// Parameters manager port; every model, configuration and hierarchical attribute
        /// ("MDL#...|ATB#...") used below is looked up through it.
        /// </summary>
        private readonly IParametersManagerPort scopeParameter;

        private readonly string scopeConfigurationFileSchemaPath;

        private readonly ServiceManager servicesManager;

        /// <summary>
        /// Created only by LoadModel from the ScopeAcquisition configuration; it stays null until
        /// then, and both ReLoadModel overloads leave it unchanged.
        /// </summary>
        private ScopeAcquisition acquisition;

        /// <summary>
        /// Last value set through ActiveDisplayType; setting it also pushes the value into every
        /// trace slot.
        /// </summary>
        private TraceDisplayType activeDisplayType;
        /// <summary>
        /// Chooses which of slowScope and fastScope ActiveScope returns; read from the
        /// SelectedScopeType attribute when loading.
        /// </summary>
        private ScopeType activeScopeType;
        
        /// <summary>
        /// The active dtm identifier.
        /// </summary>
        private string dtmId;
        /// <summary>
        /// Attribute behind dtmId; it is assigned only by LoadModel or ReLoadModel(bool), so the
        /// DtmId setter needs one of them to have run first.
        /// </summary>
        private IAttribute dtmIdAttribute;

        /// <summary>
        /// Scope information loaded from the packed slow scope active scope parameters databases manager
        /// </summary>
        private ScopeInformation fastScope;
 
        /// <summary>
        /// Indicates the FFT settings. The FftSetting contains information on the Fft drawing such as the length and the scaling.
        /// </summary>
        private FftSettings fftSetting;

        /// <summary>
        /// Indicates whether keep traces are enabled
        /// </summary>
        private bool keepTrace;

        /// <summary>
        /// Code value and label pairs for each possible TriggerViews value, built at load; stays
        /// null if the TriggerViews attribute is missing or is not a UInt32EnumAttribute.
        /// </summary>
        private List<EnumDataObject> fmkTriggerViewsList;
        /// <summary>
        /// TriggerViews attribute from the TriggerSpecifications group, or null when the "as" cast
        /// fails.
        /// </summary>
        private UInt32EnumAttribute fmkTriggerViews;

        /// <summary>
        /// Code value and label pairs for TriggerConditionType, rebuilt by LoadModel and by both
        /// ReLoadModel overloads.
        /// </summary>
        private List<EnumDataObject> fmkTriggerConditionTypeList;

        private UInt32EnumAttribute fmkTriggerConditionType;

        /// <summary>
        /// Code value and label pairs for MultiConditionLinks, rebuilt by every load and reload.
        /// </summary>
        private List<EnumDataObject> fmkTriggerMultiConditionLinksList;

        private UInt32EnumAttribute fmkTriggerMultiConditionLinks;

        /// <summary>
        /// Code value and label pairs for TriggerMode, rebuilt by every load and reload.
        /// </summary>
        private List<EnumDataObject> fmkTriggerModeList;

        private UInt32EnumAttribute fmkTriggerMode;
        /// <summary>
        /// The selected scope.
        /// </summary>
        private IAttribute selectedScope;

        /// <summary>
        /// The slow scope.
        /// </summary>
        private ScopeInformation slowScope;

        /// <summary>
        /// The used devices.
        /// </summary>
        private string usedDevices;
        /// <summary>
        /// Attribute behind usedDevices; the UsedDevices setter writes through it, so it must be
        /// loaded before that setter or the used-device methods run.
        /// </summary>
        private IAttribute usedDeviceAttribute;

        /// <summary>
        /// Kernel whose services manager shows the warnings collected while importing traces.
        /// </summary>
        private IKernel kernel;

        #endregion

        #region Information retrieved dynamically

        /// <summary>
        /// Contains all executed traces 
        /// </summary>
        private List<ChannelData> channelLinkList = new List<ChannelData>(40);

        /// <summary>
        /// Contains all traces
        /// </summary>
        private List<TraceData> traceDataList = new List<TraceData>(40);

        #endregion

        #region TraceData

        /// <summary>
        /// Warning text gathered during one LoadTraces call, one line per duplicate import; it is
        /// reset at the start of that call and reported once at its end.
        /// </summary>
        private string traceImportReport = string.Empty;

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="ScopeConfiguration"/> class.
        /// </summary>
        /// <param name="scopeParameter">
        /// The scope parameter.
        /// </param>
        /// <param name="dataFolderPath">
        /// The data Folder Path.
        /// </param>
        /// <param name="servicesManager">
        /// The manager for creating services.
        /// </param>
        public ScopeConfiguration(IParametersManagerPort scopeParameter, string dataFolderPath, ServiceManager servicesManager, IKernel kernel)
        {
            // The constructor only stores its dependencies and builds the schema path; no model
            // data is read here, so LoadModel must be called before the properties and trace
            // methods are used.
            this.servicesManager = servicesManager;

            Stopwatch stopWatch = new Stopwatch();
            stopWatch.Start();
            this.kernel = kernel;
            this.scopeConfigurationFileSchemaPath = Path.Combine(dataFolderPath, _ScopeTraceDataSchemaPath);
            this.scopeParameter = scopeParameter;

        }
        #endregion

        #region Prperties

        /// <summary>
        /// Gets or sets the fast scope. Loaded from the packed slow scope active scope parameters databases manager
        /// </summary>
        public ScopeInformation FastScope
        {
            get
            {
                return this.fastScope;
            }
            set
            {
                this.fastScope = value;
            }
        }

        /// <summary>
        /// Gets or sets the slow scope.
        /// </summary>        
        /// The slow scope.
        public ScopeInformation SlowScope
        {
            get
            {
                return this.slowScope;
            }
            set
            {
                this.slowScope = value;
            }
        }

        /// <summary>
        /// Gets or sets the active dtm identifier.
        /// </summary>        
        /// The active dtm identifier.
        public string DtmId
        {
            get
            {
                return this.dtmId;
            }

            set
            {
                dtmId = value;
                // Writes the new id back to the DtmId attribute of ScopeConfig through ChangeFrom,
                // with this object as the source of the change.
                dtmIdAttribute.ChangeFrom(this, dtmId, true);
            }
        }

        /// <summary>
        /// Gets or sets the used devices.
        /// </summary>        
        /// The used devices.
        public string UsedDevices
        {
            get
            {
                return this.usedDevices;
            }

            set
            {
                usedDevices = value;
                // Writes the whole comma-separated list back to the UsedDevices attribute;
                // AddToUsedDevices and RemovedFromUsedDevices rely on this to persist their edits.
                usedDeviceAttribute.ChangeFrom(this, usedDevices, true);
            }
        }

        /// <summary>
        /// Gets or sets the active scope type.
        /// </summary>
        public ScopeType ActiveScopeType
        {
            get
            {
                return this.activeScopeType;
            }
            set
            {
                // Only a real change is acted on, so setting the current type again keeps the
                // existing links and slot states.
                if (this.activeScopeType != value)
                {
                    activeScopeType = value;
                    // Persists the new type to SelectedScopeType before the reset below.
                    selectedScope.ChangeFrom(this, this.activeScopeType, true);

                    //reset definitions
                    for (int i = 0; i < this.ChannelLinkList.Count; i++)
                    {
                        // The reset unlinks every channel (ActiveTrace 0) and marks every slot
                        // Inactive, imported ones included. Links are not rebuilt here;
                        // RelinkChannels or a reload does that.
                        this.ChannelLinkList[i].ActiveTrace = 0;
                    }

                    foreach (TraceData trace in traceDataList)
                    {
                        if (trace != null)
                        {
                            trace.Type = TraceType.Inactive;
                        }
                    }                    
                }
            }
        }

        /// <summary>
        /// Gets the active slow scope active scope parameters.
        /// </summary>
        public ScopeInformation ActiveScope
        {
            get
            {
                // Any type other than Fast yields the slow scope.
                if (this.activeScopeType == ScopeType.Fast)
                {
                    return this.fastScope;
                }

                return this.slowScope;
            }
        }

        /// <summary>
        /// Gets or sets the data of each trace.
        /// </summary>
        public List<TraceData> TraceDataList
        {
            get
            {
                return this.traceDataList;
            }

            set
            {
                this.traceDataList = value;
            }
        }

        /// <summary>
        /// Gets or sets the channels.
        /// </summary>
        public List<ChannelData> ChannelLinkList
        {
            get
            {
                return this.channelLinkList;
            }

            set
            {
                this.channelLinkList = value;
            }
        }

        #endregion

        /// <summary>
        /// Null until LoadModel has read the ScopeAcquisition configuration.
        /// </summary>
        public ScopeAcquisition Acquisition
        {
            get
            {
                return this.acquisition;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether keep trace.
        /// </summary>        
        /// True if keep trace.
        public bool KeepTrace
        {
            get
            {
                return this.keepTrace;
            }

            set
            {
                //avoid further action if the value has not changed
                if (this.keepTrace == value)
                {
                    return;
                }

                this.keepTrace = value;

                //start new investigation
                if (this.keepTrace)
                {
                    foreach (ChannelData channelData in this.ChannelLinkList)
                    {
                        if (channelData.ChannelParamInfo != null)
                        {
                            channelData.AddTraceData(2, this.GetFreeTrace(), this);
                            channelData.AddTraceData(3, this.GetFreeTrace(), this);
                            channelData.AddTraceData(4, this.GetFreeTrace(), this);

                            // KeepTraceChanged starts with a no-op handler (see the event
                            // declarations), so it is never null and can be raised here without a
                            // check.
                            this.KeepTraceChanged(this, new KeepTraceChangedEventArgs(channelData, this.keepTrace));
                        }
                    }

                }
                else // cleanup every trace data which is not active
                {
                    foreach (ChannelData channelData in this.ChannelLinkList)
                    {
                        if (channelData.ChannelParamInfo != null)
                        {
                            if (this.KeepTraceChanged != null)
                            {
                                this.KeepTraceChanged(this, new KeepTraceChangedEventArgs(channelData, this.keepTrace));
                            }
                            
                            // The event is raised before RemoveKeepTraceData, so handlers still
                            // see the keep traces of the channel they are told about.
                            channelData.RemoveKeepTraceData();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// create/remove keep trace. this function must be called after FMK event final scop
        /// </summary>
        public void ReconfigureKeepTrace()
        {
            // Repeats the enable branch of KeepTrace without its change check. If keep traces are
            // already attached, calling this asks AddTraceData for positions 2 to 4 again, and
            // GetFreeTrace marks three more slots Active per linked channel.
            if (this.keepTrace)
            {
                foreach (ChannelData channelData in this.ChannelLinkList)
                {
                    if (channelData.ChannelParamInfo != null)
                    {
                        channelData.AddTraceData(2, this.GetFreeTrace(),this);
                        channelData.AddTraceData(3, this.GetFreeTrace(),this);
                        channelData.AddTraceData(4, this.GetFreeTrace(),this);

                        this.KeepTraceChanged(this, new KeepTraceChangedEventArgs(channelData, this.keepTrace));
                    }
                }
            }
        }        

        /// <summary>
        /// Gets or sets the type of the active display.
        /// </summary>        
        /// The type of the active display.
        public TraceDisplayType ActiveDisplayType
        {
            get
            {
                return this.activeDisplayType;
            }

            set
            {
                this.activeDisplayType = value;

                // Every slot takes the display type whatever its TraceType, so imported and
                // inactive traces follow it too.
                foreach (TraceData traceData in this.traceDataList)
                {
                    traceData.TraceDisplayType = this.activeDisplayType;
                }
            }
        }

        /// <summary>
        /// Gets or sets the FFT setting.
        /// </summary>        
        /// The FFT setting.
        public FftSettings FftSetting
        {
            get
            {
                // Created lazily with the default start point, point count and segment averaging,
                // so the getter never returns null, even after null has been assigned.
                if (this.fftSetting == null)
                {
                    this.fftSetting = new FftSettings(Constants.FFT_STARTING_POINT, Constants.FFT_NUMBER_POINT, FftDisplayMode.AverageOfSegments);
                }

                return this.fftSetting;
            }

            set
            {
                this.fftSetting = value;
            }
        }

        #region Trigger enum attributes

        public List<EnumDataObject> FmkTriggerViewsList
        {
            get
            {
                return this.fmkTriggerViewsList;
            }
        }

        public UInt32EnumAttribute FmkTriggerConditionType
        {
            get { return fmkTriggerConditionType as UInt32EnumAttribute; }
        }
        public List<EnumDataObject> FmkTriggerConditionTypeList
        {
            get { return fmkTriggerConditionTypeList; }
        }

        public List<EnumDataObject> FmkTriggerMultiConditionLinksList
        {
            get { return fmkTriggerMultiConditionLinksList; }            
        }

        public UInt32EnumAttribute FmkTriggerMultiConditionLinks
        {
            get { return fmkTriggerMultiConditionLinks as UInt32EnumAttribute; }

        }

        public List<EnumDataObject> FmkTriggerModeList
        {
            get { return fmkTriggerModeList; }
        }
        public UInt32EnumAttribute FmkTriggerMode
        {
            get { return fmkTriggerMode as UInt32EnumAttribute; }
        }


        #endregion

        #region Public Methods

        #region TRACES

        /// <summary>
        /// Gets the free trace data.
        /// </summary>
        /// <returns>
        /// The free trace data.
        /// </returns>
        public TraceData GetFreeTrace()
        {
            // First pass: takes the first Inactive slot in list order and marks it Active.
            foreach (TraceData td in this.TraceDataList)
            {
                if (td.Type == TraceType.Inactive)
                {
                    td.Type = TraceType.Active;
                    return td;
                }
            }

            // start search second time for the old ones
            // checkk only the old ones
            foreach (TraceData td in this.TraceDataList)
            {
                if (td.Type == TraceType.Imported)
                {
                    td.Type = TraceType.Inactive;
                    
                    // TraceRemoved carries the slot's Id so listeners can drop the imported curve
                    // before the slot is reused; during the event the slot reads as Inactive.
                    if (this.TraceRemoved != null)
                    {
                        this.TraceRemoved(this, new TraceRemovedEventArgs(td.Id));
                    }

                    td.Type = TraceType.Active;
                    return td;
                }

            }

            return null;
        }

        /// <summary>
        /// Imports the trace.
        /// </summary>
        /// <param name="fileName">
        /// The file name.
        /// </param>
        /// <returns>
        /// True if the import was succesfull.
        /// </returns>
        public bool ImportTrace(string fileName)
        {
            // A null or empty name throws, while a name for a file that does not exist only
            // returns false.
            if (string.IsNullOrEmpty(fileName))
            {
                throw new ArgumentNullException("fileName", "Provide the valid file name");
            }

            if (File.Exists(fileName) == false)
            {
                return false;
            }

            // With XmlResolver set to null, external resources referenced by the file are not
            // resolved.
            using (XmlReader reader = new XmlTextReader(fileName) { XmlResolver = null })
            {
                // A fresh reader sits before the first node and has an empty Name, so this moves
                // to the first ScopeTraces element. Only that element's subtree is handed to
                // LoadTraces.
                if (reader.Name != "ScopeTraces")
                {
                    reader.ReadToFollowing("ScopeTraces");
                }

                return this.LoadTraces(reader.ReadSubtree());
            }
        }

        private bool LoadTraces(XmlReader reader)
        {
            traceImportReport = string.Empty;

            // Each TraceDatas element gets its own slot from the private ImportTrace.
            while (reader.ReadToFollowing("TraceDatas"))
            {
                int index = this.ImportTrace();

                if (index != -1)
                {
                    this.LoadTrace(reader.ReadSubtree(), index);
                }
                else
                {
                    // When no slot is Inactive the method returns false at once. Traces already
                    // loaded in this call stay in their slots, and collected warnings are not
                    // shown.
                    return false;
                }
            }

            // Duplicates do not fail the import; their messages are gathered and shown once as a
            // single warning.
            if (!string.IsNullOrEmpty(traceImportReport))
            {
                this.kernel.ServicesManager.NotifyError(ErrorLevel.Warning, this.traceImportReport);
            }

            return true;
        }

        private void LoadTrace(XmlReader reader, int index)
        {
            // Copies the "value" attribute of each known element (the "id" attribute for
            // TraceDatas) into the slot at index. Unknown elements are ignored, and a missing
            // attribute stores null.
            while (reader.Read())
            {
                if (reader.NodeType == XmlNodeType.Element)
                {
                    switch (reader.Name)
                    {
                        case "TraceDatas": this.TraceDataList[index].ImportedTraceId = reader.GetAttribute("id"); break;
                        case "ParameterDeviceName": this.TraceDataList[index].ParameterDeviceName = reader.GetAttribute("value"); break;
                        case "ParameterPath": this.TraceDataList[index].ParameterPath = reader.GetAttribute("value"); break;
                        case "Name": this.TraceDataList[index].Name = reader.GetAttribute("value"); break;
                        // The point text is parsed by GetDataPoints, which throws on a malformed
                        // header and so ends the whole import with an exception.
                        case "Trace": this.TraceDataList[index].RealData = GetDataPoints(reader.GetAttribute("value")); break;
                        case "Comment": this.TraceDataList[index].Comments = reader.GetAttribute("value"); break;
                        case "ConfigDescription": this.TraceDataList[index].ConfigDescription = reader.GetAttribute("value"); break;
                        case "ParametersSettingsValues": this.TraceDataList[index].ParametersSettingsValues = reader.GetAttribute("value"); break;
                        case "ParametersSettingsDeviceNames": this.TraceDataList[index].ParametersSettingsDeviceNames = reader.GetAttribute("value"); break;
                        case "ParametersSettingsPath": this.TraceDataList[index].ParametersSettingsPaths = reader.GetAttribute("value"); break;
                        case "UnitXLabel": this.TraceDataList[index].AxisLabelX = reader.GetAttribute("value"); break;
                        case "UnitYLabel": this.TraceDataList[index].AxisLabelY = reader.GetAttribute("value"); break;
                    }
                }

            }
            // TraceId takes the slot's own Id, which lets SetFreeTraceByName find imported traces
            // by it.
            this.TraceDataList[index].TraceId = this.TraceDataList[index].Id;

            //Check for doublicates.

            short numNames = 0;
            // The count includes the slot just loaded, so reaching a second match means another
            // slot already holds the same imported id. Example: slot 2 already holds "T1" and slot
            // 5 loads "T1". Slot 2 raises the count to 1, slot 5 then finds the count at 1, writes
            // the warning, frees itself and returns without raising TraceImported.
            foreach (TraceData td in this.TraceDataList)
            {
                if (!(string.IsNullOrEmpty(td.ImportedTraceId)) && td.ImportedTraceId.Equals(this.TraceDataList[index].ImportedTraceId))
                {
                    if (numNames == 1)
                    {
                        this.traceImportReport += String.Format(Resources.Scope_ImportAlreadyExist, traceDataList[index].Name, traceDataList[index].ImportedTraceId) + "\n";
                        // Free Trace
                        SetFreeTraceById(this.TraceDataList[index].Id);
                        return;
                    }

                    numNames++;
                }

            }


            // The loaded TraceData is passed as the sender, not this object.
            this.TraceImported(this.traceDataList[index], EventArgs.Empty);
        }

        private Dictionary<double, double> GetDataPoints(string dataPoints)
        {
            // Expects a bracketed header followed by "(x;y)" pairs. Example:
            // "[0.5](0.0;1.2)(0.5;1.4)(0.5;9.9)" yields {0.0: 1.2, 0.5: 1.4}. Pairs are parsed
            // with the invariant culture, a repeated x keeps its first y, and pairs that do not
            // parse are skipped.
            Dictionary<double, double> coordinates = new Dictionary<double, double>();

            // get delta x from first parameter
            double dx;
            // The header is the text between the first character and the first "]", parsed with
            // the current culture. A non-numeric header throws InvalidDataException; text with no
            // "]" makes Substring throw ArgumentOutOfRangeException.
            if (!double.TryParse(dataPoints.Substring(1, dataPoints.IndexOf("]") - 1), out dx))
            {
                throw new InvalidDataException();
            }

            // Each coordinate is an optional minus sign, digits, any single character and digits;
            // X and Y are separated by ";" inside parentheses.
            Regex rgx = new Regex(@"\(((?<X>-{0,1}\d*.\d*);(?<Y>-{0,1}\d*.\d*))\)");

            foreach (Match pairMatch in rgx.Matches(dataPoints))
            {
                if (pairMatch.Success)
                {
                    string x = pairMatch.Groups["X"].Value;
                    string y = pairMatch.Groups["Y"].Value;

                    double xIn;
                    bool isIn = double.TryParse(x, System.Globalization.NumberStyles.Any, CultureInfo.InvariantCulture, out xIn);

                    double yIn;
                    bool isIy = double.TryParse(y, System.Globalization.NumberStyles.Any, CultureInfo.InvariantCulture, out yIn);

                    if (isIn && isIy)
                    {
                        if (!coordinates.ContainsKey(xIn))
                        {
                            coordinates.Add(xIn, yIn);
                        }
                    }
                }
            }

            return coordinates;
        }

        /// <summary>
        /// Test if the channel is linked to an active trace
        /// </summary>
        public bool IsActiveTrace(string traceId, out ChannelData channelData)
        {
            // Scans every channel without stopping, so if several channels link the trace, the
            // last one is returned. A false result leaves channelData null.
            bool retvalue = false;
            channelData = null;
            foreach (ChannelData linkedChannel in channelLinkList)
            {
                //only check for active traces
                if (linkedChannel != null && linkedChannel.ActiveTraceData != null && linkedChannel.ActiveTraceData.Id.Equals(traceId))
                {
                    retvalue = true;
                    channelData = linkedChannel;
                }
            }
            return retvalue;
        }

        /// <summary>
        /// Frees the trace with the given id
        /// </summary>
        public void SetFreeTraceById(string traceId)
        {
            // Frees only the first slot with that Id. Clearing ImportedTraceId keeps the freed
            // slot out of later duplicate checks in LoadTrace.
            foreach (TraceData td in TraceDataList)
            {
                if (td.Id.Equals(traceId))
                {
                    td.Type = TraceType.Inactive;
                    td.ImportedTraceId = String.Empty;
                    return;
                }
            }
        }

        /// <summary>
        /// Frees the trace with the given trace id
        /// </summary>
        public void SetFreeTraceByName(string traceName)
        {
            foreach (TraceData td in TraceDataList)
            {
                // Matches on TraceId, which LoadTrace sets equal to Id for imported traces.
                if (td.TraceId.Equals(traceName))
                {
                    td.Type = TraceType.Inactive;
                    td.ImportedTraceId = String.Empty;
                    return;
                }
            }
        }

        /// <summary>
        /// Frees the trace at the given index
        /// </summary>
        public void SetFreeTrace(int traceIndex)
        {
            // traceIndex must lie within the list, otherwise the indexer throws
            // ArgumentOutOfRangeException.
            if (this.traceDataList[traceIndex] != null)
            {
                this.traceDataList[traceIndex].Type = TraceType.Inactive;
                this.traceDataList[traceIndex].ImportedTraceId = String.Empty;
                
            }

        }

        #endregion

        /// <summary>
        /// The reset loop visits every channel in the link list. The
        /// relink loop below visits every channel of the active scope.
        /// </summary>
        public void RelinkChannels()
        {

            // Resetting marks every trace held by any channel Inactive, live and keep traces
            // alike, so all of them return to the free pool before relinking.
            for (int c = 0; c < this.ChannelLinkList.Count; c++)
            {
                this.ChannelLinkList[c].ActiveTrace = 0;
                foreach (TraceData td in this.ChannelLinkList[c].Traces)
                {
                    if (td != null)
                    {
                        td.Type = TraceType.Inactive;
                    }
                }
            }


            int numChannelLink = 0;
            // Channels are paired by position: the n-th channel of the active scope goes to the
            // n-th entry of ChannelLinkList, so that list must be at least as long. Unassigned
            // channels still advance the index. Example: channels [A, unassigned, C] give entries
            // 0 and 2 a live trace at position 1, while entry 1 stays at ActiveTrace 0.
            foreach (ChannelInfo channelInfo in this.ActiveScope.Channels)
            {
                if (channelInfo.ChannelParamInfo != null)
                {
                    this.ChannelLinkList[numChannelLink].ActiveTrace = 1;
                    this.ChannelLinkList[numChannelLink].AddTraceData(1, channelInfo.ChannelParamInfo, this.GetFreeTrace(), this);
                }

                numChannelLink++;
            }
        }

        #endregion

        #region Private Methods

        private int ImportTrace()
        {
            // Reserves the first Inactive slot by marking it Imported, so GetFreeTrace's first
            // pass skips it; returns -1 when none is free. Unlike GetFreeTrace, it never reclaims
            // slots that are already Imported.
            int index = 0;

            foreach (TraceData data in this.TraceDataList)
            {
                if (data.Type == TraceType.Inactive)
                {
                    data.Type = TraceType.Imported;
                    return index;
                }
                
                index++;
            }

            return -1;
        }

        #endregion

        #region Load Initial Model, Cofigurations and Traces

        /// <summary>
        /// Load the initial scope model.
        /// </summary>
        public void LoadModel()
        {
            #region Attribute names (used to get the right attributes)
            //Note: the scope attributes are not stored in the scope itself but in a configuration called ScopeConfig.
            //Load the xml parameter scope data portion. The names are taken from ScopeDataPM.xml
            IModel scopeModel = scopeParameter.GetModel("ScopeDataPM");
            // If the ScopeDataPM model is missing, nothing at all is loaded and every field keeps
            // its previous value.
            if (scopeModel == null)
            {
                return;
            }
            #endregion

            // Trgger Views
            IGroup triggerSpecGroup = scopeModel.GetGroup("TriggerSpecifications");
            // Only TriggerViews is checked for null; the three trigger attributes that follow are
            // used directly.
            fmkTriggerViews = triggerSpecGroup.GetAttribute("TriggerViews") as UInt32EnumAttribute;
            if (fmkTriggerViews != null)
            {
                IEnumerable<string> possibleValues = (fmkTriggerViews as AbstractEnumAttribute).GetPossibleDisplayedValues();
                this.fmkTriggerViewsList = new List<EnumDataObject>();
                foreach (string val in possibleValues)
                {
                    // Each displayed value is mapped to its code value, and the label is read from
                    // the attribute built from that code. For code X, that is
                    // "...|TYP#Enum_TriggerViews|ATB#X_Label". A missing label attribute gives an
                    // empty label.
                    string fmkVal = (fmkTriggerViews as AbstractEnumAttribute).GetCodeValueFromDisplayedValue(val);
                    IAttribute enumValAttribute = scopeParameter.GetAttribute("MDL#ScopeDataPM|TYP#Enum_TriggerViews|ATB#" + fmkVal + "_Label");
                    string fmkValLable = enumValAttribute != null ? enumValAttribute.AsString() : string.Empty;

                    EnumDataObject e = new EnumDataObject(fmkVal, fmkValLable);
                    this.fmkTriggerViewsList.Add(e);
                }
            }

            fmkTriggerConditionType = triggerSpecGroup.GetAttribute("TriggerConditionType") as UInt32EnumAttribute;

            IEnumerable<string> possibleValues1 = (fmkTriggerConditionType as AbstractEnumAttribute).GetPossibleDisplayedValues();

            this.fmkTriggerConditionTypeList = new List<EnumDataObject>();
            foreach (string val in possibleValues1)
            {
                string fmkVal = (fmkTriggerConditionType as AbstractEnumAttribute).GetCodeValueFromDisplayedValue(val);
                IAttribute enumValLabelAtb = scopeParameter.GetAttribute("MDL#ScopeDataPM|TYP#Enum_TriggerConditionsTypes|ATB#" + fmkVal + "_Label");
                string fmkValLable = enumValLabelAtb != null ? enumValLabelAtb.AsString() : string.Empty;

                EnumDataObject e = new EnumDataObject(fmkVal, fmkValLable);
                this.fmkTriggerConditionTypeList.Add(e);

            }

            fmkTriggerMultiConditionLinks = triggerSpecGroup.GetAttribute("MultiConditionLinks") as UInt32EnumAttribute;
            IEnumerable<string> possibleValues2 = (fmkTriggerMultiConditionLinks as AbstractEnumAttribute).GetPossibleDisplayedValues();
            this.fmkTriggerMultiConditionLinksList = new List<EnumDataObject>();
            foreach (string val in possibleValues2)
            {
                string fmkVal = (fmkTriggerMultiConditionLinks as AbstractEnumAttribute).GetCodeValueFromDisplayedValue(val);
                IAttribute enumValLabelAtb = scopeParameter.GetAttribute("MDL#ScopeDataPM|TYP#Enum_TriggerConditionsLinks|ATB#" + fmkVal + "_Label");
                string fmkValLable = enumValLabelAtb != null ? enumValLabelAtb.AsString() : string.Empty;

                EnumDataObject e = new EnumDataObject(fmkVal, fmkValLable);
                this.fmkTriggerMultiConditionLinksList.Add(e);

            }

            fmkTriggerMode = triggerSpecGroup.GetAttribute("TriggerMode") as UInt32EnumAttribute;
            IEnumerable<string> possibleValues3 = (fmkTriggerMode as AbstractEnumAttribute).GetPossibleDisplayedValues();
            this.fmkTriggerModeList = new List<EnumDataObject>();
            foreach (string val in possibleValues3)
            {
                string fmkVal = (fmkTriggerMode as AbstractEnumAttribute).GetCodeValueFromDisplayedValue(val);
                IAttribute valAttribute = scopeParameter.GetAttribute("MDL#ScopeDataPM|TYP#Enum_TriggerModes|ATB#" + fmkVal + "_Label");
                string fmkValLable = valAttribute != null ? valAttribute.AsString() : string.Empty;

                EnumDataObject e = new EnumDataObject(fmkVal, fmkValLable);
                this.FmkTriggerModeList.Add(e);

            }
            // Scope config.
            IConfiguration scopeConfig = scopeModel.GetConfiguration("ScopeConfig");
            // Without ScopeConfig, the trigger lists are kept but the config values, scopes,
            // traces, links and acquisition stay unset.
            if (scopeConfig == null)
            {
                return;
            }
            #region Read Detailled information 
            this.dtmIdAttribute = scopeConfig.GetAttribute("DtmId");
            // Fields are assigned directly rather than through the properties, so loading writes
            // nothing back to the attributes.
            dtmId = dtmIdAttribute.AsString();

            this.usedDeviceAttribute = scopeConfig.GetAttribute("UsedDevices");
            this.usedDevices = usedDeviceAttribute.AsString();

            this.selectedScope = scopeConfig.GetAttribute("SelectedScopeType");
            // Only the exact text of ScopeType.Fast selects the fast scope; any other stored value
            // selects slow. Assigning the field also skips the reset done by the ActiveScopeType
            // setter.
            this.activeScopeType = selectedScope.AsString().Equals(ScopeType.Fast.ToString()) ? ScopeType.Fast : ScopeType.Slow;


            this.SlowScope = new ScopeInformation(ScopeType.Slow, scopeParameter, this.servicesManager);
            this.FastScope = new ScopeInformation(ScopeType.Fast, scopeParameter, this.servicesManager);
            #endregion          

            // Load Traces
            IList<IParameter> listTraces = scopeModel.GetConfiguration("ScopeTraces").GetParameters();
            IList<IParameter> listChannelLinks = scopeModel.GetConfiguration("ScopeTraceChannelLinks").GetParameters();

            #region Read the Channel definitions
            // Channel links and trace slots are appended to the existing lists here;
            // ReLoadModel(bool) clears both lists before refilling them.
            for (int c = 0; c < listChannelLinks.Count; c++)
            {
                ChannelData channelData = new ChannelData(listChannelLinks[c]);
                this.ChannelLinkList.Add(channelData);
            }
            #endregion

            #region Read the configuration we need for the virtual scope model
            //Read the configuration we need for the virtual scope model
            for (int count = 0; count < listTraces.Count; count++)
            {
                TraceData data = new TraceData(listTraces[count], this.servicesManager);
                this.TraceDataList.Add(data);
                // Each slot's events are routed through the handlers below, so listeners subscribe
                // once on this object instead of on every trace.
                data.TraceDataUpdated += new EventHandler<TraceDataUpdateEventArgs>(this.traceData_TraceDataUpdated);
                data.TraceDataPointsCleared += new EventHandler(this.traceData_TraceDataPointsCleared);
            }
            #endregion

            //associate the channels with pramaters + trace data
            int numChannelLink = 0;
            // Same positional pairing as RelinkChannels: each assigned channel of the active scope
            // takes a free slot as its live trace at position 1.
            foreach (ChannelInfo channelInfo in this.ActiveScope.Channels)
            {
                //only active channels
                if (channelInfo.ChannelParamInfo != null)
                {
                    this.ChannelLinkList[numChannelLink].ActiveTrace = 1;
                    this.ChannelLinkList[numChannelLink].AddTraceData(1, channelInfo.ChannelParamInfo, this.GetFreeTrace(), this);
                }
                numChannelLink++;
            }

            // Acquisition
            acquisition = new ScopeAcquisition(scopeModel.GetConfiguration("ScopeAcquisition"));
        }

        /// <summary>
        /// Initialize every trace data with no actual configuration until resume otherwise
        /// </summary>
        public void SetTraceDataToFree()
        {
            // Marks every slot Inactive, imported ones included, without touching channel links or
            // ImportedTraceId.
            foreach (TraceData traceData in this.TraceDataList)
            {
                traceData.Type = TraceType.Inactive;
            }
        }
        /// <summary>
        /// re-Load the initial scope model.
        /// </summary>
        public void ReLoadModel(bool complete)
        {

            #region Attribute names (used to get the right attributes)
            //Note: the scope attributes are not stored in the scope itself but in a configuration called ScopeConfig.
            //Load the xml parameter scope data portion. The names are taken from ScopeDataPM.xml
            IModel scopeModel = scopeParameter.GetModel("ScopeDataPM");
            // Repeats LoadModel with three differences. The scope type goes through
            // ActiveScopeType, old slots are unsubscribed and both lists cleared before refilling,
            // and acquisition is not rebuilt.
            if (scopeModel == null)
            {
                return;
            }
            #endregion

            // Trgger Views
            IGroup triggerSpecGroup = scopeModel.GetGroup("TriggerSpecifications");
            fmkTriggerViews = triggerSpecGroup.GetAttribute("TriggerViews") as UInt32EnumAttribute;
            if (fmkTriggerViews != null)
            {
                IEnumerable<string> possibleValues = (fmkTriggerViews as AbstractEnumAttribute).GetPossibleDisplayedValues();
                this.fmkTriggerViewsList = new List<EnumDataObject>();
                foreach (string val in possibleValues)
                {
                    string fmkVal = (fmkTriggerViews as AbstractEnumAttribute).GetCodeValueFromDisplayedValue(val);
                    IAttribute enumValAttribute = scopeParameter.GetAttribute("MDL#ScopeDataPM|TYP#Enum_TriggerViews|ATB#" + fmkVal + "_Label");
                    string fmkValLable = enumValAttribute != null ? enumValAttribute.AsString() : string.Empty;

                    EnumDataObject e = new EnumDataObject(fmkVal, fmkValLable);
                    this.fmkTriggerViewsList.Add(e);
                }
            }

            fmkTriggerConditionType = triggerSpecGroup.GetAttribute("TriggerConditionType") as UInt32EnumAttribute;

            IEnumerable<string> possibleValues1 = (fmkTriggerConditionType as AbstractEnumAttribute).GetPossibleDisplayedValues();

            this.fmkTriggerConditionTypeList = new List<EnumDataObject>();
            foreach (string val in possibleValues1)
            {
                string fmkVal = (fmkTriggerConditionType as AbstractEnumAttribute).GetCodeValueFromDisplayedValue(val);
                IAttribute enumValLabelAtb = scopeParameter.GetAttribute("MDL#ScopeDataPM|TYP#Enum_TriggerConditionsTypes|ATB#" + fmkVal + "_Label");
                string fmkValLable = enumValLabelAtb != null ? enumValLabelAtb.AsString() : string.Empty;

                EnumDataObject e = new EnumDataObject(fmkVal, fmkValLable);
                this.fmkTriggerConditionTypeList.Add(e);

            }

            fmkTriggerMultiConditionLinks = triggerSpecGroup.GetAttribute("MultiConditionLinks") as UInt32EnumAttribute;
            IEnumerable<string> possibleValues2 = (fmkTriggerMultiConditionLinks as AbstractEnumAttribute).GetPossibleDisplayedValues();
            this.fmkTriggerMultiConditionLinksList = new List<EnumDataObject>();
            foreach (string val in possibleValues2)
            {
                string fmkVal = (fmkTriggerMultiConditionLinks as AbstractEnumAttribute).GetCodeValueFromDisplayedValue(val);
                IAttribute enumValLabelAtb = scopeParameter.GetAttribute("MDL#ScopeDataPM|TYP#Enum_TriggerConditionsLinks|ATB#" + fmkVal + "_Label");
                string fmkValLable = enumValLabelAtb != null ? enumValLabelAtb.AsString() : string.Empty;

                EnumDataObject e = new EnumDataObject(fmkVal, fmkValLable);
                this.fmkTriggerMultiConditionLinksList.Add(e);

            }

            fmkTriggerMode = triggerSpecGroup.GetAttribute("TriggerMode") as UInt32EnumAttribute;
            IEnumerable<string> possibleValues3 = (fmkTriggerMode as AbstractEnumAttribute).GetPossibleDisplayedValues();
            this.fmkTriggerModeList = new List<EnumDataObject>();
            foreach (string val in possibleValues3)
            {
                string fmkVal = (fmkTriggerMode as AbstractEnumAttribute).GetCodeValueFromDisplayedValue(val);
                IAttribute valAttribute = scopeParameter.GetAttribute("MDL#ScopeDataPM|TYP#Enum_TriggerModes|ATB#" + fmkVal + "_Label");
                string fmkValLable = valAttribute != null ? valAttribute.AsString() : string.Empty;

                EnumDataObject e = new EnumDataObject(fmkVal, fmkValLable);
                this.FmkTriggerModeList.Add(e);

            }

            // Scope config.
            IConfiguration scopeConfig = scopeModel.GetConfiguration("ScopeConfig");
            if (scopeConfig == null)
            {
                return;
            }
            #region Read Detailled information 
            this.dtmIdAttribute = scopeConfig.GetAttribute("DtmId");
            dtmId = dtmIdAttribute.AsString();

            this.usedDeviceAttribute = scopeConfig.GetAttribute("UsedDevices");
            this.usedDevices = usedDeviceAttribute.AsString();

            this.selectedScope = scopeConfig.GetAttribute("SelectedScopeType");
            // Uses the property, so a changed type is written back to SelectedScopeType and every
            // current link and slot is reset before the lists are rebuilt below.
            this.ActiveScopeType = selectedScope.AsString().Equals(ScopeType.Fast.ToString()) ? ScopeType.Fast : ScopeType.Slow;


            // Here the slow scope is built with the kernel as an extra argument, unlike in
            // LoadModel.
            this.SlowScope = new ScopeInformation(ScopeType.Slow, this.scopeParameter, this.servicesManager, this.kernel);
            this.FastScope = new ScopeInformation(ScopeType.Fast, scopeParameter, this.servicesManager);
            #endregion  

            // Load Traces
            IList<IParameter> listTraces = scopeModel.GetConfiguration("ScopeTraces").GetParameters();
            IList<IParameter> listChannelLinks = scopeModel.GetConfiguration("ScopeTraceChannelLinks").GetParameters();

            #region Read the Channel definitions
            foreach (TraceData oldData in this.TraceDataList)
            {
                // Removing the handlers before Clear stops the discarded TraceData objects from
                // forwarding their events. A new delegate with the same target and method matches
                // the one that was added.
                oldData.TraceDataUpdated -= new EventHandler<TraceDataUpdateEventArgs>(this.traceData_TraceDataUpdated);
                oldData.TraceDataPointsCleared -= new EventHandler(this.traceData_TraceDataPointsCleared);
            }
            // Clearing drops imported and keep traces too; every slot is recreated from the
            // ScopeTraces configuration.
            this.TraceDataList.Clear();
            this.ChannelLinkList.Clear();
            for (int c = 0; c < listChannelLinks.Count; c++)
            {
                ChannelData channelData = new ChannelData(listChannelLinks[c]);
                this.ChannelLinkList.Add(channelData);
            }
            #endregion

            #region Read the configuration we need for the virtual scope model
            //Read the configuration we need for the virtual scope model
            for (int count = 0; count < listTraces.Count; count++)
            {
                TraceData data = new TraceData(listTraces[count], this.servicesManager);
                this.TraceDataList.Add(data);
                data.TraceDataUpdated += new EventHandler<TraceDataUpdateEventArgs>(this.traceData_TraceDataUpdated);
                data.TraceDataPointsCleared += new EventHandler(this.traceData_TraceDataPointsCleared);
            }
            #endregion

            //associate the channels with pramaters + trace data
            int numChannelLink = 0;
            foreach (ChannelInfo channelInfo in this.ActiveScope.Channels)
            {
                //only active channels
                if (channelInfo.ChannelParamInfo != null)
                {
                    this.ChannelLinkList[numChannelLink].ActiveTrace = 1;
                    this.ChannelLinkList[numChannelLink].AddTraceData(1, channelInfo.ChannelParamInfo, this.GetFreeTrace(), this);
                }
                numChannelLink++;
            }
        }

        //This method is to reload only the trigger related changes.
        public void ReLoadModel()
        {

            #region Attribute names (used to get the right attributes)
            //Note: the scope attributes are not stored in the scope but in a configuration called ScopeConfig.
            //Load the xml parameter scope data portion. The names are taken from ScopeDataPM.xml
            IModel scopeModel = scopeParameter.GetModel("ScopeDataPM");
            if (scopeModel == null)
            {
                return;
            }
            #endregion

            // Trigger Condition Type
            IGroup triggerSpecGroup = scopeModel.GetGroup("TriggerSpecifications");

            // Refreshes only the condition type, condition link and mode lists plus the fast
            // scope. The TriggerViews list, config values, slow scope, traces and links keep their
            // current state.
            fmkTriggerConditionType = triggerSpecGroup.GetAttribute("TriggerConditionType") as UInt32EnumAttribute;

            IEnumerable<string> possibleValues1 = (fmkTriggerConditionType as AbstractEnumAttribute).GetPossibleDisplayedValues();

            this.fmkTriggerConditionTypeList = new List<EnumDataObject>();
            foreach (string val in possibleValues1)
            {
                string fmkVal = (fmkTriggerConditionType as AbstractEnumAttribute).GetCodeValueFromDisplayedValue(val);
                IAttribute enumValLabelAtb = scopeParameter.GetAttribute("MDL#ScopeDataPM|TYP#Enum_TriggerConditionsTypes|ATB#" + fmkVal + "_Label");
                string fmkValLable = enumValLabelAtb != null ? enumValLabelAtb.AsString() : string.Empty;

                EnumDataObject e = new EnumDataObject(fmkVal, fmkValLable);
                this.fmkTriggerConditionTypeList.Add(e);

            }

            fmkTriggerMultiConditionLinks = triggerSpecGroup.GetAttribute("MultiConditionLinks") as UInt32EnumAttribute;
            IEnumerable<string> possibleValues2 = (fmkTriggerMultiConditionLinks as AbstractEnumAttribute).GetPossibleDisplayedValues();
            this.fmkTriggerMultiConditionLinksList = new List<EnumDataObject>();
            foreach (string val in possibleValues2)
            {
                string fmkVal = (fmkTriggerMultiConditionLinks as AbstractEnumAttribute).GetCodeValueFromDisplayedValue(val);
                IAttribute enumValLabelAtb = scopeParameter.GetAttribute("MDL#ScopeDataPM|TYP#Enum_TriggerConditionsLinks|ATB#" + fmkVal + "_Label");
                string fmkValLable = enumValLabelAtb != null ? enumValLabelAtb.AsString() : string.Empty;

                EnumDataObject e = new EnumDataObject(fmkVal, fmkValLable);
                this.fmkTriggerMultiConditionLinksList.Add(e);

            }

            fmkTriggerMode = triggerSpecGroup.GetAttribute("TriggerMode") as UInt32EnumAttribute;
            IEnumerable<string> possibleValues3 = (fmkTriggerMode as AbstractEnumAttribute).GetPossibleDisplayedValues();
            this.fmkTriggerModeList = new List<EnumDataObject>();
            foreach (string val in possibleValues3)
            {
                string fmkVal = (fmkTriggerMode as AbstractEnumAttribute).GetCodeValueFromDisplayedValue(val);
                IAttribute valAttribute = scopeParameter.GetAttribute("MDL#ScopeDataPM|TYP#Enum_TriggerModes|ATB#" + fmkVal + "_Label");
                string fmkValLable = valAttribute != null ? valAttribute.AsString() : string.Empty;

                EnumDataObject e = new EnumDataObject(fmkVal, fmkValLable);
                this.FmkTriggerModeList.Add(e);

            }

            // Scope config.
            IConfiguration scopeConfig = scopeModel.GetConfiguration("ScopeConfig");
            if (scopeConfig == null)
            {
                return;
            }
            #region Read Detailled information 
            // The fast scope is rebuilt only when ScopeConfig exists, although none of that
            // configuration's values are read here.
            this.FastScope = new ScopeInformation(ScopeType.Fast, this.scopeParameter, this.servicesManager);
            #endregion  
        }


        /// <summary>
        /// Copies the settings of the active scope into the active trace data
        /// </summary>
        public void UpdateTraceDataParameterSettings()
        {
            try
            {

                // The three settings strings of the active scope are copied into the live trace of
                // every channel whose trace is Active; imported, inactive and unlinked slots keep
                // their values. Any exception thrown in the block is caught and discarded, so the
                // caller sees no failure.
                string paths = this.ActiveScope.SettingsData.ModelParametersList;
                string devices = this.ActiveScope.SettingsData.ModelParameterDeviceNamesList;
                string values = this.ActiveScope.SettingsData.ModelParametersValues;

                // update setting values of the new active trace data

                foreach (ChannelData ch in this.ChannelLinkList)
                {
                    if (ch.ActiveTraceData != null && ch.ActiveTraceData.Type == TraceType.Active)
                    {
                        
                            ch.ActiveTraceData.ParametersSettingsPaths = paths;

                            ch.ActiveTraceData.ParametersSettingsDeviceNames = devices;
                            ch.ActiveTraceData.ParametersSettingsValues = values;
                        
                    }
                }


            }
            catch (Exception)
            {
            }
        }
        #endregion

        #region Events
        private void traceData_TraceDataPointsCleared(object sender, EventArgs e)
        {
            // Forwards to this object's event and keeps the originating TraceData as sender.
            this.TraceDataPointsCleared(sender, e);
        }

        /// <summary>
        /// Shared by every forwarded TraceDataUpdated call.
        /// </summary>
        private readonly object lockObject = new object();

        private void traceData_TraceDataUpdated(object sender, TraceDataUpdateEventArgs e)
        {
            // The lock makes updates from different trace slots reach this object's handlers one
            // at a time; TraceDataPointsCleared is forwarded without it.
            lock (lockObject)
            {
                this.TraceDataUpdated(sender, e);
            }
        }

        #endregion

        #region Trace Gettter methods

        /// <summary>
        /// Gets data of a particular trace
        /// </summary>
        /// <param name="traceId">Active Trace Id</param>
        /// <returns>trace data.</returns>
        public TraceData GetTraceData(string traceId)
        {
            // Returns the first slot whose Id equals traceId, or null when none does.
            foreach (TraceData traceData in this.traceDataList)
            {
                if (traceData.Id.Equals(traceId))
                {
                    return traceData;
                }
            }
            return null;
        }

        #endregion

        #region UsedDevice
        public void AddToUsedDevices(string deviceName)
        {
            // UsedDevices is a comma-separated list matched by exact name; empty names and names
            // already present are ignored. Example: "A,B" plus "C" gives "A,B,C", and "" plus "C"
            // gives "C" with no leading comma.
            if (String.IsNullOrEmpty(deviceName))
            {
                return;
            }

            string[] devices = this.usedDevices.Split(new[] { ',' });
            foreach (string device in devices)
            {
                if (device.Equals(deviceName))
                {
                    return;
                }
            }

            if (this.usedDevices.Length == 0)
            {
                // Goes through the property, so the new list is also written to the UsedDevices
                // attribute.
                this.UsedDevices += String.Format("{0}", deviceName);
            }
            else
            {
                this.UsedDevices += String.Format(",{0}", deviceName);
            }
        }

        public void RemovedFromUsedDevices(string deviceName)
        {
            // Rebuilds the list without the name and leaves everything untouched when the name is
            // absent. Example: "A,B,C" minus "B" builds "A,C," and the trailing comma is removed,
            // giving "A,C"; "A" minus "A" builds nothing and gives "".
            if (String.IsNullOrEmpty(deviceName))
            {
                return;
            }
            string[] devices = this.usedDevices.Split(new[] { ',' });
            bool nameExsists = false;
            //check if exists
            foreach (string device in devices)
            {
                if (device.Equals(deviceName))
                {
                    nameExsists = true;
                    break;
                }
            }

            if (!nameExsists)
            {
                return;
            }

            StringBuilder newString = new StringBuilder();
            foreach (string device in devices)
            {
                if (!device.Equals(deviceName))
                {
                    newString.Append(String.Format("{0},", device));
                }
            }
            if (newString.Length > 1)
            {
                newString.Remove(newString.Length - 1, 1);
            }

            // Setting the property writes the result back through ChangeFrom.
            this.UsedDevices = newString.ToString();

            newString = null;
        }

        #endregion

        #region Public And Private Methods - IDisposable Members

        /// <summary>
        /// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
        /// </summary>        
        public void Dispose()
        {
            // Disposing twice does nothing more, because the disposed flag is checked first.
            Dispose(true);

            GC.SuppressFinalize(this);
        }

        #region Public And Protected Methods
        /// <summary>
        /// Releases unmanaged and - optionally - managed resources.
        /// </summary>
        /// <param name="disposing"> True, release managed resources as well.</param>
        private void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                // After disposal traceDataList is null, so the trace methods and properties that
                // enumerate it throw NullReferenceException. Channel links and event subscriptions
                // are left as they are.
                if (disposing)
                {
                    // Free managed resources in here.              
                    selectedScope = null;
                    traceDataList.Clear();
                    traceDataList = null;

                    dtmIdAttribute = null;
                    usedDeviceAttribute = null;
                }

                // Free unmanaged resources in here                
                this.disposed = true;
            }
        }
        #endregion       

        #endregion

        #region Public And Private Members

        /// <summary>
        /// Indicates whether this instance has had its dispose operation has been called.
        /// </summary>        
        private bool disposed;

        #endregion

        #region TEST - For easy Conf
        public void ReInitializeChannelProperties(ScopeType scopeType)
        {
            // Clears the device name, parameter info and path of every channel of the chosen
            // scope. Linking skips channels without parameter info, so a later RelinkChannels on
            // that scope links none of them. The chosen scope must already be loaded.
            IList<ChannelInfo> channels = new List<ChannelInfo>();

            if (scopeType == ScopeType.Slow)
            {
                channels = this.slowScope.Channels;
            }
            else
            {
                channels = this.fastScope.Channels;
            }

            foreach (ChannelInfo ch in channels)
            {
                ch.DeviceName = "";
                ch.ChannelParamInfo = null;
                ch.ParameterPath = "";
            }
        }
        #endregion

        /// <summary>
        /// Each event starts with a no-op handler that outside code cannot remove, so it is never
        /// null and the class raises it without null checks.
        /// </summary>
        public event EventHandler<KeepTraceChangedEventArgs> KeepTraceChanged = (c, e) => { };

        public event EventHandler TraceImported = (c, e) => { };

        public event EventHandler<TraceDataUpdateEventArgs> TraceDataUpdated = (c, e) => { };

        public event EventHandler TraceDataPointsCleared = (c, e) => { };

        public event EventHandler<TraceRemovedEventArgs> TraceRemoved = (c, e) => { };


        #region NextActiveTrace Parameters (Adding, changing NextActiveTrace values)

        public void IncrementNextActiveTrace()
        {
            //Used to draw data at the right channel (to handle superposition of channels)
            string atbhierarchical = "MDL#ScopeDataPM|CFG#ScopeAcquisition|ATB#NextActiveTrace";
            // The attribute is read fresh on each call; when it is missing, the value is left
            // unchanged.
            IAttribute nextActiveTrace = scopeParameter.GetAttribute(atbhierarchical);
            int curr = 0;

            if (nextActiveTrace != null)
            {
                // The stored object must be a boxed int for this cast. The value cycles through 1
                // to 4: 2 becomes 3, and 4 becomes 5, which wraps to 1.
                curr = (int)nextActiveTrace.AsObject();
                curr++;
                if (curr > 4)
                {
                    curr = 1;
                }

                nextActiveTrace.ChangeFrom(this, curr, true);
            }
        }

        public void ResetNextActiveTrace()
        {
            //Used to draw data at the right channel (to handle superposition of channels)
            string atbhierarchical = "MDL#ScopeDataPM|CFG#ScopeAcquisition|ATB#NextActiveTrace";
            IAttribute nextActiveTrace = scopeParameter.GetAttribute(atbhierarchical);

            if (nextActiveTrace != null)
            {
                // Puts the cycle back at its start value 1, the same value
                // IncrementNextActiveTrace wraps to after 4.
                nextActiveTrace.ChangeFrom(this, 1, true);
            }
        }

        #endregion
    }
}
