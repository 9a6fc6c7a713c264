using System;
using System.Collections.Generic;
using System.Linq;
using CfgCheckCompatNotFactVar;
using TordeZo;
using ParametersManager.Architecture;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Configurations;
using ParametersManager.Valorizations.Model;
using ParametersManager.Valorizations.Parameters;
using ParametersManager.Valorizations.Files;

namespace CfgCheckCompatNotFactVarFilesEncoder
{
    /// <summary>
    /// This enum is corresponding with file description
    /// </summary>
    public enum CommonNotFactVarFileInfoOffset
    {
        /// <summary>
        /// Offsets follow the file layout and must stay consistent with the sizes enum. NCV and
        /// VCAL take one byte each, so PWVU starts at 0x10 and ends before 0x12 (18), where CO1G
        /// begins.
        /// </summary>
        VGP = 0x00, //Offset of VGP
        VFD = 0x02, //Offset of VFD
        C1CT = 0x04, //Offset of C1CT
        C1SV = 0x06, //Offset of C1SV
        C1SB = 0x08, //Offset of C1SB
        C1HV = 0x0A, //Offset of C1HV
        CTVU = 0x0C, //Offset of CTVU
        NCV = 0x0E, //Offset of NCV
        VCAL = 0x0F, //Offset of VCAL
        PWVU = 0x10, //Offset of PWVU
    }

    /// <summary>
    /// Member names must match those in CommonNotFactVarFileInfoOffset, because both enums are
    /// looked up by the same parameter Id.
    /// </summary>
    public enum CommonNotFactVarFileInfoSize
    {
        VGP = 2, //Size of VGP
        VFD = 2, //Size of VFD
        C1CT = 2, //Size of C1CT
        C1SV = 2, //Size of C1SV
        C1SB = 2, //Size of C1SB
        C1HV = 2, //Size of C1HV
        CTVU = 2, //Size of CTVU
        NCV = 1, //Size of NCV
        VCAL = 1, //Size of VCAL
        PWVU = 2, //Size of PWVU
    }

    public enum ParamsOFCommonNotFactVarFile
    {
        VGP,
        VFD,
        C1CT,
        C1SV,
        C1SB,
        C1HV,
        CTVU,
        NCV,
        VCAL,
        PWVU
    }

    public class CommonNotFactVarEncoder : ParamBasedVarFilesEncoder<CfgCheckCompatNotFactVarBytePosition, CfgCheckCompatNotFactVarByteSize>
    {
        //Number of items in the common not factory variable files
        private const ushort NumberOfItemsInFile = 16;

        //Path of the parameters manager element
        private const string MODEL_PATH = "LANRATRA#DEV#Drive#DeviceModule.CD.ParameterModel";       

        /// <summary>
        /// Each entry is used as a parameter Id and must also be a member name in both offset and
        /// size enums.
        /// </summary>
        private string[] ParamArray = new string[] { "VGP", "VFD", "C1CT", "C1SV", "C1SB", "C1HV", "CTVU", "NCV", "VCAL", "PWVU" };

        /// <summary>
        /// It returns the number of items in the common not factory variable files
        /// </summary>
        /// <param name="fileContentElements"></param>
        /// <returns></returns>
        protected override ushort GetNumberOfItemsInTheFile(IList<FileContentElement> fileContentElements)
        {
            // The item count is the element count plus seven, cast to ushort.
            return (ushort)(fileContentElements.Count + 7);
        }

        protected override byte[] UpdateParamteresOfVariableFile(byte[] fileData, string confName, string currentUsecase)
        {

            ParametersManagerBrick parametersManagerBrick = this.kernel.ElementsProvider.GetElement<ParametersManagerBrick>(MODEL_PATH);
            // If the manager or model is not found, fileData is returned unchanged.
            if (parametersManagerBrick != null)
            {
                IModel paramModel = parametersManagerBrick.GetModel("DeviceParameters");
                if (paramModel != null)
                {
                    IConfiguration ramConfiguration = paramModel.GetConfiguration("RAM");
                    UpdateIdentificationParameters(ref fileData, ramConfiguration, confName, currentUsecase);
                }
            }
            return fileData;
        }

