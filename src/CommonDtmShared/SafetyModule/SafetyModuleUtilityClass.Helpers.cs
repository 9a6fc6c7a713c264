using System;
using System.Collections.Generic;
using System.Text;
using ArchitectureLayer.Architecture;
using DD.FM;
using DD.FM.Architecture;
using ParametersManager.Architecture;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Configurations;
using ParametersManager.Valorizations.Files;
using ParametersManager.Valorizations.Model;
using ParametersManager.Valorizations.Parameters;

namespace CommonDtmShared.SafetyModule
{
    /// <summary>
    /// Helpers of the safety file encoders: storing an encoded file in its model, CRC byte order,
    /// I/O assignments, dialogs, CRC check against the drive and the safety password words.
    /// </summary>
    public partial class SafetyModuleUtilityClass
    {
        /// <summary>
        /// Index, in a safety file's content, of the element holding the whole encoded file
        /// (Base64 text, "0" when no file is stored).
        /// </summary>
        private const int EncodedFileElementIndex = 2;

        /// <summary>
        /// Length of a safety password in bytes (three 16-bit words).
        /// </summary>
        private const int PasswordLength = 6;

        /// <summary>
        /// Attribute of the system's topology model holding the safety password known to the
        /// project.
        /// </summary>
        private const string DtmSafetyPasswordPath = "MDL#Topology|CFG#System_Current|CFG#Drive_Current|CFG#OB3_Current|PRM#OB3_Identification|ATB#OB3_SM_DTM_PWD";

        /// <summary>
        /// Stores an encoded safety file in its model, as Base64 text in the file's content
        /// element 2 (where the encoders read it back). A null or empty content, or a file without
        /// that element, changes nothing.
        /// </summary>
        public void UpdateEncodedContentIntoModel(IFileContent fileToEncode, byte[] encodedContent)
        {
            if (fileToEncode == null || encodedContent == null || encodedContent.Length == 0)
            {
                return;
            }

            IList<FileContentElement> elements = fileToEncode.GetContent();
            if (elements == null || elements.Count <= EncodedFileElementIndex || elements[EncodedFileElementIndex] == null)
            {
                return;
            }

            IAttribute fileAttribute = elements[EncodedFileElementIndex].GetAttribute();
            if (fileAttribute != null)
            {
                fileAttribute.ChangeFromString(this, Convert.ToBase64String(encodedContent), true);
            }
        }

        /// <summary>
        /// Swaps the two bytes of a 16-bit value (0x1234 gives 0x3412): the safety file holds the
        /// CRCs in the opposite byte order from the drive.
        /// </summary>
        public ushort ReverseBytes(ushort value)
        {
            return (ushort)((value >> 8) | (value << 8));
        }

        /// <summary>
        /// Clears every safety I/O assignment of the safety model (parameters of the "SIOParams"
        /// configuration set to 0, no function assigned), before the assignments are rebuilt from
        /// a file or the drive. A model without that configuration changes nothing.
        /// </summary>
        public void ClearIoAssignments(IModel safetyModel)
        {
            IConfiguration ioParameters = safetyModel != null ? safetyModel.GetConfiguration("SIOParams") : null;
            if (ioParameters == null)
            {
                return;
            }

            IList<IParameter> parameters = ioParameters.GetParameters();
            if (parameters == null)
            {
                return;
            }

            foreach (IParameter parameter in parameters)
            {
                if (parameter != null)
                {
                    parameter.SetAttributeValue("Value", "0", true);
                }
            }
        }

        /// <summary>
        /// Shows a message box through the kernel's functions manager; MsgBt.None when there is
        /// none.
        /// </summary>
        public MsgBt DisplayMessageDialogBox(IKernel kernel, MsgConf configuration, List<string> messages)
        {
            FunctionsManagerBrick functionsManager = GetFunctionsManager(kernel);
            return functionsManager != null ? functionsManager.DisplayMessageDialogBox(configuration, messages) : MsgBt.None;
        }

        /// <summary>
        /// Shows a dialog panel through the kernel's functions manager, handing it the user data;
        /// returns the dialog's answer, null when there is no functions manager.
        /// </summary>
        public object[] DisplayComplexDialogBox(IKernel kernel, string panelId, params object[] userData)
        {
            FunctionsManagerBrick functionsManager = GetFunctionsManager(kernel);
            return functionsManager != null ? functionsManager.DisplayComplexDialogBox(panelId, userData) : null;
        }

