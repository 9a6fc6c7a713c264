/*
 * Base for control panel zone presenters that exchange info ids with the HMI. InitializePresenter
 * resolves the system device, its extra parameter model and the command panel manager from the
 * kernel. Every path helper here reads the extra parameter model and so requires that call first.
 * Incoming Get and Set info requests are routed to virtual handlers that subclasses override, and
 * SendInfoToHMI pushes single-item events back through NotifyHMIEventOccured.
 */
using System;
using System.Collections.Generic;
using RENLAVO.SysDev.Architecture;
using ParametersManager.Architecture;
using KernelInterfaces.Techno;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations;
using GUILibraryInterfaces.UIPresenter;
using UIMessagesLibrary.UISpecificMessages;
using DeviceView.ControlPanel.Common;
using DeviceView.ControlPanel.Architecture;


namespace ControlPanelBusinessPresenter.BaseZone
{
    public abstract class ZoneBaseBusinessPresenter : FunctionalBusinessPresenter
    {


        /// <summary>
        /// Null when the kernel element is missing or is not a SystemDeviceBrick, because of the as
        /// casts in InitializePresenter.
        /// </summary>
        protected SystemDeviceBrick _systemDevice;
        private ParametersManagerBrick extraDataSystemDevice;
        protected CommandPanelManager _commandPanelManager;



        protected abstract List<State> StatesPathToRegister();

        protected abstract List<Command> CommandsPathToRegister();

        /// <summary>
        /// Returns null when the path does not resolve to an IAttribute. The State is keyed by the
        /// attribute's parent id and keeps the full path.
        /// </summary>
        protected State RetreiveStateFromPath(string statePath)
        {
            State state = null;

            IAttribute attribute = extraDataSystemDevice.GetElement(statePath) as IAttribute;

            if (null != attribute)
            {
                state = new State(attribute.Parent.Id, attribute, statePath);
            }

            return state;
        }

        /// <summary>
        /// True only when the Synchronized attribute reads exactly "YES". A missing attribute or
        /// any other text, such as "yes", gives false.
        /// </summary>
        protected bool IsOnline()
        {


            bool isOnlineState = false;
            IAttribute attribute = extraDataSystemDevice.GetElement("MDL#Environment|CFG#States|CFG#ApplicativeStates|PRM#Synchronized|ATB#value") as IAttribute;

            if (null != attribute)
            {

                isOnlineState = (attribute.AsString() == "YES");
            }

            return isOnlineState;
        }

        protected Command RetreiveCommandFromPath(string commanddPath)
        {
            Command command = null;

            IAttribute attribute = extraDataSystemDevice.GetElement(commanddPath) as IAttribute;

            if (null != attribute)
            {
                command = new Command(attribute.Parent.Id, attribute, commanddPath);
            }

            return command;
        }

        /// <summary>
        /// The value is stored as its ToString() text, so true becomes "True". The result is true
        /// whether or not the attribute was found.
        /// </summary>
        protected bool WriteCommand_StateInExtraPM(string attributeToWritePath, object value)
        {
            IAttribute attribute = extraDataSystemDevice.GetElement(attributeToWritePath) as IAttribute;
            if (null != attribute)
            {
                attribute.ChangeFromString(this, value.ToString());
            }


            return true;
        }



        /// <summary>
        /// Request types other than GetInfoRqst and SetInfoRqst yield a null response.
        /// </summary>
        public override UiResponseMessage TreatCurrentRequest(UiRequestMessage request)
        {
            UiResponseMessage rsp = null;            

            if (request is GetInfoRqst)
            {
                string getinfoId = (request as GetInfoRqst).InfoId;

                rsp = GetInfoIdValue(getinfoId);
            }
            else if (request is SetInfoRqst)
            {
                string setinfoId = (request as SetInfoRqst).InfoId;
                object newValue = (request as SetInfoRqst).Value;

                rsp = SetInfoIdValue(setinfoId, newValue);
            }


            return rsp;
        }

        /// <summary>
        /// Throws on a null or empty id or a missing kernel. Lookups that fail leave the matching
        /// field null rather than throwing.
        /// </summary>
        public override bool InitializePresenter(string id)
        {


            if (string.IsNullOrEmpty(id)) { throw new ArgumentNullException("id", "Panel Id can't be null"); }
            if (kernel == null) { throw new InvalidOperationException("kernel can't be null"); }
            panelId = id;

            string relativePath = "#SystemDeviceModule#SystemDeviceModule.DD.SystemDevice";
            _systemDevice = kernel.ElementsProvider.GetElement<DeviceBrick>(kernel.DomainId + relativePath) as SystemDeviceBrick;

            //ExtraData path for Customised States
            string relativePathToExtraData = kernel.DomainId + "#SystemDeviceModule#SystemDeviceModule.CD.ExtraData.ParameterModel";
            extraDataSystemDevice = kernel.ElementsProvider.GetElement<ParametersManagerBrick>(relativePathToExtraData) as ParametersManagerBrick;

            // Unlike the two lookups above, the command manager is fetched by a plain id with no
            // domain prefix.
            _commandPanelManager = kernel.ElementsProvider.GetElement("CommandManager") as CommandPanelManager;
            
            return true;
        }

        public override bool ReleasePresenter()
        {
            return true;
        }

        /// <summary>
        /// Only "IsPS3FDT" gets a value. Any other id returns a response with neither InfoId nor
        /// Value set.
        /// </summary>
        protected virtual UiResponseMessage GetInfoIdValue(string infoId)
        {
            GetInfoRsp rsp = new GetInfoRsp(this.panelId);

            if (!string.IsNullOrEmpty(infoId) && (infoId == "IsPS3FDT"))
            {
                rsp.Value = _systemDevice.IsPS3FDT();
                rsp.InfoId = "IsPS3FDT";
            }
            return rsp;
        }

        protected virtual UiResponseMessage SetInfoIdValue(string infoId, object newValue)
        {

            return null;

        }

        /// <summary>
        /// Each call sends an array holding exactly one event tagged with this presenter's panel
        /// id.
        /// </summary>
        protected void SendInfoToHMI(string infoId, object newValue)
        {
            EventInfo honpInfo = new EventInfo(this.panelId) { InfoId = infoId, Value = newValue };
            NotifyHMIEventOccured(new EventInfo[] { honpInfo });
        }

        protected void SendInfoToHMI(string infoId)
        {
            EventInfo honpInfo = new EventInfo(this.panelId) { InfoId = infoId };
            NotifyHMIEventOccured(new EventInfo[] { honpInfo });
        }
    }
}
