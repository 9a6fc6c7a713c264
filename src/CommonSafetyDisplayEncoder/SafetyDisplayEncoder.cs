/*
 * Decodes a binary safety configuration image and writes its input and output assignments into the
 * safety device's parameter model. WriteInFile first calls Initialize, which looks up the models
 * and the two assignment groups and caches them in fields so later calls reuse them. It passes the
 * whole image to SafetyModuleUtilityClass and cuts out a length-prefixed payload with
 * GetActualData. It then walks that payload as a run of item records and keeps only items whose id
 * matches an Index attribute in either group. The collected tag-to-value pairs are translated
 * through enum types and written into the SIOParams configuration, after the existing IO
 * assignments are cleared.
 */
using System;
using System.Collections.Generic;
using CommonDtmShared;
using CommonDtmShared.SafetyModule;
using ParametersManager.Descriptors.DataTypes.Enums;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Configurations;
using ParametersManager.Valorizations.Files;
using ParametersManager.Valorizations.Groups;
using ParametersManager.Valorizations.Model;
using ParametersManager.Valorizations.Parameters;
using ParametersManager.Architecture;
using System.Globalization;
using CommonSafetyDisplayEncoder.Properties;

namespace CommonSafetyDisplayEncoder
{
    /// <summary>
    /// The model and group fields below start null and are filled lazily by Initialize, so any
    /// entry point that reads them must call Initialize first, as WriteInFile does.
    /// </summary>
    public class SafetyDisplayEncoder : FileEncoder
    {
        #region ATTRIBUTES

        /// <summary>
        /// The path constants are appended to kernel.DomainId to build the element lookup paths
        /// used in Initialize.
        /// </summary>
        protected const string DeviceParametersModelPath = "#DEV#Drive#DeviceModule.CD.ParameterModel";

        protected const string SafetyDeviceParametersModelPath = "#DEV#Drive$DEV#OB3#DeviceModule.CD.ParameterModel";

        protected const string SafetyDeviceModel = "DEV#Drive$DEV#OB3#DeviceModule.DD.Device";
        /// <summary>
        /// Byte offset in the raw file where the two-byte payload length sits; the payload itself
        /// begins two bytes after it.
        /// </summary>
        protected ushort ItemConfigSizeIndex = 16;
        /// <summary>
        /// Overwritten by every GetActualData call with the length read from the file, so it
        /// reflects only the most recent decode.
        /// </summary>
        private int _itemDataSize;

        /// <summary>
        /// These stay null when the kernel or the looked-up element is unavailable, and the
        /// decoding code checks for null before using them.
        /// </summary>
        protected IModel DeviceParametersModel;
        protected IModel SafetydeviceParametersModel;
        protected IGroup InputAssignmentGroup;
        protected IGroup OutputAssignmentGroup;

        #endregion ATTRIBUTES
        /// <summary>
        /// Indicate if the eds can write data
        /// </summary>
        /// <param name="fileToWriteOn">Specified file content to write on</param>
        /// <param name="fileData">Data of the file to encode</param>
        /// <returns>The boolean value</returns>
        public override bool CanWriteData(IFileContent fileToWriteOn, byte[] fileData)
        {
            // To check whether Model is updated or not we need to save 'SafetyModule' main node in session file. But main node properties cannot be stored in session file.
            return true;
        }
        /// <summary>
        /// A model is looked up only while its field is still null, so a successful lookup is kept
        /// for the object's lifetime and a failed one is retried on the next call. The two groups
        /// are assigned only in the pass that first finds the safety model.
        /// </summary>
        private void Initialize()
        {
            if (DeviceParametersModel == null)
            {
                // With a null kernel the path is just the constant, and the null-conditional
                // lookup yields null, leaving the field unset.
                var deviceParametersModelPath = kernel?.DomainId + DeviceParametersModelPath;
                var deviceParametersModule = kernel?.ElementsProvider.GetElement<ParametersManagerBrick>(deviceParametersModelPath);
                if (deviceParametersModule != null)
                {
                    DeviceParametersModel = deviceParametersModule.GetModel(ModelByType.DeviceParameters.ToString());
                }
            }
            if (SafetydeviceParametersModel == null)
            {
                if (kernel != null)
                {
                    var newDeviceParametersModelPath = kernel.DomainId + SafetyDeviceParametersModelPath;
                    var newDeviceParametersModule = kernel.ElementsProvider.GetElement<ParametersManagerBrick>(newDeviceParametersModelPath);
                    SafetydeviceParametersModel = newDeviceParametersModule?.GetModel(ModelByType.DeviceParameters.ToString());
                }
                if (SafetydeviceParametersModel != null)
                {
                    InputAssignmentGroup = SafetydeviceParametersModel.GetGroup("SafetyFunctionGroup_Direct");
                    OutputAssignmentGroup = SafetydeviceParametersModel.GetGroup("SafetyOutputGroup_Integrated");
                }
            }
        }

