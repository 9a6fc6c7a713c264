using System.Collections.Generic;
using ArchitectureLayer.Architecture.Attributes;
using ArchitectureLayer.Services;
using RENLAVO.FM;
using ParametersManager.Architecture;
using RENLAVO.ProtMgr.Architecture;

namespace RENLAVO.SysDev.System
{
    /// <summary>
    /// This is the shared flow for rebuilding the logical topology from hardware; subclasses supply
    /// how the data is read.
    /// </summary>
    public abstract class UpdateTopologyFromPhysical : SynchronousService
    {
        #region Attributes
        /// <summary>
        /// Service ID
        /// </summary>
        protected const string SERVICE_ID = "UpdateTopologyFromPhysical";

        /// <summary>
        /// The System Device
        /// </summary>
        protected readonly Architecture.SystemDeviceBrick systemDevice;

        /// <summary>
        /// Parameters Manager port
        /// </summary>
        protected readonly IParametersManagerPort parametersManager;

        /// <summary>
        /// ProtMgr port
        /// </summary>
        protected readonly IProtocolsManagerPort protocolsManager;

        private bool topologyMatch;
        #endregion


        #region Constructor
        protected UpdateTopologyFromPhysical(string serviceId, IServiceOwner serviceOwner)
            : base(serviceId, serviceOwner)
        {
            this.systemDevice = (Architecture.SystemDeviceBrick)serviceOwner;
            this.protocolsManager = this.systemDevice.protocolsManager;
            this.parametersManager = this.systemDevice.ParametersManager;
        }
        #endregion


        #region Properties
        /// <summary>
        /// Indique si il y a correspondance entre la topologie logique et physique
        /// </summary>
        public bool IsTopologyMatch
        {
            get
            {
                return this.topologyMatch;
            }
        }
        #endregion


        #region Private methodes
        protected override object[] DoExecute(params object[] arguments)
        {
            object[] result;
            bool ok;

            if (arguments != null && arguments.Length >= 1)
            {
                // The argument shape is nested: arguments[0] is an object array whose first
                // element is the current match flag. When it is absent, the flag from the previous
                // run is used.
                object[] executeParameters = (object[])arguments[0];
                if (executeParameters != null && executeParameters.Length >= 1)
                {
                    this.topologyMatch = (bool)executeParameters[0];                    
                }
            }

            // Preparation and the apply step are skipped when the topology already matches, so
            // only the data update runs.
            if (!this.topologyMatch)
            {
                this.PrepareBeforeUpdateTopology();
            }

            ok = this.UpdateTopologyData(arguments);            

            if (!this.topologyMatch)
            {
                if (!ok)
                {
                    // On permet de lancer l'upload , attention ce service doit etre bloquant 
                    this.systemDevice.functionManager.DisplayMessageDialogBox(
                        new MsgConf(MsgIco.msgIcoError, MsgStyle.msgStyleDefaultBt1, MsgBt.msgBtOK, RENLAVO.SysDev.Properties.Resources.MESSAGE_IDENTIFICATION_TITLE),
                        new List<string>() { RENLAVO.SysDev.Properties.Resources.MESSAGE_IDENTIFICATION_ERROR });

                    result = new object[] { false };
                }
                else
                {
                    result = this.ApplyTopology();
                }
            }
            else
            {
                result = new object[] { true };
            }

            return result;
        }                
        #endregion


        #region Virtual protected methodes
        /// <summary>
        /// Permet de recuperer la touplogie du device
        /// </summary>
        /// <param name="updateTopoArguments">Arguments du service</param>
        /// <returns>True si l action c est bien passee</returns>
        public abstract bool UpdateTopologyData(object[] updateTopoArguments);


        /// <summary>
        /// Prepare le system device a la mise a jour de la topologie
        /// </summary>
        /// <returns>True si le preparation si c est bien passe</returns>
        protected virtual bool PrepareBeforeUpdateTopology()
        {
            // With no topology yet the device is prepared as an empty, editable one; otherwise the
            // existing topology is kept and edit mode is not entered.
            if (!this.systemDevice.TopologyCreated)
            {
                // Prepare the device with an empty topology
                this.systemDevice.PrepareForEditTopology(true);
            }
            else
            {
                // The device already has a topology, but we don't want to switch to edit mode at this moment
                this.systemDevice.PrepareForEditTopology(false);
            }

            return true;
        }


        /// <summary>
        /// Applique la topologie au device
        /// </summary>
        /// <returns>True si la methode s est bien passe</returns>
        protected virtual object[] ApplyTopology()
        {
            object[] result;

            this.systemDevice.ApplyTopology( true);

            // Zero sub-devices after the apply counts as an inconsistent topology and is reported
            // as a failure.
            if (this.systemDevice.SubDevices.Count == 0)
            {
                this.systemDevice.functionManager.DisplayMessageDialogBox(
                       new MsgConf(MsgIco.msgIcoError, MsgStyle.msgStyleDefaultBt1, MsgBt.msgBtOK, RENLAVO.SysDev.Properties.Resources.MESSAGE_IDENTIFICATION_TITLE),
                       new List<string>() { RENLAVO.SysDev.Properties.Resources.MESSAGE_TOPOLOGY_IS_NOT_CONSTISTENT });

                result = new object[] { false };
            }
            else
            {
                result = new object[] { true };
            }
            return result;
        }
        #endregion
    }
}
