/*
 * Decodes a device's extended fault-history byte block into a list of ExtendedErrorHistory records
 * with display-ready values. Decode first loads one parameter attribute per context code from the
 * parameters manager, then reads the record length from the block header and slices the block into
 * fixed-size records. DecodeErrorContext parses each record and converts raw 16-bit values to
 * labels through the kernel's parameters-manager service. The records are then reordered and
 * filtered by error index, and the attribute map is discarded, so the private helpers only work
 * while Decode runs. Set BinaryData before calling Decode; the results appear in
 * ExtendedErrorContext.
 */
using ParametersManager.Valorizations.Attributes.Enum;
using ParametersManager.Architecture;
using ArchitectureLayer.Architecture;
using System.Collections.Generic;
using System;
using System.Linq;
using ParametersManager.Valorizations;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Parameters;
using static DiagnosticCommon.FaultInfo;
using ValriZo.Common;
using ParametersManager.Services;
using CalveRen;

namespace EvlaFen.Services
{
    internal class ExtendedErrorHistoryDecoder
    {
        #region Constants
        /// <summary>
        /// Service id passed to the kernel's ServicesManager when converting raw values to labels
        /// in GetDisplayValue.
        /// </summary>
        public const string PARAMETERS_MANAGER_SERVICES_ID = "ParametersManagerServices";
        /// <summary>
        /// Name of the attribute read from a parameter's owner in GetLongLabel.
        /// </summary>
        public const string LongLabelAttribute = "LongLabel";

        /// <summary>
        /// Field widths in bytes within one extended record, used to advance the read offset. The
        /// record length itself is read from the block header.
        /// </summary>
        internal class Constants
        {
            public const ushort DATE_SIZE = 2;
            public const ushort TIME_SIZE = 2;
            public const ushort ERROR_CODE_SIZE = 1;
            public const ushort HMI_STATUS_SIZE = 1;
            public const ushort PARAMETER_VALUE_SIZE = 2;
            public const ushort PARAM_EXTENDED_VALUES_SIZE = 20;
            public const ushort SINGLE_EXTENDED_ERROR_DATASIZE = 196;
        }
        #endregion Constants

        #region ContextParameters
        /// <summary>
        /// Codes used as keys in both the attribute map and each record's dictionary, and as the
        /// Code of each CurrentFaultParameters. DP is used only to label error codes, and HS
        /// carries the HMI status.
        /// </summary>
        internal class ContextParameters
        {
            public const string DP = "DP";
            public const string HS = "HS";
            public const string EP = "EP";
            public const string IP = "IP";
            public const string CMP = "CMP";
            public const string LCP = "LCP";
            public const string RFP = "RFP";
            public const string RTP = "RTP";
            public const string ULP = "ULP";
            public const string THP = "THP";
            public const string CRP = "CRP";
            public const string OTP = "OTP";
            public const string TDP = "TDP";
            public const string TJP = "TJP";
            public const string SFP = "SFP";
        }
        #endregion ContextParameters

        #region Public Properties
        private byte[] binaryData;
        /// <summary>
        /// Raw block to decode. A null assignment throws ArgumentNullException and keeps the
        /// previous block. Decode needs it set first.
        /// </summary>
        public byte[] BinaryData
        {
            get
            {
                return binaryData;
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("value");
                }
                else
                {
                    binaryData = value;
                }
            }
        }

        private IList<ExtendedErrorHistory> extendedErrorContext;
        /// <summary>
        /// Null until the first Decode, then replaced by each call's result. It is an empty list
        /// when the block holds no complete record.
        /// </summary>
        public IList<ExtendedErrorHistory> ExtendedErrorContext
        {
            get
            {
                return extendedErrorContext;
            }
            private set
            {
                extendedErrorContext = value;
            }
        }
        #endregion Public Properties

