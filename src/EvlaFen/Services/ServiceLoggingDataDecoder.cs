/*
 * Decodes a big-endian binary log into a list of DiagnosticLogParameter records. Decode first
 * loads the parameters of the ServicesLoggingParametersGroup in the DeviceParameters model. It
 * then walks the bytes record by record: a 2-byte address, a type byte, and a value whose length
 * depends on the type. Each address is matched against the parameters' mbAddress attribute to fill
 * in a code, a long label and a formatted display value, and only matched records are kept.
 * BinaryData must be set before Decode, and DiagnosticLogParametersData holds the result
 * afterwards.
 */
using System;
using System.Collections.Generic;
using ParametersManager.Architecture;
using ParametersManager.Services;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Attributes.Enum;
using ParametersManager.Valorizations.Groups;
using ParametersManager.Valorizations.Model;
using ParametersManager.Valorizations.Parameters;
using ArchitectureLayer.Architecture;


namespace EvlaFen.Services
{
    /// <summary>
    /// Decodes binary service logging data into DiagnosticLogParameter objects with the parameter code, long label and displayed value
    /// </summary>
    internal class ServiceLoggingDataDecoder
    {
        #region Private Enums



        /// <summary>
        /// Values follow the high nibble of a record's type byte, so List08 is 0 and MultipleList08
        /// is 5.
        /// </summary>
        internal enum Type
        {
            List08,
            Num16,
            Num32,
            Reg16,
            List16,
            MultipleList08
        }

        internal enum SignedConfiguration
        {
            NotSigned,
            Signed
        }

        #endregion

        #region Private Struct

        internal struct DataType
        {            
            public Type paramType;
            public SignedConfiguration signedConfig;
        }

        #endregion

        #region ParameterManager service id and parameter value enumlist name

        private const string ParametersManagerServicesId = "ParametersManagerServices";
        private const string DeviceParameters = "DeviceParameters";
        private const string LongLabelAttribute = "LongLabel";
        private const string MbAddressAttribute = "mbAddress";
        private const string ValueAttribute = "Value";
        private const string ServicesLoggingParametersGroup = "ServicesLoggingParametersGroup";
        #endregion 

        #region Private Variables

        private byte[] binaryData = null;
        /// <summary>
        /// Replaced by each Decode call that finds group parameters.
        /// </summary>
        private IList<DiagnosticLogParameter> diagLogParametersData = null;
        private IList<IParameter> dataLoggingParameters = null;
        private IParametersManagerPort devicePm = null;
        private ArchitectureLayer.Architecture.IKernel kernel = null;
        #endregion

        #region Constructor

        public ServiceLoggingDataDecoder(IParametersManagerPort parameterManager, IKernel kernel)
        {
            devicePm = parameterManager;
            this.kernel = kernel;
        }
        #endregion

        #region Properties

        public byte[] BinaryData
        {
            get
            {
                return binaryData;
            }
            // A null assignment is ignored, leaving the earlier bytes in place.
            set
            {
                if (value != null)
                    binaryData = value;
            }
        }

