using System;
using UIMessagesLibrary.UISpecificMessages;
using GUILibraryInterfaces.UIPresenter;
using KernelInterfaces.Techno;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Attributes.Enum;

namespace GUIDeviceLibrary.SynchronizationStatus
{
    /// <summary>
    /// Set business features to the SynchronizationStatus control.
    /// </summary>
    public class SynchronizationStatusBusinessPresenter : FunctionalBusinessPresenter
    {
        /// <summary>
        /// Attribute paths below are built from the MDL#, CFG#, PRM# and ATB# segments, joined by
        /// '|', that the parameter model resolves.
        /// </summary>
        private const String _ENVIRONMENT_MODELID = "Environment";

        private const String _NON_SYNCHRONIZED_LABEL_ATTR_PATH = "MDL#Environment|CFG#States|CFG#ApplicativeStates|PRM#DtmSynchronized|ATB#nonSynchronizedLabel";
        private const String _NON_SYNCHRONIZED_TOOLTIP_ATTR_PATH = "MDL#Environment|CFG#States|CFG#ApplicativeStates|PRM#DtmSynchronized|ATB#nonSynchronizedToolTip";
        private const String _SYNCHRONIZED_LABEL_ATTR_PATH = "MDL#Environment|CFG#States|CFG#ApplicativeStates|PRM#DtmSynchronized|ATB#synchronizedLabel";
        private const String _NOT_CON_LABEL_ATTR_PATH = "MDL#Environment|CFG#States|CFG#ApplicativeStates|PRM#DtmSynchronized|ATB#notConnectedLabel";
        private const String _SYNCHRONIZING_LABEL_ATTR_PATH = "MDL#Environment|CFG#States|CFG#ApplicativeStates|PRM#DtmSynchronized|ATB#synchronizingLabel";
        private const String _RIGHT_ICON_ATTR_PATH = "MDL#Environment|CFG#DTMSynchroBar|PRM#Right_Area|ATB#icon.Path";
        private const String _SYNCHRONIZATION_ATTR_PATH = "MDL#Environment|CFG#States|CFG#ApplicativeStates|PRM#DtmSynchronized|ATB#value";
        /// <summary>
        /// Attribute containing synchronized label value.
        /// </summary>
        private IAttribute synchronizedLabelAttr;
        /// <summary>
        /// Attribute containing non synchronized label value.
        /// </summary>
        private IAttribute nonSynchronizedLabelAttr;
        /// <summary>
        /// Attribute containing non synchronized tool tip value.
        /// </summary>
        private IAttribute nonSynchronizedToolTipAttr;
        /// <summary>
        /// Attribute containing right area button bitmap path value.
        /// </summary>
        private IAttribute rightAreaBitmapPathAttr;
        /// <summary>
        /// Attribute containing synchronized value.
        /// </summary>
        private IAttribute synchronizedAttr;
        /// <summary>
        /// Attribute containing not connected label value.
        /// </summary>
        private IAttribute notConnectedLabelAttr;
        /// <summary>
        /// Attribute containing synchronizing label value.
        /// </summary>
        private IAttribute synchronizingLabelAttr;
        
        /// <summary>
        /// Treat a request that is not treat by the presenter.
        /// </summary>
        public override UiResponseMessage TreatCurrentRequest(UiRequestMessage request)
        {
            // Returning null tells the caller this presenter does not answer any request.
            return null;
        }

        /// <summary>
        /// Initialize the presenter.
        /// </summary>
        /// <param name="id">Panel ID.</param>
        public override bool InitializePresenter(string id)
        {
            this.panelId = id;

            // look for environment model into parameter models.
            // if is present in parameter models, then get its attribute that hold all synchronization status.
            // if one of them is changed send event.
            if (this.kernel != null)
            {
                // Only the first parameter manager that holds the Environment model is used; the
                // loop stops at the break below.
                foreach (ParametersManager.Architecture.ParametersManagerBrick paramManager in this.kernel.ElementsProvider.GetElements<ParametersManager.Architecture.ParametersManagerBrick>())
                {                    
                    // A manager without the Environment model is skipped, so every attribute field
                    // stays null when no manager has it.
                    if (paramManager.parameterManagerPort.GetModel(_ENVIRONMENT_MODELID) != null) // found environment model.
                    {
                        // look after attributes storing value for labels and tooltip strings.
                        this.synchronizedLabelAttr = paramManager.parameterManagerPort.GetAttribute(_SYNCHRONIZED_LABEL_ATTR_PATH);
                        // Each label lookup may return null; the handler then leaves that slot of
                        // the event payload unset.
                        this.nonSynchronizedLabelAttr = paramManager.parameterManagerPort.GetAttribute(_NON_SYNCHRONIZED_LABEL_ATTR_PATH);
                        this.nonSynchronizedToolTipAttr = paramManager.parameterManagerPort.GetAttribute(_NON_SYNCHRONIZED_TOOLTIP_ATTR_PATH);
                        this.notConnectedLabelAttr = paramManager.parameterManagerPort.GetAttribute(_NOT_CON_LABEL_ATTR_PATH);
                        this.synchronizingLabelAttr = paramManager.parameterManagerPort.GetAttribute(_SYNCHRONIZING_LABEL_ATTR_PATH);

                        // if attribute synchronization attribute is still defined.
                        this.synchronizedAttr = paramManager.parameterManagerPort.GetAttribute(_SYNCHRONIZATION_ATTR_PATH);
                        if (this.synchronizedAttr != null)
                        {
                            // register event.
                            this.synchronizedAttr.ValueChanged += new IAttributeValueChangedHandler(OnSynchronizationChanged);
                            // The handler is called once by hand so the control gets the current
                            // state at once, without waiting for the first change.
                            this.OnSynchronizationChanged(this, this.synchronizedAttr);
                        }

                        // if attribute about bitmap of the right button is still defined, then send event.
                        this.rightAreaBitmapPathAttr = paramManager.parameterManagerPort.GetAttribute(_RIGHT_ICON_ATTR_PATH);
                        if (this.rightAreaBitmapPathAttr != null)
                        {
                            // register event.
                            this.rightAreaBitmapPathAttr.ValueChanged += new IAttributeValueChangedHandler(OnRightAreaBitmapPathChanged);
                            // The same first push happens for the right area icon, so the button
                            // shows its bitmap from the start.
                            this.OnRightAreaBitmapPathChanged(this, this.rightAreaBitmapPathAttr);
                        }
                        
                        // The attributes now point into one model, so searching further managers
                        // would only replace them.
                        break;
                    }
                }
            }
            // This returns true even when no kernel or Environment model was found, and the
            // control then gets no events.
            return true;
        }