        #region Private Members
        /// <summary>
        /// Per-Decode lookup from context code to the device attribute that converts its raw
        /// values. InitializeList creates it and ClearList sets it to null.
        /// </summary>
        private Dictionary<string, IAttribute> contextParameterAndAttributeDict;
        private IParametersManagerPort devicePm;
        private IKernel kernel;
        /// <summary>
        /// Record length read from the block header at the start of each Decode. DecodeErrorContext
        /// accepts only slices of exactly this size.
        /// </summary>
        private int eachFaultSize;
        #endregion Private Members

        public ExtendedErrorHistoryDecoder(IParametersManagerPort parameterManager, IKernel kernel)
        {
            this.devicePm = parameterManager;
            this.kernel = kernel;
        }

        #region Internal Methods
        /// <summary>
        /// Block layout: bytes 0–3 are skipped, bytes 4–5 hold the per-record length, bytes 6–7 are
        /// skipped, and records follow back to back from offset 8. Example: a 400-byte block whose
        /// length field decodes to 196 yields records at offsets 8 and 204. At offset 400 the next
        /// record would end past the block, so the loop stops. A trailing partial record is
        /// ignored.
        /// </summary>
        internal void Decode()
        {
            InitializeList();
            int position = 4;
            byte[] faultSizeBytes = new byte[2];
            // The record length sits at bytes 4–5. BinaryData must be set and at least 6 bytes
            // long, or Array.Copy throws.
            Array.Copy(binaryData, 4, faultSizeBytes, 0, faultSizeBytes.Length);
            eachFaultSize = GetBytesToShort(faultSizeBytes[0], faultSizeBytes[1]);
            position += 2;
            // The two increments move past the length field to 6 and past the unread bytes 6–7, so
            // the first record starts at offset 8.
            position += 2;
            IList<ExtendedErrorHistory> tempErrorContext = new List<ExtendedErrorHistory>();
            // The <= test lets the loop reach position == Length; the break below then ends it,
            // since no record fits there.
            while (position <= binaryData.Length)
            {
                if (binaryData.Length < (position + eachFaultSize))
                {
                    break;
                }
                byte[] errorContextData = new byte[eachFaultSize];
                Array.Copy(binaryData, position, errorContextData, 0, errorContextData.Length);
                ExtendedErrorHistory extErrorContext = DecodeErrorContext(errorContextData);
                // DecodeErrorContext returns null only when the slice length differs from
                // eachFaultSize, which the copy above rules out.
                if (extErrorContext != null)
                {
                    tempErrorContext.Add(extErrorContext);
                }
                position += eachFaultSize;
            }

            // Sorting compares only ErrorIndex and Code, so the attribute map can be cleared after
            // it. Clearing earlier would break every parsing helper, since they all index the map.
            extendedErrorContext = SortAccordingToErrorIndex(tempErrorContext);
            ClearList();
        }
        #endregion Internal Methods

