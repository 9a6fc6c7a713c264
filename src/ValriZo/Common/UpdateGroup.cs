using System;
using System.Collections.Generic;
using System.Linq;
using RENLAVO.SysDev.Architecture;
using DD.ProtMgr.Architecture;
using ParametersManager.Descriptors.DataTypes.Enums;
using ParametersManager.Valorizations.Parameters;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Descriptors.DataTypes;
using ParametersManager.Descriptors.DataTypes.Mixed;

namespace ValriZo.Common
{
    /// <summary>
    /// Class that handles parameters containers.
    /// This class is abstract.
    /// </summary>
    public abstract class UpdateGroup
    {
        /// <summary>
        /// Holds the same entries as dicoAddresses, in the same order as parameters, so
        /// addresses[i] is always the address of parameters[i]. The reads depend on this to match
        /// device replies to parameters.
        /// </summary>
        protected short[] addresses;
        protected IParameter[] parameters;
        /// <summary>
        /// This is the master list. The two arrays are only a snapshot of it, rebuilt by
        /// RebuildArrays after every change. Because it is keyed by parameter, adding the same
        /// parameter twice throws from Dictionary.Add.
        /// </summary>
        protected Dictionary<IParameter, short> dicoAddresses;
        /// <summary>
        /// Passed to ChangeFrom as the source of every value change made by this group.
        /// </summary>
        private IDeviceBrick changeOwner;
        protected IProtocolsManagerPort protocolsManager;
        /// <summary>
        /// In Fill this is compared with the total byte size of the parameters taken. In
        /// AddOneParameterIfPossible it is compared with the parameter count.
        /// </summary>
        private readonly int maxSize;

        /// <summary>
        /// The number of parameter that this UpdateGroup holds.
        /// </summary>
        public int Count
        {
            get
            {
                // This uses the same lock as Fill, so callers never see a count taken in the
                // middle of a fill.
                lock (this)
                {
                    return dicoAddresses.Count;
                }
            }
        }

        /// <summary>
        /// Array of parameters of the UpdateGroup.
        /// </summary>
        public IParameter[] Parameters
        {
            get
            {
                return parameters;
            }
        }

        /// <summary>
        /// Constructor for the UpdateGroup class.
        /// </summary>
        /// <param name="maxSize">Maximum number of parameters that the UpdateGroup can hold.</param>
        /// <param name="protocolsManager">Connection to the protocol handling port</param>
        /// <param name="owner">The device who wants to change the parameter values in the Database.</param>
        public UpdateGroup(int maxSize, IProtocolsManagerPort protocolsManager, IDeviceBrick owner)
        {
            addresses = new short[maxSize];
            parameters = new IParameter[maxSize];
            dicoAddresses = new Dictionary<IParameter, short>(maxSize);
            this.maxSize = maxSize;
            this.protocolsManager = protocolsManager;
            changeOwner = owner;
        }

        /// <summary>
        /// Clear all the members inside the UpdateGroup.
        /// </summary>
        protected void Clear()
        {
            // The dictionary is emptied but kept, while the arrays are set to null.
            // PerformOnUpdateStep checks for null arrays, and Count still returns 0.
            if (dicoAddresses != null)
            {
                dicoAddresses.Clear();
            }
            if (parameters != null)
            {
                parameters = null;
            }
            if (addresses != null)
            {
                addresses = null;
            }
        }

        /// <summary>
        /// Rebuilds the two arrays who contains parameters and their addresses.
        /// </summary>
        private void RebuildArrays()
        {
            // Both arrays are filled in one pass over the dictionary, so their indexes stay
            // paired. Both are sized to the dictionary count, so an empty group gives two empty
            // arrays.
            int i = 0;

            if (dicoAddresses != null)
            {
                int count = dicoAddresses.Count;
                parameters = new IParameter[count];
                addresses = new short[count];
            }

            if (dicoAddresses != null)
            {

                foreach (KeyValuePair<IParameter, short> kvp in dicoAddresses)
                {
                    parameters[i] = kvp.Key;
                    addresses[i] = kvp.Value;
                    i++;
                }
            }
        }