        public IList<DiagnosticLogParameter> DiagnosticLogParametersData
        {
            get
            {
                return diagLogParametersData;
            }            
            private set
            {
                diagLogParametersData = value;
            }
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Returns false without touching the result when the group has no parameters. Otherwise it
        /// decodes up to the record count given in the first two bytes, stopping early when a
        /// header or value would run past the end. A truncated buffer still returns true with the
        /// records decoded so far. A buffer shorter than two bytes returns false with an empty
        /// result list.
        /// </summary>
        internal bool Decode()
        {
            bool isDecoded = false;
            ushort numOfBytesForAdrressInBinData = 2;
            dataLoggingParameters = GetDataLoggingGroupParameters();

            if (this.dataLoggingParameters == null || this.dataLoggingParameters.Count == 0)
            {
                return isDecoded;
            }

            IList<DiagnosticLogParameter> paramsInfo = new List<DiagnosticLogParameter>();
            if (this.binaryData != null && this.binaryData.Length >= 2)
            {
                // The byte swap turns the big-endian count into the order BitConverter expects on
                // little-endian platforms, so bytes 00 03 give 3. A count with the top bit set is
                // negative and decodes nothing.
                short numOfParams = BitConverter.ToInt16(new byte[]{this.binaryData[1], this.binaryData[0] }, 0);
                int startIndex = 2;                
                for (int index = 0; index < numOfParams; index ++)
                {
                    // A record needs its 2-byte address plus the type byte before anything is
                    // read.
                    if (!HasBytes(this.binaryData, startIndex, numOfBytesForAdrressInBinData + 1))
                    {
                        break;
                    }
                    DiagnosticLogParameter param = new DiagnosticLogParameter();
                    param.Address = BitConverter.ToUInt16(new byte[] { this.binaryData[startIndex + 1], this.binaryData[startIndex] }, 0);
                    startIndex = startIndex + numOfBytesForAdrressInBinData;
                    ushort dataTypeVal = (ushort)this.binaryData[startIndex];
                    startIndex = startIndex + 1;
                    DataType paramDataType = GetParameterDataType(dataTypeVal);                    
                    int operandsize = 0;
                    param = GetParameterValue(param, paramDataType, this.binaryData, startIndex, out operandsize);
                    if (param == null)
                    {
                        break;
                    }
                    // A record with no matching group parameter keeps a null code and is dropped,
                    // but its bytes are still skipped.
                    if (param != null && param.Code != null)
                    {
                        paramsInfo.Add(param);
                    }
                    // Unknown type values and MultipleList08 report a size of 0, so the next
                    // record is read right after the type byte.
                    startIndex = startIndex + operandsize;
                }
                isDecoded = true;
            }
            DiagnosticLogParametersData = paramsInfo;
            if(this.dataLoggingParameters != null)
                this.dataLoggingParameters.Clear();
            return isDecoded;
        }

        #endregion

        #region Private Methods
        private static bool HasBytes(byte[] bytes, int startIndex, int count)
        {
            return bytes != null && startIndex >= 0 && count >= 0 && startIndex <= bytes.Length - count;
        }

        /// <summary>
        /// Bit 0 of the type byte is the signed flag and bits 4 to 7 are the type; for example 0x21
        /// gives type 2, Num32, signed. Bits 1 to 3 are ignored, and a high nibble above 5 yields a
        /// Type that no case handles.
        /// </summary>
        private DataType GetParameterDataType(ushort dataTypeVal)
        {
            ushort signedConfigMask = 1;
            ushort dataTypeMask = 240;
            ushort signedConfig = (ushort)(dataTypeVal & signedConfigMask);
            ushort paramType = (ushort)((dataTypeVal & dataTypeMask) >> 4);
            DataType paramDataType = new DataType();
            paramDataType.paramType = (Type)paramType;
            paramDataType.signedConfig = (SignedConfiguration)signedConfig;
            return paramDataType;
        }

        /// <summary>
        /// Reads the value at startIndex and reports through valueSize how many bytes the record
        /// body occupies. It returns null only when the buffer is too short for the fixed part of
        /// the value.
        /// </summary>
        private DiagnosticLogParameter GetParameterValue(DiagnosticLogParameter paramInfo, DataType paramDataType
                , byte[] bytes, int startIndex, out int valueSize)
        {
            ushort listOneByteLength = 1;
            ushort listTwoBytesLength = 2;
            ushort numberFourBytesLength = 4;
            ushort startIndexIncretementForValue = 1;
            ushort startIndexIncretementForAfterDecoupleIndex = 1;
            valueSize = 0;
            switch (paramDataType.paramType)
            {
                case Type.List08:
                    {
                        if (!HasBytes(bytes, startIndex, listOneByteLength))
                            return null;
                        ushort paramVal = bytes[startIndex];
                        valueSize = listOneByteLength;
                        GetParameterInfo(ref paramInfo, paramVal);
                        break;
                    }
                case Type.Num16:
                    {
                        if (!HasBytes(bytes, startIndex, listTwoBytesLength + startIndexIncretementForValue + 1))
                            return null;
                        ushort paramVal = BitConverter.ToUInt16(new byte[] { bytes[startIndex + 1], bytes[startIndex] }, 0);
                        // The layout is two value bytes, one more byte, then a count byte giving
                        // how many further bytes to skip; a count of 3 makes the body 2 + 1 + 1 +
                        // 3 = 7 bytes. The length check covers only the fixed four bytes, and
                        // skipped bytes past the end are caught by the next record's header check.
                        valueSize = listTwoBytesLength + startIndexIncretementForValue;  /*numvalue: for 2 bytes value and 1 byte for end of array*/
                        ushort decoupleindex = bytes[startIndex + valueSize];
                        valueSize = valueSize + decoupleindex + startIndexIncretementForAfterDecoupleIndex;
                        GetParameterInfo(ref paramInfo, paramVal);
                        break;
                    }
                case Type.Num32:
                    {
                        if (!HasBytes(bytes, startIndex, numberFourBytesLength + startIndexIncretementForValue + 1))
                            return null;
                        // Uses the same layout with four value bytes read as a signed big-endian
                        // int. The count byte sits five bytes after the value start, giving a body
                        // of 6 plus the count.
                        int paramVal = BitConverter.ToInt32(new byte[] { bytes[startIndex + 3], bytes[startIndex + 2], bytes[startIndex + 1], bytes[startIndex] }, 0);
                        valueSize = numberFourBytesLength + startIndexIncretementForValue; /*numvalue: for 4 bytes value and 1 byte for end of array*/
                        startIndex = startIndex + valueSize;
                        ushort decoupleindex = bytes[startIndex];
                        valueSize = valueSize + decoupleindex + startIndexIncretementForAfterDecoupleIndex;
                        GetParameterInfo(ref paramInfo, paramVal);
                        break;
                    }
                case Type.List16:
                    {
                        if (!HasBytes(bytes, startIndex, listTwoBytesLength))
                            return null;
                        ushort paramVal = BitConverter.ToUInt16(new byte[] { bytes[startIndex + 1], bytes[startIndex] }, 0);
                        valueSize = listTwoBytesLength;
                        GetParameterInfo(ref paramInfo, paramVal);
                        break;
                    }
                case Type.Reg16:
                    {
                        if (!HasBytes(bytes, startIndex, listTwoBytesLength))
                            return null;
                        ushort paramVal = BitConverter.ToUInt16(new byte[] { bytes[startIndex + 1], bytes[startIndex] }, 0);
                        valueSize = listTwoBytesLength;
                        GetParameterInfo(ref paramInfo, paramVal);
                        break;
                    }
                // Produces no value and a size of 0, so the record keeps only its address.
                case Type.MultipleList08:
                    break;
            }
            return paramInfo;
        }

        /// <summary>
        /// Compares the address, as decimal text, with each parameter's displayed mbAddress, so
        /// address 1200 matches "1200". The first match sets Code, LongLabel and Value and ends the
        /// search.
        /// </summary>
        private void GetParameterInfo(ref DiagnosticLogParameter paramInfo, int rawValue)
        {
            if (paramInfo != null && dataLoggingParameters != null && dataLoggingParameters.Count > 0)
            {
                foreach (IParameter param in dataLoggingParameters)
                {
                    IAttribute modusAttribute = param.GetAttribute(MbAddressAttribute);
                    if (modusAttribute != null)
                    {
                        if (paramInfo.Address.ToString().Equals(modusAttribute.AsDisplayedValue()))
                        {
                            paramInfo.Code = param.Id;
                            IAttribute longLabelAttr = param.GetAttribute(LongLabelAttribute);
                            if (longLabelAttr != null)
                            {
                                paramInfo.LongLabel = longLabelAttr.AsDisplayedValue();
                            }
                            IAttribute valAttr = param.GetAttribute(ValueAttribute);
                            if (valAttr != null)
                            {
                                paramInfo.Value= GetDisplayValue(valAttr, rawValue);
                            }
                            break;
                        }
                    }

                }
            }
        }

        /// <summary>
        /// Returns null when the model or the group is missing, which makes Decode return false.
        /// </summary>
        private IList<IParameter> GetDataLoggingGroupParameters()
        {
            IModel devPmodel = devicePm.GetModel(DeviceParameters);
            if (devPmodel != null)
            {
                IGroup dataloggingGroup = devPmodel.GetGroup(ServicesLoggingParametersGroup);
                if (dataloggingGroup != null)
                {
                    return dataloggingGroup.GetParameters();
                }
            }
            return null;
        }

        /// <summary>
        /// This method is used to retreive the value of any parameter 
        /// </summary>
        private string GetDisplayValue(IAttribute valAttr, int rawValue)
        {
            // Asks the GetFormattedValue service to format the raw number as text for the
            // attribute. Any reply other than a single element leaves the empty string, and a
            // non-string element gives null.
            string displayValue = string.Empty;
            if (valAttr == null)
            {
                return displayValue;

            }
            var parameterArgs = kernel.ServicesManager.ExecuteInternalService(ParametersManagerServicesId, new object[] { 
                                PMServicesType.GetFormattedValue, valAttr, rawValue.ToString() });
            if (parameterArgs != null && parameterArgs.Length == 1)
            {
                displayValue = parameterArgs[0] as string;
            }           
            return displayValue;
        }
        #endregion
    }

}