        #region Private Methods
        /// <summary>
        /// Parses one record into an ExtendedErrorHistory. Offsets: date 0–1, time 2–3, error code
        /// 4, HMI status 5, thirteen 2-byte context values 6–31 in the order EP…SFP, three 2-byte
        /// slots 32–37 skipped, six 20-byte sample blocks from 38, and the 2-byte error index at
        /// 200–201. The record therefore needs at least 202 bytes, or indexing past its end throws
        /// IndexOutOfRangeException.
        /// </summary>
        private ExtendedErrorHistory DecodeErrorContext(byte[] errorContextData)
        {
            ExtendedErrorHistory errContext = new ExtendedErrorHistory();
            DateTimeDecoder dtDecoder = new DateTimeDecoder();
            // Returns null for a null slice or one whose length is not the header's record size.
            if (errorContextData != null && errorContextData.Length == (int)this.eachFaultSize)
            {
                errContext.contextParameterAndValuesDict = new Dictionary<string, CurrentFaultParameters>();
                int position = 0;

                byte[] dateBytes = new byte[2];
                Array.Copy(errorContextData, position, dateBytes, 0, dateBytes.Length);
                errContext.OccuredDate = dtDecoder.GetDate(dateBytes);

                position += (int)Constants.DATE_SIZE;
                byte[] timeBytes = new byte[2];
                Array.Copy(errorContextData, position, timeBytes, 0, timeBytes.Length);
                errContext.OccuredTime = dtDecoder.GetTime(timeBytes);
                position += (int)Constants.TIME_SIZE;
                // The code byte is cast to LFT_PARAMETER_VALUES and its member name becomes Code;
                // a byte with no named member gives its decimal digits instead. That string is
                // then the key for the long-label lookup.
                errContext.Code = GetErrorCode(errorContextData[position]).ToString();
                errContext.LongLabel = GetErrorLongLabel(errContext.Code);
                position += (int)Constants.ERROR_CODE_SIZE;
                errContext.HmiStatusCode = GetHmiStatus(errorContextData[position]).ToString();
                position += (int)Constants.HMI_STATUS_SIZE;
                // The HMI status is stored twice: as HmiStatusCode on the record, and as the HS
                // dictionary entry with the parameter's long label. It gets no numeric-to-label
                // conversion and no sample block.
                CurrentFaultParameters hmiStatus = new CurrentFaultParameters();
                hmiStatus.Code = ContextParameters.HS;
                hmiStatus.Label = GetLongLabel(ContextParameters.HS);
                hmiStatus.Value = errContext.HmiStatusCode;

                // Each context value is two bytes read through GetBytesToShort and turned into a
                // display label by that parameter's attribute. EP starts at offset 6 and each
                // later code sits 2 bytes further on, so SFP is read at 30–31.
                CurrentFaultParameters faultParameter1 = GetFaultParameterInfo(ContextParameters.EP, errorContextData[position], errorContextData[position + 1]);
                position += (int)Constants.PARAMETER_VALUE_SIZE;

                CurrentFaultParameters faultParameter2 = GetFaultParameterInfo(ContextParameters.IP, errorContextData[position], errorContextData[position + 1]);
                position += (int)Constants.PARAMETER_VALUE_SIZE;

                CurrentFaultParameters faultParameter3 = GetFaultParameterInfo(ContextParameters.CMP, errorContextData[position], errorContextData[position + 1]);
                position += (int)Constants.PARAMETER_VALUE_SIZE;

                CurrentFaultParameters faultParameter4 = GetFaultParameterInfo(ContextParameters.LCP, errorContextData[position], errorContextData[position + 1]);
                position += (int)Constants.PARAMETER_VALUE_SIZE;

                CurrentFaultParameters faultParameter5 = GetFaultParameterInfo(ContextParameters.RFP, errorContextData[position], errorContextData[position + 1]);
                position += (int)Constants.PARAMETER_VALUE_SIZE;

                CurrentFaultParameters faultParameter6 = GetFaultParameterInfo(ContextParameters.RTP, errorContextData[position], errorContextData[position + 1]);
                position += (int)Constants.PARAMETER_VALUE_SIZE;

                CurrentFaultParameters faultParameter7 = GetFaultParameterInfo(ContextParameters.ULP, errorContextData[position], errorContextData[position + 1]);
                position += (int)Constants.PARAMETER_VALUE_SIZE;

                CurrentFaultParameters faultParameter8 = GetFaultParameterInfo(ContextParameters.THP, errorContextData[position], errorContextData[position + 1]);
                position += (int)Constants.PARAMETER_VALUE_SIZE;

                CurrentFaultParameters faultParameter9 = GetFaultParameterInfo(ContextParameters.CRP, errorContextData[position], errorContextData[position + 1]);
                position += (int)Constants.PARAMETER_VALUE_SIZE;

                CurrentFaultParameters faultParameter10 = GetFaultParameterInfo(ContextParameters.OTP, errorContextData[position], errorContextData[position + 1]);
                position += (int)Constants.PARAMETER_VALUE_SIZE;

                CurrentFaultParameters faultParameter11 = GetFaultParameterInfo(ContextParameters.TDP, errorContextData[position], errorContextData[position + 1]);
                position += (int)Constants.PARAMETER_VALUE_SIZE;

                CurrentFaultParameters faultParameter12 = GetFaultParameterInfo(ContextParameters.TJP, errorContextData[position], errorContextData[position + 1]);
                position += (int)Constants.PARAMETER_VALUE_SIZE;

                CurrentFaultParameters faultParameter13 = GetFaultParameterInfo(ContextParameters.SFP, errorContextData[position], errorContextData[position + 1]);

                // The first increment passes SFP to position 32. The next three skip offsets
                // 32–37, so the sample blocks start at 38.
                position += (int)Constants.PARAMETER_VALUE_SIZE;
                position += (int)Constants.PARAMETER_VALUE_SIZE;
                position += (int)Constants.PARAMETER_VALUE_SIZE;
                position += (int)Constants.PARAMETER_VALUE_SIZE;
                // Six 20-byte blocks follow, each giving ten samples for one parameter: EP at 38,
                // IP at 58, LCP at 78, RFP at 98, ULP at 118 and OTP at 138. Only these six
                // parameters get Value2ms…Value20ms; the other context entries keep only Value.
                byte[] faultExValue1 = new byte[(int)Constants.PARAM_EXTENDED_VALUES_SIZE];
                Array.Copy(errorContextData, position, faultExValue1, 0, faultExValue1.Length);
                faultParameter1 = DecodeExtendedParamValues(faultParameter1, faultExValue1);
                position += (int)Constants.PARAM_EXTENDED_VALUES_SIZE;

                byte[] faultExValue2 = new byte[(int)Constants.PARAM_EXTENDED_VALUES_SIZE];
                Array.Copy(errorContextData, position, faultExValue2, 0, faultExValue2.Length);
                faultParameter2 = DecodeExtendedParamValues(faultParameter2, faultExValue2);
                position += (int)Constants.PARAM_EXTENDED_VALUES_SIZE;

                byte[] faultExValue3 = new byte[(int)Constants.PARAM_EXTENDED_VALUES_SIZE];
                Array.Copy(errorContextData, position, faultExValue3, 0, faultExValue3.Length);
                // The third block is applied to faultParameter4 (LCP); CMP receives no sample
                // block.
                faultParameter4 = DecodeExtendedParamValues(faultParameter4, faultExValue3);
                position += (int)Constants.PARAM_EXTENDED_VALUES_SIZE;

                byte[] faultExValue4 = new byte[(int)Constants.PARAM_EXTENDED_VALUES_SIZE];
                Array.Copy(errorContextData, position, faultExValue4, 0, faultExValue4.Length);
                faultParameter5 = DecodeExtendedParamValues(faultParameter5, faultExValue4);
                position += (int)Constants.PARAM_EXTENDED_VALUES_SIZE;

                byte[] faultExValue5 = new byte[(int)Constants.PARAM_EXTENDED_VALUES_SIZE];
                Array.Copy(errorContextData, position, faultExValue5, 0, faultExValue5.Length);
                faultParameter7 = DecodeExtendedParamValues(faultParameter7, faultExValue5);
                position += (int)Constants.PARAM_EXTENDED_VALUES_SIZE;

                byte[] faultExValue6 = new byte[(int)Constants.PARAM_EXTENDED_VALUES_SIZE];
                Array.Copy(errorContextData, position, faultExValue6, 0, faultExValue6.Length);
                faultParameter10 = DecodeExtendedParamValues(faultParameter10, faultExValue6);
                // Position is still 138, the start of the OTP block. Adding 60 and then 2 moves it
                // to offset 200, where the 2-byte error index is read.
                position += 60;
                position += 2;
                errContext.ErrorIndex = GetBytesToShort(errorContextData[position], errorContextData[position + 1]);

                // Keys are distinct constants in a fresh dictionary, so Add never throws here.
                // Each faultParameter is the same instance DecodeExtendedParamValues filled, since
                // that method returns its argument.
                errContext.contextParameterAndValuesDict.Add(ContextParameters.HS, hmiStatus);
                errContext.contextParameterAndValuesDict.Add(ContextParameters.EP, faultParameter1);
                errContext.contextParameterAndValuesDict.Add(ContextParameters.IP, faultParameter2);
                errContext.contextParameterAndValuesDict.Add(ContextParameters.CMP, faultParameter3);
                errContext.contextParameterAndValuesDict.Add(ContextParameters.LCP, faultParameter4);
                errContext.contextParameterAndValuesDict.Add(ContextParameters.RFP, faultParameter5);
                errContext.contextParameterAndValuesDict.Add(ContextParameters.RTP, faultParameter6);
                errContext.contextParameterAndValuesDict.Add(ContextParameters.ULP, faultParameter7);
                errContext.contextParameterAndValuesDict.Add(ContextParameters.THP, faultParameter8);
                errContext.contextParameterAndValuesDict.Add(ContextParameters.CRP, faultParameter9);
                errContext.contextParameterAndValuesDict.Add(ContextParameters.OTP, faultParameter10);
                errContext.contextParameterAndValuesDict.Add(ContextParameters.TDP, faultParameter11);
                errContext.contextParameterAndValuesDict.Add(ContextParameters.TJP, faultParameter12);
                errContext.contextParameterAndValuesDict.Add(ContextParameters.SFP, faultParameter13);
                return errContext;
            }
            return null;
        }

