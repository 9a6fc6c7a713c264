using System;
using System.Collections.Generic;
using DD.ProtMgr.Architecture;
using RENLAVO.SysDev.Architecture;
using DriveTransportServices.DriveTransportTypes;

namespace ValriZo.Common
{
    /// <summary>
    /// Class that handles raw read parameters groups. Parameters are updated with the Db.
    /// </summary>
    internal class UpdateReadRawGroup : UpdateGroup
    {
        #region constants

        /// <summary>
        /// System device address to read/write raw parameteres
        /// </summary>
        private const byte SYSTEM_DEVICE_ADD = 1;

        /// <summary>
        /// Port to read/write raw parameteres
        /// </summary>
        private const byte PORT_ID = 0;

        /// <summary>
        /// The maximum number of raw parameters per group
        /// </summary>
        private const int MAX_PARAM_IN_GROUP = 24;

        /// <summary>
        /// Action to read raw parameteres
        /// </summary>
        private const string ACTION_ID = "ParametersSynchro";

        #endregion constants

        /// <summary>
        /// Dictionary of Db params and their values for the read raw parameters
        /// </summary>
        public Dictionary<ParametersManager.Valorizations.Parameters.IParameter, ushort> RawParametersValuesDic
        {
            // This returns the live dictionary, not a copy. Callers reading it while a refresh
            // runs should take lockObject.
            get
            {
                return rawParametersValuesDic;
            }
        }
        /// <summary>
        /// Initialise raw parameters and their values in the dictionary
        /// </summary>
        private readonly Dictionary<ParametersManager.Valorizations.Parameters.IParameter, ushort> rawParametersValuesDic =
                                new Dictionary<ParametersManager.Valorizations.Parameters.IParameter, ushort>();

        /// <summary>
        /// Object to lock in order to read raw parameters
        /// </summary>
        protected object lockObject = new object();

        /// <summary>
        /// Assign raw parameters to the group
        /// </summary>
        /// <param name="protocolsManager">Connection to the protocol handling port</param>
        /// <param name="changeOwner">The device who wants to change the parameter values in the Database.</param>
        public UpdateReadRawGroup(IProtocolsManagerPort protocolsManager, IDeviceBrick changeOwner)
            : base(MAX_PARAM_IN_GROUP, protocolsManager, changeOwner)
        {
        }

        /// <summary>
        /// Method used to add one parameter value in the UpdateReadRawGroup.
        /// </summary>
        /// <param name="paramToAdd">The parameter to add.</param>
        /// <param name="address">Address of the parameter to add.</param>
        /// <returns>True if succeeded.</returns>
        public override bool AddOneParam(ParametersManager.Valorizations.Parameters.IParameter paramToAdd, short address)
        {
            bool returnVal = false;

            // A parameter that is already present counts as a success and is not added again. This
            // avoids the throw from Dictionary.Add in both dictionaries.
            if (!dicoAddresses.ContainsKey(paramToAdd))
            {
                returnVal = AddOneParameterIfPossible(paramToAdd, address);

                if (returnVal)
                {
                    // Every parameter starts at 0 in the cache until a successful read replaces
                    // that value.
                    rawParametersValuesDic.Add(paramToAdd, 0);
                }
            }
            else
            {
                returnVal = true;
            }

            return returnVal;
        }

        /// <summary>
        /// Method used to clear all the parameters in the UpdateReadRawGroup.
        /// </summary>
        public override void ClearAllParams()
        {
            Clear();
            // The cache is cleared together with the group so it never keeps entries for
            // parameters that were removed.
            rawParametersValuesDic.Clear();
        }

        /// <summary>
        /// Method used to remove one parameter in the UpdateReadRawGroup.
        /// </summary>
        /// <param name="paramToRemove">The parameter to be removed.</param>
        /// <returns>True if succeeded.</returns>
        public override bool RemoveOneParam(ParametersManager.Valorizations.Parameters.IParameter paramToRemove)
        {
            bool returnVal = RemoveOneParamIfPossible(paramToRemove);

            if (returnVal)
            {
                // The cache entry is removed only when the group really held the parameter, which
                // keeps the two dictionaries in step.
                rawParametersValuesDic.Remove(paramToRemove);
            }

            return returnVal;
        }

        /// <summary>
        /// Perform the desired task to handle the param refreshing.
        /// </summary>
        /// <returns>The result of the refresh.</returns>
        public override RefreshResult PerformOnUpdateStep()
        {
            RefreshResult lastRefreshResult = RefreshResult.Success;

            // check that we have at least one param
            if (addresses != null && addresses.Length > 0)
            {
                // Lock the lock object to read raw parameters
                lock (lockObject)
                {
                    // All reads and cache updates happen under lockObject, which is separate from
                    // the lock on this used by Fill and Count.
                    lastRefreshResult = ReadParameters();
                }
            }

            return lastRefreshResult;
        }

        /// <summary>
        /// Method used to connect the UpdatereadRawGroup to the DB
        /// </summary>
        /// <returns>Returns true if has successfully connect to the Port.</returns>
        public override bool Connect()
        {
            return true;
        }

        /// <summary>
        /// Method used to disconnect the UpdateReadRawGroup from the DB
        /// </summary>
        /// <returns>Returns true if has successfully disconnected from the Port.</returns>
        public override bool Disconnect()
        {
            return true;
        }

        /// <summary>
        /// Read raw parameter values from the device
        /// </summary>
        private RefreshResult ReadParameters()
        {
            RefreshResult lastRefreshResult = RefreshResult.Success;

            // Check the time line
            if (protocolsManager.IsInTimeout())
            {
                // The port is checked here before anything is sent. Unlike UpdateReadGroup, this
                // method has no try/catch, so an exception from the port or from a cast reaches
                // the caller.
                return RefreshResult.TimeOut;
            }

            // Get the data into address object
            object[] addressesObject = Array.ConvertAll(addresses, obj => (object)obj);

            // Send request on do telegram as short[] at once, get updated value as object[2]
            // bool[] 0       if message was successfully sent, 
            // object[] 1     an array of values or status of each individual read
            object[] response = protocolsManager.ExecuteCommunicationService("ReadParamsNonCons", addressesObject);

            // Check response status
            if (response != null)
            {
                // Check response
                if ( (response.Length == 2) && (bool)response[0])
                {
                    // Get read parameter result
                    ReadParamResult[] values = (ReadParamResult[])response[1];

                    // Check array of read results
                    if (values != null)
                    {
                        // The reply is in the same order as addressesObject, which comes from
                        // addresses, so values[i] belongs to parameters[i].
                        for (int i = 0; i < values.Length; i++)
                        {
                            // Check array borders
                            if (values.Length != addressesObject.Length)
                            {
                                // A reply whose length does not match leaves the whole cache
                                // unchanged.
                                break;
                            }

                            // The ContainsKey test keeps this from adding cache entries for
                            // parameters that entered the group through Fill rather than
                            // AddOneParam.
                            if ((values[i].result == eReadWriteParam.RW_OK)
                              && rawParametersValuesDic.ContainsKey(parameters[i]))
                            {
                                // Update a raw parameter value in the dictionary
                                rawParametersValuesDic[parameters[i]] = (ushort)values[i].value;
                            }
                        }
                    }
                }
            }
            else
            {
                // A null reply is reported as TimeOut. A reply flagged as failed still reports
                // Success.
                lastRefreshResult = RefreshResult.TimeOut;
            }

            return lastRefreshResult;
        }
    }
}
