using System;
using DD.ProtMgr.Architecture;
using RENLAVO.SysDev.Architecture;
using DriveTransportServices.DriveTransportTypes;

namespace ValriZo.Common
{
    /// <summary>
    /// Class that handles read parameters groups. Parameters are updated with the Db.
    /// </summary>
    internal class UpdateReadGroup : UpdateGroup
    {
        #region constants

        /// <summary>
        /// System device address to read parameters
        /// </summary>
        private const byte SYSTEM_DEVICE_ADD = 1;

        /// <summary>
        /// Port to read parameters
        /// </summary>
        private const byte PORT_ID = 0;

        /// <summary>
        /// The maximum number of parameters per group
        /// </summary>
        private const int MAX_PARAM_IN_GROUP = 90;

        /// <summary>
        /// Neither SYSTEM_DEVICE_ADD, PORT_ID nor this ID is used in the reads shown here.
        /// </summary>
        private const string ACTION_ID = "ParametersSynchro";

        #endregion constants

        /// <summary>
        /// Creates a read group bound to the given port and change owner.
        /// </summary>
        public UpdateReadGroup(IProtocolsManagerPort protocolsManager, IDeviceBrick changeOwner) :
            base(MAX_PARAM_IN_GROUP, protocolsManager, changeOwner)
        {
        }

        /// <summary>
        /// Method used to add one parameter value in the UpdateReadGroup.
        /// </summary>
        /// <param name="paramToAdd">The parameter to add.</param>
        /// <param name="address">Address of the parameter to add.</param>
        /// <returns>True if succeeded.</returns>
        public override bool AddOneParam(ParametersManager.Valorizations.Parameters.IParameter paramToAdd, short address)
        {
            return AddOneParameterIfPossible(paramToAdd, address);
        }

        /// <summary>
        /// Method used to remove one parameter in the UpdateReadGroup.
        /// </summary>
        /// <param name="paramToRemove">The parameter to be removed.</param>
        /// <returns>True if succeeded.</returns>
        public override bool RemoveOneParam(ParametersManager.Valorizations.Parameters.IParameter paramToRemove)
        {
            return RemoveOneParamIfPossible(paramToRemove);
        }

        /// <summary>
        /// Method used to clear all the parameters in the UpdateReadGroup.
        /// </summary>
        public override void ClearAllParams()
        {
            Clear();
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
                // This runs only when the arrays exist and are not empty, so a cleared or empty
                // group reports Success without touching the port.
                lastRefreshResult = ReadParameters();
            }

            return lastRefreshResult;
        }

        /// <summary>
        /// Method used to connect the UpdateReadGroup to the Port.
        /// </summary>
        /// <returns>Returns true if has successfully connect to the Port.</returns>
        public override bool Connect()
        {
            return true;
        }

        /// <summary>
        /// Method used to disconnect the UpdateReadGroup from the Port.
        /// </summary>
        /// <returns>Returns true if has successfully disconnected from the Port.</returns>
        public override bool Disconnect()
        {
            return true;
        }

        /// <summary>
        /// Method used to read the values in the desired parameters.
        /// </summary>
        private RefreshResult ReadParameters()
        {
            RefreshResult lastRefreshResult = RefreshResult.Success;
            object[] response = null;

            try
            {
                object[] addressesObject = Array.ConvertAll(addresses, obj => (object)obj);

                if (protocolsManager != null && !protocolsManager.IsInTimeout())
                {
                    // If the port is null or in timeout, nothing is sent. response then stays
                    // null, and the result becomes TimeOut.
                    response = protocolsManager.ExecuteCommunicationService("ReadParamsNonCons", addressesObject);
                }

                if (response != null)
                {
                    // If the reply is flagged as failed, or does not have exactly two elements,
                    // nothing is changed and Success is returned.
                    if ( (response.Length == 2) && (bool)response[0])
                    {
                        ReadParamResult[] values = (ReadParamResult[])response[1];

                        if (values != null)
                        {
                            for (int i = 0; i < values.Length; i++)
                            {
                                // Replies are matched to parameters by position only. If the reply
                                // length differs from the address count, no value at all is
                                // applied.
                                if (values.Length != addressesObject.Length)
                                {
                                    break;
                                }

                                ParametersManager.Valorizations.Parameters.IParameter param = parameters[i];

                                // Entries that did not read successfully keep their previous value
                                // in the database.
                                if (values[i].result == eReadWriteParam.RW_OK)
                                {
                                    // Every value is written through the uint overload, whatever
                                    // the parameter's own type is.
                                    uint u32value = Convert.ToUInt32(values[i].value);
                                    ChangeParamValue(param, u32value);
                                }
                            }
                        }
                    }
                }
                else
                {
                    lastRefreshResult = RefreshResult.TimeOut;
                }
            }
            catch (Exception)
            {
                lastRefreshResult = RefreshResult.TimeOut;
            }

            return lastRefreshResult;
        }

    }
}