        /// <summary>
        /// Plain cast: any byte value is accepted, including ones with no named enum member.
        /// </summary>
        private ValriZo.Common.FortisParameterEnums.LFT_PARAMETER_VALUES GetErrorCode(byte errorCode)
        {
            return (ValriZo.Common.FortisParameterEnums.LFT_PARAMETER_VALUES)errorCode;
        }

        /// <summary>
        /// Looks up the display text for the error-code string through the DP attribute. The label
        /// is empty if no DP attribute was found or it is not an enumerable attribute. Only valid
        /// while the map from InitializeList exists.
        /// </summary>
        private string GetErrorLongLabel(string errorCode)
        {
            IEnumerableAttribute enumAttribute = contextParameterAndAttributeDict[ContextParameters.DP] as IEnumerableAttribute;
            if (enumAttribute == null)
            {
                return string.Empty;
            }

            return enumAttribute.GetDisplayedValueFromCode(errorCode);
        }

        private ValriZo.Common.FortisParameterEnums.HMIS_PARAMETER_VALUES GetHmiStatus(byte hmisStatus)
        {
            return (ValriZo.Common.FortisParameterEnums.HMIS_PARAMETER_VALUES)hmisStatus;
        }

        /// <summary>
        /// Builds one context entry. Code is the parameter id, Label is its long label, and Value
        /// is the raw 16-bit value converted to a display label by that parameter's attribute.
        /// Example: bytes that decode to -1 send "-1" to the conversion service.
        /// </summary>
        private CurrentFaultParameters GetFaultParameterInfo(string paramId, byte higherByte, byte lowerByte)
        {
            short tempParamValue = 0;
            CurrentFaultParameters faultParameter = new CurrentFaultParameters() { Code = paramId, Label = GetLongLabel(paramId) };
            tempParamValue = GetBytesToShort(higherByte, lowerByte);
            faultParameter.Value = GetDisplayValue(contextParameterAndAttributeDict[paramId], tempParamValue);
            return faultParameter;
        }