        /// <summary>
        /// Method used to remove the desired parameter if it is contained in the UpdateGroup.
        /// </summary>
        /// <param name="paramToRemove">The parameter to be removed.</param>
        /// <returns>True if succeeded</returns>
        protected bool RemoveOneParamIfPossible(IParameter paramToRemove)
        {
            // The arrays are rebuilt only when something was actually removed. Removing a
            // parameter that is not present returns false and changes nothing.
            bool removed = dicoAddresses.Remove(paramToRemove);

            if (removed)
            {
                RebuildArrays();
            }
            return removed;
        }

        /// <summary>
        /// Method used to add a parameter in the UpdateGroup if possible.
        /// </summary>
        /// <param name="paramToAdd">Parameter to be added in the group.</param>
        /// <param name="address">Address of the parameter to be added in the group.</param>
        /// <returns>False if max number of param already reach.</returns>
        protected bool AddOneParameterIfPossible(IParameter paramToAdd, short address)
        {
            bool added = false;

            // This is a limit on the number of parameters, unlike the byte-size limit in Fill.
            // Adding a parameter that is already present throws instead of returning false.
            if (this.Count != maxSize)
            {
                added = true;
                dicoAddresses.Add(paramToAdd, address);

                RebuildArrays();
            }
            return added;
        }

        #region ChangeParamValue

        /// <summary>
        /// Local method used for the UpdateGroups to change Db parameter values when they are notified by the DriveServices.
        /// </summary>
        /// <param name="paramToChange">The parameter value to change in the Database.</param>
        /// <param name="newValue">The new value.</param>
        protected void ChangeParamValue(IParameter paramToChange, short newValue)
        {
            // All three overloads write to the "Value" attribute on behalf of changeOwner. They
            // differ only in the boxed type handed to ChangeFrom.
            paramToChange.GetAttribute("Value").ChangeFrom(changeOwner, newValue, true);
        }

        /// <summary>
        /// Local method used for the UpdateGroups to change Db parameter values when they are notified by the DriveServices.
        /// </summary>
        /// <param name="paramToChange">The parameter value to change in the Database.</param>
        /// <param name="newValue">The new value.</param>
        protected void ChangeParamValue(IParameter paramToChange, int newValue)
        {
            paramToChange.GetAttribute("Value").ChangeFrom(changeOwner, newValue, true);
        }

        /// <summary>
        /// Local method used for the UpdateGroups to change Db parameter values when they are notified by the DriveServices.
        /// </summary>
        /// <param name="paramToChange">The parameter value to change in the Database.</param>
        /// <param name="newValue">The new value.</param>
        protected void ChangeParamValue(IParameter paramToChange, uint newValue)
        {
            paramToChange.GetAttribute("Value").ChangeFrom(changeOwner, newValue, true);
        }
        #endregion ChangeParamValue

        /// <summary>Fills the UpdateGroup with one parameter.</summary>
        public int Fill(IParameter paramToAdd)
        {
            IEnumerator<IParameter> one = new List<IParameter> { paramToAdd }.GetEnumerator();
            one.MoveNext();
            return Fill(one);
        }

