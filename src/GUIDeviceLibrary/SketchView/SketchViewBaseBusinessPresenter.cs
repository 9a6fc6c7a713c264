using System;
using UIMessagesLibrary.UISpecificMessages;
using GUILibraryInterfaces.UIPresenter;
using KernelInterfaces;
using KernelInterfaces.Techno;
using ParametersManager.Architecture;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Attributes.Enum;
using RENLAVO.SysDev.Architecture;

namespace GUIDeviceLibrary.SketchView
{
    /// <summary>
    /// Base class for sketch views presenter.
    /// </summary>
    public class SketchViewBaseBusinessPresenter : FunctionalBusinessPresenter
    {
        private SystemDeviceBrick _systemDevice;
        private const string SYSTEM_DEVICE_PATH = "#SystemDeviceModule#SystemDeviceModule.DD.SystemDevice";

        /// <summary>
        /// Process the request.
        /// </summary>
        /// <param name="request">Request.</param>
        /// <returns>Response</returns>
        public override UiResponseMessage TreatCurrentRequest(UiRequestMessage request)
        {
            // If it is a request concerning this presenter then return the response otherwise return null.
            UiResponseMessage ret = null;
            GetInfoRqst qtrmsg = request as GetInfoRqst;
            if (qtrmsg != null)
            {
                string infoId = qtrmsg.InfoId;

                ret = this.GetInfoIdValue(infoId);
            }
            return ret;
        }

        /// <summary>
        /// Initialize the business presenter.
        /// </summary>
        /// <param name="id">Panel ID.</param>
        /// <returns>true if init done.</returns>
        public override bool InitializePresenter(string id)
        {
            if (String.IsNullOrEmpty(id))
            {
                throw new ArgumentNullException("id", "Panel Id can't be null");
            }
            if (this.kernel == null)
            {
                throw new InvalidOperationException("kernel can't be null");
            }
            this.panelId = id;

            // This only clears the release flag. The synchronization subscription is made lazily
            // on the first SystemDevice access.
            this.IsReleasePresenterCalled = false;

            return true;
        }
        
        /// <summary>
        /// Release the current presenter use.
        /// </summary>
        public override bool ReleasePresenter()
        {
            this.IsReleasePresenterCalled = true;

            // delete event handler on synchronization.
            if (this.isSynchroMode != null)
            {
                // The handler is removed and _systemDevice is cleared, so the next access
                // through the getter subscribes again.
                this.isSynchroMode.ValueChanged -= new IAttributeValueChangedHandler(OnSynchronizationChanged);
                this._systemDevice = null;
            }
            return true;
        }

        /// <summary>
        /// Gets the tool box default configuration.
        /// </summary>
        /// <returns>UIResponse from the request</returns>
        protected virtual UiResponseMessage GetInfoIdValue(string infoId)
        {
            GetInfoRsp rspMsg = new GetInfoRsp(this.panelId);
            switch (infoId)
            {
                // An id other than these two gives a response with no InfoId and no Value, not
                // null.
                case "IsPS3FDT":
                    rspMsg.Value = SystemDevice.IsPS3FDT();
                    rspMsg.InfoId = "IsPS3FDT";
                    break;

                case "IsOnline":
                    rspMsg.Value = SystemDevice.IsInSynchroMode;
                    rspMsg.InfoId = "IsOnline";
                    break;

            }
            return rspMsg;
        }

        private IAttribute isSynchroMode;
        public SystemDeviceBrick SystemDevice
        {
            get
            {
                if (_systemDevice == null)
                {
                    // The first access caches the device and subscribes to the Synchronized
                    // attribute, and this runs again after each release.
                    _systemDevice = (SystemDeviceBrick)kernel.ElementsProvider.GetElement<DeviceBrick>(kernel.DomainId + SYSTEM_DEVICE_PATH);

                    isSynchroMode = _systemDevice.ExtraDataParametersManager.GetAttribute("MDL#Environment|CFG#States|CFG#ApplicativeStates|PRM#Synchronized|ATB#value");
                    if (this.isSynchroMode != null)
                    {
                        // register event.
                        this.isSynchroMode.ValueChanged += new IAttributeValueChangedHandler(OnSynchronizationChanged);
                    }
                }
                return _systemDevice;
            }
        }

        public bool IsOnline
        {
            get
            {
                // SystemDevice is never null here without first throwing in the getter, so this
                // test does not protect against a missing device.
                return SystemDevice != null && SystemDevice.IsInSynchroMode;
            }
        }

        /// <summary>
        /// Send an event about change in synchrnization state containing label (string) for control to set and the 
        /// associated value to send.
        /// </summary>
        /// <param name="sender">Object source of event <see cref="GUILibraryInterfaces.DataObjects.PMEvents.AttributeValueChangedEvent"/>.</param>
        /// <param name="attribute">Modified attribute containing synchronized state.</param>
        private void OnSynchronizationChanged(Object sender, IAttribute attribute)
        {
            // The attribute is cast as EnumAttribute<uint> and then compared as text; only the
            // exact string "YES" counts as online.
            bool synchro = ((ParametersManager.Valorizations.Attributes.Attribute)(EnumAttribute<uint>)attribute).AsString() == "YES";

            UiEventMessage[] evtMsg = new EventInfo[] { new EventInfo(this.panelId) { InfoId = "IsOnline", Value = synchro } };
            this.NotifyHMIEventOccured(evtMsg);
        }
    }
}