        /// <summary>
        /// Fills the ten sample fields of faultParam from one 20-byte block. The pair at offset 2k,
        /// counting k from 0, lands in Value{2k+2}ms; for example, bytes 8–9 go to Value10ms. Each
        /// sample is labeled with the attribute of faultParam.Code, and the same object is
        /// returned.
        /// </summary>
        private CurrentFaultParameters DecodeExtendedParamValues(CurrentFaultParameters faultParam, byte[] values)
        {
            int position = 0;
            short tempValue = GetBytesToShort(values[position], values[position + 1]);
            faultParam.Value2ms = GetDisplayValue(contextParameterAndAttributeDict[faultParam.Code], tempValue);
            position += (int)Constants.PARAMETER_VALUE_SIZE;
            tempValue = GetBytesToShort(values[position], values[position + 1]);
            faultParam.Value4ms = GetDisplayValue(contextParameterAndAttributeDict[faultParam.Code], tempValue);
            position += (int)Constants.PARAMETER_VALUE_SIZE;
            tempValue = GetBytesToShort(values[position], values[position + 1]);
            faultParam.Value6ms = GetDisplayValue(contextParameterAndAttributeDict[faultParam.Code], tempValue);
            position += (int)Constants.PARAMETER_VALUE_SIZE;
            tempValue = GetBytesToShort(values[position], values[position + 1]);
            faultParam.Value8ms = GetDisplayValue(contextParameterAndAttributeDict[faultParam.Code], tempValue);
            position += (int)Constants.PARAMETER_VALUE_SIZE;
            tempValue = GetBytesToShort(values[position], values[position + 1]);
            faultParam.Value10ms = GetDisplayValue(contextParameterAndAttributeDict[faultParam.Code], tempValue);
            position += (int)Constants.PARAMETER_VALUE_SIZE;
            tempValue = GetBytesToShort(values[position], values[position + 1]);
            faultParam.Value12ms = GetDisplayValue(contextParameterAndAttributeDict[faultParam.Code], tempValue);
            position += (int)Constants.PARAMETER_VALUE_SIZE;
            tempValue = GetBytesToShort(values[position], values[position + 1]);
            faultParam.Value14ms = GetDisplayValue(contextParameterAndAttributeDict[faultParam.Code], tempValue);
            position += (int)Constants.PARAMETER_VALUE_SIZE;
            tempValue = GetBytesToShort(values[position], values[position + 1]);
            faultParam.Value16ms = GetDisplayValue(contextParameterAndAttributeDict[faultParam.Code], tempValue);
            position += (int)Constants.PARAMETER_VALUE_SIZE;
            tempValue = GetBytesToShort(values[position], values[position + 1]);
            faultParam.Value18ms = GetDisplayValue(contextParameterAndAttributeDict[faultParam.Code], tempValue);
            position += (int)Constants.PARAMETER_VALUE_SIZE;
            tempValue = GetBytesToShort(values[position], values[position + 1]);
            faultParam.Value20ms = GetDisplayValue(contextParameterAndAttributeDict[faultParam.Code], tempValue);
            return faultParam;
        }