        /// <summary>
        /// Checks that the safety configuration of the project is the one validated in the drive:
        /// { 1 } when the CRC1 and CRC2 of the safety model ("Safety_CRCs") equal those the drive
        /// reports, { 0 } otherwise. Without a drive to ask, the project's configuration counts as
        /// checked when the model marks it validated (DataValidity 3). The use case names the
        /// caller's operation (for example "ExportUseCase").
        /// </summary>
        public byte[] VerifyCRCValue(IModel safetyModel, string useCase, RENLAVO.SysDev.Architecture.IDeviceBrick deviceBrick)
        {
            IConfiguration crcs = safetyModel != null ? safetyModel.GetConfiguration("Safety_CRCs") : null;
            if (crcs == null)
            {
                return new byte[] { 0 };
            }

            ushort modelCrc1;
            ushort modelCrc2;
            ushort.TryParse(GetValue(crcs, "CRC1"), out modelCrc1);
            ushort.TryParse(GetValue(crcs, "CRC2"), out modelCrc2);

            ushort driveCrc1 = 0;
            ushort driveCrc2 = 0;
            ushort status = 0;
            bool locked = false;
            if (deviceBrick != null && this.GetSafetyConfigurationStatus(deviceBrick, ref driveCrc1, ref driveCrc2, ref status, ref locked))
            {
                return new byte[] { (byte)(modelCrc1 == driveCrc1 && modelCrc2 == driveCrc2 ? 1 : 0) };
            }

            return new byte[] { (byte)("3".Equals(GetValue(crcs, "DataValidity")) && modelCrc2 != 0 ? 1 : 0) };
        }

        /// <summary>
        /// The drive's safety password as kept in the device model: the words SFMPWDA, SFMPWDB and
        /// SFMPWDC of the "SafetyPwdConf" configuration, two bytes each (low byte first). Words
        /// the model does not hold count as 0.
        /// </summary>
        public byte[] GetPasswordByteFromCompatData(IModel deviceParametersModel)
        {
            byte[] password = new byte[PasswordLength];
            IConfiguration passwordConfiguration = deviceParametersModel != null ? deviceParametersModel.GetConfiguration("SafetyPwdConf") : null;
            string[] words = { "SFMPWDA", "SFMPWDB", "SFMPWDC" };
            for (int i = 0; i < words.Length; i++)
            {
                ushort word = 0;
                if (passwordConfiguration != null)
                {
                    ushort.TryParse(GetValue(passwordConfiguration, words[i]), out word);
                }

                byte[] bytes = BitConverter.GetBytes(word);
                password[2 * i] = bytes[0];
                password[(2 * i) + 1] = bytes[1];
            }

            return password;
        }

        /// <summary>
        /// The safety password known to the project (topology attribute OB3_SM_DTM_PWD of the
        /// system's parameters manager) as six bytes: its characters in ASCII, cut to six or
        /// padded with zeros. No password gives six zeros.
        /// </summary>
        public byte[] GetSafetyDtmPasswordBytes(ParametersManagerBrick systemParametersManager)
        {
            byte[] password = new byte[PasswordLength];
            IAttribute attribute = systemParametersManager != null ? systemParametersManager.GetAttribute(DtmSafetyPasswordPath) : null;
            string text = attribute != null ? attribute.AsString() : null;
            if (!string.IsNullOrEmpty(text))
            {
                byte[] bytes = Encoding.ASCII.GetBytes(text);
                Array.Copy(bytes, password, Math.Min(bytes.Length, PasswordLength));
            }

            return password;
        }

        private static string GetValue(IConfiguration configuration, string parameterId)
        {
            IParameter parameter = configuration.GetParameter(parameterId);
            return parameter != null ? parameter.GetAttributeValue("Value") : null;
        }

        private static FunctionsManagerBrick GetFunctionsManager(IKernel kernel)
        {
            if (kernel == null || kernel.ElementsProvider == null)
            {
                return null;
            }

            IList<FunctionsManagerBrick> managers = kernel.ElementsProvider.GetElements<FunctionsManagerBrick>();
            return managers != null && managers.Count > 0 ? managers[0] : null;
        }
    }
}