        private void UpdateIdentificationParameters(ref byte[] fileData, IConfiguration ramConfiguration, string confName, string currentUsecase)
        {
            
            foreach (String param in ParamArray)
            {
                IParameter parameter = ramConfiguration.GetParameter(param);
                if (parameter != null)
                {
                    IAttribute valueAttribute = parameter.GetAttribute("Value"); ;
                    if (valueAttribute != null)
                    {
                        string paramName = parameter.Id;
                        // Enum.Parse throws ArgumentException when the Id is not a member name of
                        // the enum.
                        int offSet = (int)Enum.Parse(typeof(CommonNotFactVarFileInfoOffset), paramName);
                        int size = (int)Enum.Parse(typeof(CommonNotFactVarFileInfoSize), paramName);

                        byte[] paramValue = valueAttribute.AsBytes();
                        byte[] g_data = null;

                        if (paramValue != null)
                        {
                            // The buffer has the attribute's length. Bytes past size stay zero,
                            // and if the attribute is shorter than size, only its low-order bytes
                            // (the last ones of the field) are copied.
                            g_data = new byte[paramValue.Length];
                            // The copy stops at the end of fileData, so a truncated file leaves
                            // the trailing bytes zero.
                            for (int j = offSet + Math.Max(0, size - g_data.Length), k = 0; j < fileData.Length && k < size && k < g_data.Length; j++, k++)
                            {
                                g_data[k] = fileData[j];
                            }

                            // The file stores values most significant byte first. Reversal on a
                            // little-endian host covers the copied bytes.
                            if (BitConverter.IsLittleEndian)
                            {
                                Array.Reverse(g_data, 0, Math.Min(size, g_data.Length));
                            }

                            UpdateBytesOfAttribute(valueAttribute, g_data, confName, currentUsecase);
 
                        }
                    }
                }
            }
        }

        protected override byte[] GetEncodedData(IList<FileContentElement> fileContentElements, ushort fileSize, int staringIndex,
            string confName)
        {
            // The base class builds the image first. The parameter values then overwrite their
            // fixed offsets within it.
            byte[] encodedData = base.GetEncodedData(fileContentElements, fileSize, staringIndex, confName);
            encodedData = EnocdeParametersOfVariableFile(encodedData, confName);

            return encodedData;

        }

        /// <summary>
        /// This function is used to encode the variable
        /// </summary>
        /// <param name="encodedData"></param>
        /// <param name="confName"></param>
        /// <returns></returns>
        private byte[] EnocdeParametersOfVariableFile(byte[] encodedData, string confName)
        {

            ParametersManagerBrick parametersManagerBrick = this.kernel.ElementsProvider.GetElement<ParametersManagerBrick>(MODEL_PATH);
            if (parametersManagerBrick != null)
            {
                IModel paramModel = parametersManagerBrick.GetModel("DeviceParameters");
                if (paramModel != null)
                {
                    IConfiguration ramConfiguration = paramModel.GetConfiguration("RAM");
                    paramModel.GetGroup("MyMenu");
                    // The RAM configuration is used here so that the encoder and
                    // UpdateIdentificationParameters read the same parameter set.
                    EncodeCompatibilityData(encodedData, ramConfiguration, confName);

                }
            }
            return encodedData;

        }


        /// <summary>
        /// This function is used for encoding the compatibility data for the common not factory var file
        /// </summary>
        /// <param name="encodedData"></param>
        /// <param name="ramConfiguration"></param>
        /// <param name="confName"></param>
        /// <returns></returns>
        private byte[] EncodeCompatibilityData(byte[] encodedData, IConfiguration ramConfiguration, string confName)
        {

            foreach (String param in ParamArray)
            {
                IParameter parameter = ramConfiguration.GetParameter(param);
                if (parameter != null)
                {
                    IAttribute valueAttribute = parameter.GetAttribute("Value");
                    if (valueAttribute != null)
                    {
                        byte[] value = GetAttributeValue(valueAttribute, confName, false);

                        if (value != null)
                        {
                            // The Id must name a member of both enums, otherwise Enum.Parse
                            // throws.
                            int offSet = (int)Enum.Parse(typeof(CommonNotFactVarFileInfoOffset), parameter.Id);
                            int size = (int)Enum.Parse(typeof(CommonNotFactVarFileInfoSize), parameter.Id);

                            // The value bytes are written in reverse order. For example, at offset
                            // 0x10 with size 2, value {0x34, 0x12} is written as 0x12, 0x34. value
                            // must hold at least size bytes.
                            for (int i = offSet, j = size; i < offSet + size && j >= 0; i++, j--)
                                encodedData[i] = value[j - 1];

                        }
                    }
                }
            }
            return encodedData;
        }

    }
}