        /// <summary>
        /// Release the ressources used.
        /// </summary>
        public override bool ReleasePresenter()
        {
            // Each handler is removed with the same method target that was added, so the delegate
            // matches and the model no longer keeps this presenter alive.
            if (this.synchronizedAttr != null)
            {
                this.synchronizedAttr.ValueChanged -= new IAttributeValueChangedHandler(OnSynchronizationChanged);
                this.synchronizedAttr = null;
            }
            if (this.rightAreaBitmapPathAttr != null)
            {
                this.rightAreaBitmapPathAttr.ValueChanged -= new IAttributeValueChangedHandler(OnRightAreaBitmapPathChanged);
            }
            return true;
        }

        /// <summary>
        /// Send an event about change in synchrnization state containing label (string) for control to set and the 
        /// associated value to send.
        /// </summary>
        /// <param name="sender">Object source of event <see cref="GUILibraryInterfaces.DataObjects.PMEvents.AttributeValueChangedEvent"/>.</param>
        /// <param name="attribute">Modified attribute containing synchronized state.</param>
        private void OnSynchronizationChanged(Object sender, IAttribute attribute)
        {
            // This is a direct cast, so any attribute that is not an EnumAttribute<ushort> throws
            // here; the null check below only catches a null attribute.
            EnumAttribute<ushort> synchroAttr = (EnumAttribute<ushort>)attribute;
            if (synchroAttr != null)
            {
                // Payload layout: [0] the raw state value, [1] the label, [2] the tooltip. The
                // label stays null when its attribute is missing.
                Object[] values = new Object[3];

                // get the new value of synchronization.
                ushort synchroValue = (ushort)synchroAttr.AsObject();
                values[0] = synchroValue;
                // Only the not synchronized state sets a tooltip, so every other state sends an
                // empty string to clear it.
                values[2] = String.Empty; // set in case where tool tip is not a value to give.

                // States are 0 not connected, 1 not synchronized, 2 synchronized and 3
                // synchronizing. Any other value still raises the event with a null label.
                switch (synchroValue)
                {
                    case 0: // not connected.
                        
                        // get the associated label string value if not null.
                        if (this.notConnectedLabelAttr != null)
                        {
                            values[1] = this.notConnectedLabelAttr.AsString();
                        }
                        break;
                    case 1: // not synchronized
                        // get the associated label and tool tip string value if not null.
                        if (this.nonSynchronizedLabelAttr != null)
                        {
                            values[1] = this.nonSynchronizedLabelAttr.AsString();
                        }
                        if (this.nonSynchronizedToolTipAttr != null)
                        {
                            values[2] = this.nonSynchronizedToolTipAttr.AsString();
                        }
                        break;
                    case 2: // synchronized.
                        // get the associated label string value if not null.
                        if (this.synchronizedLabelAttr != null)
                        {
                            values[1] = this.synchronizedLabelAttr.AsString();
                        }
                        break;
                    case 3: // synchronizing.
                        // get the associated label string value if not null.
                        if (this.synchronizingLabelAttr != null)
                        {
                            values[1] = this.synchronizingLabelAttr.AsString();
                        }
                        break;
                }
                EventInfo eventInfo = new EventInfo(this.panelId);
                eventInfo.InfoId = "OnSynchronizationChanged";
                eventInfo.Value = values;
                this.NotifyHMIEventOccured(new UiEventMessage[] { eventInfo });
            }
        }

        /// <summary>
        /// Send an event about change in bitmap use on button in right area containing label (string) for control to set and the 
        /// associated value to send.
        /// </summary>
        /// <param name="sender">Object source of event <see cref="GUILibraryInterfaces.DataObjects.PMEvents.AttributeValueChangedEvent"/>.</param>
        /// <param name="attribute">Modified attribute containing bitmap path.</param>
        private void OnRightAreaBitmapPathChanged(Object sender, IAttribute attribute)
        {
            EventInfo eventInfo = new EventInfo(this.panelId);
            eventInfo.InfoId = "OnRightAreaBitmapPathChanged";
            // The path is sent as stored, with no check that the file exists.
            eventInfo.Value = attribute.AsString();
            this.NotifyHMIEventOccured(new UiEventMessage[] { eventInfo });
        }
    }
}