        /// <summary>
        /// Returns an empty array, never null, when the header or the payload is truncated, so
        /// callers only need a length check. Example: for a 30-byte file with bytes 16 and 17 equal
        /// to 0x0A and 0x00, a little-endian machine reads length 10, checks that 10 bytes fit from
        /// offset 18 (28 ≤ 30), and copies bytes 18 to 27.
        /// </summary>
        private byte[] GetActualData(byte[] fileData)
        {
            var actualData = new byte[0];
            if (fileData != null && HasBytes(fileData, ItemConfigSizeIndex, 2))
            {
                // BitConverter uses the machine's byte order; on little-endian hardware the byte
                // at the lower offset is the low byte.
                _itemDataSize = BitConverter.ToUInt16(new[] { fileData[ItemConfigSizeIndex], fileData[ItemConfigSizeIndex + 1] }, 0);
                if (HasBytes(fileData, ItemConfigSizeIndex + 2, _itemDataSize))
                {
                    actualData = new byte[_itemDataSize];
                    // copy size starts after config version and drive change id and project id and node id
                    Array.Copy(fileData, ItemConfigSizeIndex + 2, actualData, 0, _itemDataSize);
                }
            }

            return actualData;
        }

        /// <summary>
        /// Comparing count with Length minus pos avoids the int overflow that pos plus count could
        /// hit. Example: with Length 4, pos 3 and count 2, the test is 2 &lt;= 1, which is false.
        /// </summary>
        private static bool HasBytes(byte[] data, int pos, int count)
        {
            return pos >= 0 && count >= 0 && count <= data.Length - pos;
        }
        /// <summary>
        /// When fileToEncode or fileData is null or empty, nothing runs beyond initialisation.
        /// Otherwise the model update from SafetyModuleUtilityClass runs even if the payload later
        /// turns out to be empty.
        /// </summary>
        public override void WriteInFile(IFileContent fileToEncode, byte[] fileData, string configName)
        {
            Initialize();
            // Maps an item id, taken as the text of a parameter's Index attribute, to that
            // parameter's local id.
            IDictionary<string, string> displayedParameters = new Dictionary<string, string>();
            // Maps a parameter local id to its decoded value, stored as a decimal string.
            IDictionary<string, string> secondaryIoAssignments = new Dictionary<string, string>();
            SafetyModuleUtilityClass safetyModuleUtilityClass = new SafetyModuleUtilityClass();
            // This is null when the safety model is missing; every later use of it is
            // null-conditional.
            IConfiguration siMenu = SafetydeviceParametersModel?.GetConfiguration("SIOParams");
            if (fileToEncode != null && fileData != null && fileData.Length != 0)
            {
                safetyModuleUtilityClass.UpdateEncodedContentIntoModel(fileToEncode, fileData);

                byte[] actualData = GetActualData(fileData);

                if (actualData != null && (actualData.Length != 0))
                {
                    // The payload's first two bytes are skipped, so records start at offset 2.
                    var pos = 0;
                    // skip count
                    pos += 2;

                    // Without both groups no record is decoded, but the clearing of IO assignments
                    // further down still runs.
                    if (InputAssignmentGroup != null && OutputAssignmentGroup != null)
                    {
                        // new safety peaking parameters parsing
                        foreach (var iter in InputAssignmentGroup.GetParametersByLocalId())
                        {
                            // Indexes are deduplicated across both groups: when two parameters
                            // share an Index, the first one met keeps it, and the input group is
                            // read before the output group.
                            if (!displayedParameters.ContainsKey(iter.Value.GetAttribute("Index").AsString()))
                            {
                                displayedParameters.Add(iter.Value.GetAttribute("Index").AsString(), iter.Key);
                            }
                        }

                        foreach (var iter in OutputAssignmentGroup.GetParametersByLocalId())
                        {
                            if (!displayedParameters.ContainsKey(iter.Value.GetAttribute("Index").AsString()))
                            {
                                displayedParameters.Add(iter.Value.GetAttribute("Index").AsString(), iter.Key);
                            }
                        }
                    
                        // The loop stops once as many matches as known ids have been counted, or
                        // when fewer than two bytes remain for the next id. A matched id counts
                        // even when its type and size pair is none of the four handled, and in
                        // that case no value bytes are consumed.
                        var displayedParamCount = 0;
                        while (displayedParamCount < displayedParameters.Count && HasBytes(actualData, pos, 2))
                        {
                            // Each record starts with a two-byte id, formatted as
                            // invariant-culture decimal text so it matches the Index strings.
                            ushort itemId = BitConverter.ToUInt16(new[] { actualData[pos], actualData[pos + 1] }, 0);
                            pos += 2;

                            string secondaryIoTag;
                            if (displayedParameters.TryGetValue(itemId.ToString(CultureInfo.InvariantCulture), out secondaryIoTag))
                            {
                                // A truncated record ends decoding, and the assignments collected
                                // so far are still applied.
                                if (!HasBytes(actualData, pos, 2))
                                {
                                    break;
                                }
                                // A matched record carries a type byte and a size code byte before
                                // its value. The pair chooses which UtilityClass method decodes
                                // the value.
                                var dataType = actualData[pos];
                                var dataSize = actualData[pos + 1];
                                pos += 2;
                                // Type 2 with size code 0 or 1 reads two value bytes; type 4 with
                                // size code 2 or 3 reads four.
                                if (dataType == 2 && dataSize == 0)
                                {
                                    if (!HasBytes(actualData, pos, 2))
                                    {
                                        break;
                                    }
                                    // Dictionary.Add throws ArgumentException if this tag was
                                    // already added, which happens when one id appears in two
                                    // matched records.
                                    secondaryIoAssignments.Add(secondaryIoTag, UtilityClass.FromByteToInt16(actualData[pos], actualData[pos + 1]).ToString());
                                    pos += 2;
                                }
                                else if (dataType == 2 && dataSize == 1)
                                {
                                    if (!HasBytes(actualData, pos, 2))
                                    {
                                        break;
                                    }
                                    secondaryIoAssignments.Add(secondaryIoTag, UtilityClass.FromByteTo16(actualData[pos], actualData[pos + 1]).ToString());
                                    pos += 2;
                                }
                                else if (dataType == 4 && dataSize == 2)
                                {
                                    if (!HasBytes(actualData, pos, 4))
                                    {
                                        break;
                                    }
                                    secondaryIoAssignments.Add(secondaryIoTag, UtilityClass.FromByteToInt32(actualData[pos], actualData[pos + 1], actualData[pos + 2], actualData[pos + 3]).ToString());
                                    pos += 4;
                                }
                                else if (dataType == 4 && dataSize == 3)
                                {
                                    if (!HasBytes(actualData, pos, 4))
                                    {
                                        break;
                                    }
                                    secondaryIoAssignments.Add(secondaryIoTag, UtilityClass.FromByteTo32(actualData[pos], actualData[pos + 1], actualData[pos + 2], actualData[pos + 3]).ToString());
                                    pos += 4;
                                }

                                displayedParamCount++;
                            }
                            else
                            {
                                // For an unmatched id, the byte at the current position decides
                                // the skip. Two bytes are always passed over, then two or four
                                // more when that byte is 2 or 4, and none otherwise. Example:
                                // bytes 04 02 followed by four value bytes advance pos by 6.
                                if (!HasBytes(actualData, pos, 1))
                                {
                                    break;
                                }
                                var dataSize = actualData[pos];
                                pos += 2;
                                if (dataSize == 2)
                                {
                                    pos += 2;
                                }
                                else if (dataSize == 4)
                                {
                                    pos += 4;
                                }
                            }
                        }
                    }

                    // Existing assignments are cleared before new ones are written, even when no
                    // record matched.
                    safetyModuleUtilityClass.ClearIoAssignments(SafetydeviceParametersModel);

                    // Update Device parameterModel
                    IDictionary<string, IParameter> securedSensorsAssignationParams = InputAssignmentGroup?.GetParametersByLocalId();
                    // Holds the SI7 parameter of SIOParams once an SC13 entry has been seen.
                    IParameter securedSensorsAssignationParamSi7 = null;
                    // First pass: for each entry whose tag is an input-group parameter, the
                    // numeric value is mapped to that parameter's enum code and then to the code's
                    // displayed text.
                    foreach (var pair in secondaryIoAssignments)
                    {
                        IParameter deviceSecurityParameter;

                        if ((securedSensorsAssignationParams != null) && securedSensorsAssignationParams.TryGetValue(pair.Key, out deviceSecurityParameter))
                        {
                            var attribute = deviceSecurityParameter.GetAttribute("Value");
                            var dataType = attribute.DataType;
                            // This stays empty when the value type is none of the four enum types,
                            // which skips the entry.
                            string factoryDisplayedValue = string.Empty;
                            if (dataType is EnumType<ushort>)
                            {
                                var enumDataType = dataType as EnumType<ushort>;
                                factoryDisplayedValue = enumDataType.GetCodeFromPossibleValue(pair.Value);
                                factoryDisplayedValue = enumDataType.GetDisplayedValue(factoryDisplayedValue);
                            }
                            else if (dataType is EnumType<short>)
                            {
                                var enumDataType = dataType as EnumType<short>;
                                factoryDisplayedValue = enumDataType.GetCodeFromPossibleValue(pair.Value);
                                factoryDisplayedValue = enumDataType.GetDisplayedValue(factoryDisplayedValue);
                            }

                            else if (dataType is EnumType<uint>)
                            {
                                var enumDataType = dataType as EnumType<uint>;
                                factoryDisplayedValue = enumDataType.GetCodeFromPossibleValue(pair.Value);
                                factoryDisplayedValue = enumDataType.GetDisplayedValue(factoryDisplayedValue);
                            }

                            else if (dataType is EnumType<int>)
                            {
                                var enumDataType = dataType as EnumType<int>;
                                factoryDisplayedValue = enumDataType.GetCodeFromPossibleValue(pair.Value);
                                factoryDisplayedValue = enumDataType.GetDisplayedValue(factoryDisplayedValue);
                            }

                            if (!string.IsNullOrEmpty(factoryDisplayedValue))
                            {
                                // Input assignments run in the opposite direction to outputs: the
                                // displayed text names the SIOParams parameter to change, and the
                                // tag becomes its value.
                                IExtendedAttribute modelValueAttr = siMenu?.GetParameter(factoryDisplayedValue)
                                    ?.GetAttribute("Value");
                                // SC13 also sets SI7. A raw value of "0" restores the displayed
                                // FactoryValue of SC13 from the SafetyParameters configuration;
                                // any other value copies the displayed text.
                                if (pair.Key.Equals("SC13"))
                                {
                                    securedSensorsAssignationParamSi7 = siMenu?.GetParameter("SI7");
                                    if (pair.Value.Equals("0"))
                                    {
                                        var valueToChange = SafetydeviceParametersModel?.GetConfiguration("SafetyParameters")
                                            ?.GetParameter("SC13")?.GetAttribute("FactoryValue")?.AsDisplayedValue();
                                        securedSensorsAssignationParamSi7?.SetAttributeValue("Value", valueToChange);
                                    }
                                    else
                                    {
                                        securedSensorsAssignationParamSi7?.SetAttributeValue("Value", factoryDisplayedValue);
                                    }
                                }
                                // If SIOParams has no parameter named by the displayed text, the
                                // entry changes nothing beyond the SC13 handling above.
                                if (modelValueAttr != null)
                                {
                                    modelValueAttr.ChangeFrom(this, pair.Key, true);
                                }
                            }
                        }
                    }
                    // Output Peaking Parameters
                    IDictionary<string, IParameter> safetyOutputsAssignationParams = OutputAssignmentGroup?.GetParametersByLocalId();
                    // Second pass over the same pairs, for output-group tags. A tag present in
                    // both groups is applied by both passes.
                    foreach (var pair in secondaryIoAssignments)
                    {
                        IParameter safetyOutputsParameter;
                        if (safetyOutputsAssignationParams != null && safetyOutputsAssignationParams.TryGetValue(pair.Key, out safetyOutputsParameter))
                        {
                            var attribute = safetyOutputsParameter.GetAttribute("Value");
                            var dataType = attribute.DataType;
                            string factoryDisplayedValue = string.Empty;
                            // This uses the same two-step enum translation as the input pass: the
                            // numeric string becomes a code, then the code's displayed text.
                            if (dataType is EnumType<ushort>)
                            {
                                var enumDataType = dataType as EnumType<ushort>;
                                factoryDisplayedValue = enumDataType.GetCodeFromPossibleValue(pair.Value);
                                factoryDisplayedValue = enumDataType.GetDisplayedValue(factoryDisplayedValue);
                            }
                            else if (dataType is EnumType<short>)
                            {
                                var enumDataType = dataType as EnumType<short>;
                                factoryDisplayedValue = enumDataType.GetCodeFromPossibleValue(pair.Value);
                                factoryDisplayedValue = enumDataType.GetDisplayedValue(factoryDisplayedValue);
                            }

                            else if (dataType is EnumType<uint>)
                            {
                                var enumDataType = dataType as EnumType<uint>;
                                factoryDisplayedValue = enumDataType.GetCodeFromPossibleValue(pair.Value);
                                factoryDisplayedValue = enumDataType.GetDisplayedValue(factoryDisplayedValue);
                            }

                            else if (dataType is EnumType<int>)
                            {
                                var enumDataType = dataType as EnumType<int>;
                                factoryDisplayedValue = enumDataType.GetCodeFromPossibleValue(pair.Value);
                                factoryDisplayedValue = enumDataType.GetDisplayedValue(factoryDisplayedValue);
                            }

                            if (!string.IsNullOrEmpty(factoryDisplayedValue))
                            {
                                // For outputs, the tag names the SIOParams parameter and the
                                // displayed enum text is written as its value; a missing menu or
                                // parameter skips the write.
                                IExtendedAttribute modelValueAttr = siMenu?.GetParameter(pair.Key)
                                    ?.GetAttribute("Value");
                                modelValueAttr?.ChangeFrom(this, factoryDisplayedValue, true);
                            }
                        }
                    }
                }
            }
        }
    }
}