        /// <summary>
        /// If the indices form a gap-free run, all entries are returned from highest to lowest
        /// index. Single throws if two entries share an index. An empty list, which happens when
        /// the block holds no complete record, gives an empty result.
        /// </summary>
        private IList<ExtendedErrorHistory> SortAccordingToErrorIndex(IList<ExtendedErrorHistory> extendedErrorData)
        {
            IList<ExtendedErrorHistory> sortedData = new List<ExtendedErrorHistory>();
            if (extendedErrorData.Count == 0)
            {
                return sortedData;
            }
            int maxErrorIndex = extendedErrorData.Max(p => p.ErrorIndex);
            int minErrorIndex = extendedErrorData.Min(p => p.ErrorIndex);

            // When max − min equals Count − 1, entries are taken from max downward by exact index
            // match. In this branch, entries with Code "NOF" are kept.
            if ((maxErrorIndex - minErrorIndex) == (extendedErrorData.Count - 1))
            {
                for (int i = 0; i < extendedErrorData.Count; i++)
                {
                    ExtendedErrorHistory temp = extendedErrorData.Single(p => p.ErrorIndex == maxErrorIndex);
                    if (temp != null)
                    {
                        sortedData.Add(temp);
                    }

                    maxErrorIndex--;
                }
            }
            else
            {
                // Otherwise only the window of Count consecutive indices starting at min is
                // scanned, from its top down. Example: indices {3, 4, 9} give the window 5, 4, 3.
                // Index 5 has no entry, so Single throws and the catch skips it; 4 and 3 are
                // added, and the entry with 9 is dropped. Duplicated indices are skipped the same
                // way, and entries with Code "NOF" are left out.
                maxErrorIndex = minErrorIndex + extendedErrorData.Count - 1;
                for (int i = 0; i < extendedErrorData.Count; i++)
                {
                    try
                    {
                        ExtendedErrorHistory temp = extendedErrorData.Single(p => p.ErrorIndex == maxErrorIndex);
                        if (temp != null && !temp.Code.Equals("NOF")) 
                        {
                            sortedData.Add(temp);
                        }
                    }
                    catch (Exception) { }
                    maxErrorIndex--;
                }
            }

            return sortedData;
        }