        /// <summary>
        /// Fills the UpdateGroup with the desired number of params.
        /// </summary>
        /// <param name="paramsToAdd">Enumerator positioned on the parameters to add.</param>
        /// <returns>The number of parameters taken from the enumerator.</returns>
        public int Fill(IEnumerator<IParameter> paramsToAdd)
        {
            // This local variable is used to contain the address that will be the "index" or the "key" of the dictionary.
            UInt16Attribute uint16attributeAddress = null;

            // This local variable is used to pass the parameter that will be the "value" of the dictionary.
            IParameter paramToAdd = null;

            // This local variables are used to determine if the array will still be filled.
            int nbParamInList = 0;
            // This counts bytes, using 2 or 4 per parameter from GetSize. Another parameter is
            // taken only while a 4-byte value would still fit, so with maxSize 90 and only
            // 4-byte values the loop stops after 22 parameters, at 88 bytes.
            uint totalSizeOfParams = 0;

            lock (this)
            {
                // Current is read before MoveNext, so the caller must pass an enumerator that
                // already points at the first parameter. A null enumerator takes no parameter but
                // still returns 1.
                do
                {
                    if (paramsToAdd != null)
                    {
                        paramToAdd = paramsToAdd.Current;
                    }

                    // check that we actually retrieved one parms                                       
                    if (paramToAdd != null)
                    {
                        // A parameter with no mbAddress attribute is skipped, but it still counts
                        // in the value returned. That keeps the caller's position in the
                        // enumerator correct.
                        uint16attributeAddress = (UInt16Attribute)paramToAdd.GetAttribute("mbAddress");

                        if (uint16attributeAddress != null)
                        {
                            short address = (short)uint16attributeAddress.Value;

                            IAttribute att1 = paramToAdd.GetAttribute("Value");

                            if (att1 != null)
                            {
                                uint sizeOfValueData = GetSize(att1.DataType);
                                totalSizeOfParams += sizeOfValueData;
                            }
                            else
                            {
                                // If we cannot retrieve data type then we assume the read/write register is 16 bit
                                totalSizeOfParams += 2;
                            }

                            // If the parameter is already in the group, this throws and the arrays
                            // are not rebuilt.
                            dicoAddresses.Add(paramToAdd, address);
                        }
                    }
                    // This counts every element that was visited, including skipped ones and
                    // nulls.
                    nbParamInList++;

                } while (paramsToAdd != null && (totalSizeOfParams + 4 <= maxSize && paramsToAdd.MoveNext()));

                // we are done with the update group, we can rebuild the array
                RebuildArrays();

            }

            return nbParamInList;
        }

        /// <summary>
        /// Method used to get the number of byte that a parameter with a specific dataType occupies into a message.
        /// This method has to be updated if a type of dataType is added to the ParameterManager.
        /// </summary>
        /// <param name="dataType">Data type of the parameter to be evaluated.</param>
        /// <returns>The size in bytes.</returns>
        private uint GetSize(IDataType dataType)
        {
            // Any data type not listed below falls back to 2 bytes, the size of a single 16-bit
            // register.
            uint returnSize = 2;
            if ((dataType is UInt32Type)
                || (dataType is Int32Type)
                || (dataType is EnumType<uint>)
                || (dataType is EnumType<int>)
                || (dataType is MixedType<uint>)
                || (dataType is MixedType<int>)
                || (dataType is RegisterDataTypeTemplate<uint>)
                || (dataType is RegisterDataTypeTemplate<int>)
              )
            {
                returnSize = 4;
            }
            else if ((dataType is UInt16Type)
                     || (dataType is Int16Type)
                     || (dataType is EnumType<ushort>)
                     || (dataType is EnumType<short>)
                     || (dataType is MixedType<ushort>)
                     || (dataType is MixedType<short>)
                     || (dataType is RegisterDataTypeTemplate<ushort>)
                     || (dataType is RegisterDataTypeTemplate<short>)
                    )
            {
                returnSize = 2;
            }

            return returnSize;
        }

        /// <summary>
        /// Perform the desired task to handle the param refreshing.
        /// </summary>
        /// <returns>The result of the refresh.</returns>
        public abstract RefreshResult PerformOnUpdateStep();

        /// <summary>
        /// Method used to add one parameter value in the UpdateGroup.
        /// </summary>
        /// <param name="paramToAdd">The parameter to add.</param>
        /// <param name="address">Address of the parameter to add if needed.</param>
        /// <returns>True if succeeded.</returns>
        public abstract bool AddOneParam(IParameter paramToAdd, short address);

        /// <summary>
        /// Method used to clear all the parameters in the UpdateGroup.
        /// </summary>
        public abstract void ClearAllParams();

        /// <summary>
        /// Method used to remove one parameter in the UpdateGroup.
        /// </summary>
        /// <param name="paramToRemove">The parameter to be removed.</param>
        /// <returns>True if succeeded.</returns>
        public abstract bool RemoveOneParam(IParameter paramToRemove);

        /// <summary>
        /// Abstract method used to connect the UpdateGroup from the Port.
        /// </summary>
        /// <returns>Returns true if has successfully connect to the Port.</returns>
        public abstract bool Connect();

        /// <summary>
        /// Abstract method used to disconnect the UpdateGroup from the Port.
        /// </summary>
        /// <returns>Returns true if has successfully disconnected from the Port.</returns>
        public abstract bool Disconnect();
    }
}