        /// <summary>
        /// Returns the LongLabel attribute of the parameter that owns the stored value attribute,
        /// as displayed text. It is empty when the owner is not an IParameter or has no such
        /// attribute. The stored attribute for paramId must be non-null.
        /// </summary>
        private string GetLongLabel(string paramId)
        {
            IParameter param = contextParameterAndAttributeDict[paramId].Parent as IParameter;
            if (param != null)
            {
                IAttribute longLabelAttribute = param.GetAttribute(LongLabelAttribute);
                if (longLabelAttribute != null)
                {
                    return longLabelAttribute.AsDisplayedValue();
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Asks the kernel's parameters-manager service to map a numeric raw value to its label for
        /// valAttr, passing the value as decimal text. Only a reply of exactly one element is used,
        /// and it yields null if that element is not a string. Any other reply, or a null
        /// attribute, gives an empty string.
        /// </summary>
        private string GetDisplayValue(IAttribute valAttr, int rawValue)
        {

            string displayValue = string.Empty;
            if (valAttr == null)
            {
                return displayValue;
            }

            object[] result = kernel.ServicesManager.ExecuteInternalService(PARAMETERS_MANAGER_SERVICES_ID, new object[] { PMServicesType.ENUM_NUMERIC_TO_LABEL,
            valAttr, rawValue.ToString() });
            if (result != null && result.Length == 1)
            {
                displayValue = result[0] as string;
            }
            return displayValue;
        }

        /// <summary>
        /// Builds a fresh map from each ContextParameters code to the Value attribute of the
        /// matching RAM device parameter. A path that does not resolve to an IAttribute stores null
        /// under its key, so every code still has a key. Must run before any helper that indexes
        /// the map.
        /// </summary>
        private void InitializeList()
        {
            contextParameterAndAttributeDict = new Dictionary<string, IAttribute>();
            IAttribute dpxAttribute = this.devicePm.GetElement("MDL#DeviceParameters|CFG#RAM|PRM#DP0|ATB#Value") as IAttribute;
            contextParameterAndAttributeDict.Add(ContextParameters.DP, dpxAttribute);
            IAttribute hmsAttribute = this.devicePm.GetElement("MDL#DeviceParameters|CFG#RAM|PRM#HS0|ATB#Value") as IAttribute;
            contextParameterAndAttributeDict.Add(ContextParameters.HS, hmsAttribute);
            IAttribute epxAttribute = this.devicePm.GetElement("MDL#DeviceParameters|CFG#RAM|PRM#EP0|ATB#Value") as IAttribute;
            contextParameterAndAttributeDict.Add(ContextParameters.EP, epxAttribute);
            IAttribute ipxAttribute = this.devicePm.GetElement("MDL#DeviceParameters|CFG#RAM|PRM#IP0|ATB#Value") as IAttribute;
            contextParameterAndAttributeDict.Add(ContextParameters.IP, ipxAttribute);
            IAttribute cmpAttribute = this.devicePm.GetElement("MDL#DeviceParameters|CFG#RAM|PRM#CMP0|ATB#Value") as IAttribute;
            contextParameterAndAttributeDict.Add(ContextParameters.CMP, cmpAttribute);
            IAttribute lcpAttribute = this.devicePm.GetElement("MDL#DeviceParameters|CFG#RAM|PRM#LCP0|ATB#Value") as IAttribute;
            contextParameterAndAttributeDict.Add(ContextParameters.LCP, lcpAttribute);
            IAttribute rfpAttribute = this.devicePm.GetElement("MDL#DeviceParameters|CFG#RAM|PRM#RFP0|ATB#Value") as IAttribute;
            contextParameterAndAttributeDict.Add(ContextParameters.RFP, rfpAttribute);
            IAttribute rtpAttribute = this.devicePm.GetElement("MDL#DeviceParameters|CFG#RAM|PRM#RTP0|ATB#Value") as IAttribute;
            contextParameterAndAttributeDict.Add(ContextParameters.RTP, rtpAttribute);
            IAttribute ulpAttribute = this.devicePm.GetElement("MDL#DeviceParameters|CFG#RAM|PRM#ULP0|ATB#Value") as IAttribute;
            contextParameterAndAttributeDict.Add(ContextParameters.ULP, ulpAttribute);
            IAttribute thpAttribute = this.devicePm.GetElement("MDL#DeviceParameters|CFG#RAM|PRM#THP0|ATB#Value") as IAttribute;
            contextParameterAndAttributeDict.Add(ContextParameters.THP, thpAttribute);
            IAttribute crpAttribute = this.devicePm.GetElement("MDL#DeviceParameters|CFG#RAM|PRM#CRP0|ATB#Value") as IAttribute;
            contextParameterAndAttributeDict.Add(ContextParameters.CRP, crpAttribute);
            IAttribute otpAttribute = this.devicePm.GetElement("MDL#DeviceParameters|CFG#RAM|PRM#OTP0|ATB#Value") as IAttribute;
            contextParameterAndAttributeDict.Add(ContextParameters.OTP, otpAttribute);
            IAttribute tdpAttribute = this.devicePm.GetElement("MDL#DeviceParameters|CFG#RAM|PRM#TDP0|ATB#Value") as IAttribute;
            contextParameterAndAttributeDict.Add(ContextParameters.TDP, tdpAttribute);
            IAttribute tjpAttribute = this.devicePm.GetElement("MDL#DeviceParameters|CFG#RAM|PRM#TJP0|ATB#Value") as IAttribute;
            contextParameterAndAttributeDict.Add(ContextParameters.TJP, tjpAttribute);
            IAttribute sfpAttribute = this.devicePm.GetElement("MDL#DeviceParameters|CFG#RAM|PRM#SFP0|ATB#Value") as IAttribute;
            contextParameterAndAttributeDict.Add(ContextParameters.SFP, sfpAttribute);

        }

        /// <summary>
        /// Empties and drops the map after Decode. Any helper that indexes it fails until
        /// InitializeList runs again.
        /// </summary>
        private void ClearList()
        {
            if (contextParameterAndAttributeDict != null && contextParameterAndAttributeDict.Count > 0)
            {
                contextParameterAndAttributeDict.Clear();
                contextParameterAndAttributeDict = null;
            }
        }

        /// <summary>
        /// BitConverter uses the host's byte order, so on a little-endian host the first argument
        /// becomes the low byte: (0x01, 0x02) gives 0x0201 = 513. Values with the top bit set come
        /// out negative; for example, (0xFF, 0xFF) gives -1.
        /// </summary>
        private short GetBytesToShort(byte higherByte, byte lowerByte)
        {
            byte[] twoBytes = new byte[] { higherByte, lowerByte };
            return BitConverter.ToInt16(twoBytes, 0);

        }
        #endregion Private Methods

    }
}
