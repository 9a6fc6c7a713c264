/*
 * Serializes and deserializes the binary variable file for the user menu. Encoding takes the bytes
 * from the base encoder and then overwrites two regions from the "DeviceParameters" model. The
 * PAN0–PAN7 values go into a 16-byte block at offset 104. The count and Position bytes of the
 * "MyMenu" group go at offsets 52 and 53. Decoding reads the same offsets back into PAN attributes
 * and rebuilds a config-specific MyMenu group. It does this by matching stored positions against
 * parameters collected into the shared menuParameters field. Both directions look up the model
 * through the kernel's elements provider at MODEL_PATH, and do nothing if it is absent.
 */
using System;
using System.Collections.Generic;
using CfgHmiParamUserMenuCustomVar;
using FortisFilesEncoders;
using TordeZo;
using ParametersManager.Architecture;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Configurations;
using ParametersManager.Valorizations.Files;
using ParametersManager.Valorizations.Groups;
using ParametersManager.Valorizations.Model;
using ParametersManager.Valorizations.Parameters;
using System.Linq;
using System.Text;


namespace CfgHmiParamUserMenuCustomVarFileEncoder
{
    public class CfgHmiParamUserMenuCustomVarEncoder : ParamBasedVarFilesEncoder<CfgHmiParamUserMenuCustomVarBytePosition, CfgHmiParamUserMenuCustomVarByteSize>
    {
        /// <summary>
        /// Fixed byte offsets of the file layout: the PAN block starts at 104 and holds PANCounter
        /// two-byte slots, the menu count byte sits at 52 and the positions follow from 53.
        /// </summary>
        private const int PANIndex = 104;
        private const int PANCounter = 8;
        private const int UserMenuElementsIndex = 53;
        private const int UserMenuElementsCountIndex = 52;
        private const string MODEL_PATH = "FORTIS#DEV#Drive#DeviceModule.CD.ParameterModel";
        /// <summary>
        /// Candidate menu parameters, rebuilt on every decode by FillMenuParameterList and then
        /// searched by UpdateDeviceHMIMenuParameters.
        /// </summary>
        private List<IParameter> menuParameters;
        private const string HmiMenuBasicGroup = "HmiMenu_BasicConfiguration";
        private const ushort NumberOfItemsInFile = 150;

        protected override ushort GetNumberOfItemsInTheFile(IList<FileContentElement> fileContentElements)
        {
            // The sum is cast to ushort, so it wraps once the element count passes 65528.
            return (ushort)(fileContentElements.Count + 7);
        }

        protected override byte[] GetEncodedData(IList<FileContentElement> fileContentElements, ushort fileSize, int staringIndex, string confName)
        {
            // The base encoding runs first, so the PAN and menu bytes written next replace
            // whatever it put at those offsets.
            var encodedData = base.GetEncodedData(fileContentElements, fileSize, staringIndex, confName);
            encodedData = EnocdeParametersOfVariableFile(encodedData, confName);
            
            return encodedData;
        }
        
        public override byte[] GetBytesOfAttribute(IAttribute attribute, int byteSize)
        {
            byte[] bytes;
            var parametersId = attribute.Parent.Id;
            // Only QRCode parameters other than QRCodeNo are stored as raw ASCII text instead of
            // going through the base conversion.
            if ( parametersId.Contains("QRCode") && parametersId != "QRCodeNo")
            {
                // The zero-filled buffer pads short strings with trailing zeros; a string longer
                // than byteSize makes Array.Copy throw.
                bytes = new byte[byteSize];
                var strBytes = Encoding.ASCII.GetBytes(attribute.AsString());
                Array.Copy(strBytes, bytes, strBytes.Length);
            }
            else
            {
                bytes = base.GetBytesOfAttribute(attribute, byteSize);
            }
            return bytes;
        }

        private byte[] EnocdeParametersOfVariableFile(byte[] encodedData, string confName)
        {
            var brick = kernel.ElementsProvider.GetElement<ParametersManagerBrick>(MODEL_PATH);
            if (brick != null)
            {
                var model = brick.GetModel("DeviceParameters");

                if (model != null)
                {
                    // The PAN values come from the "RAM" configuration and the menu from the
                    // "MyMenu" group; each encoder returns early when its source is null.
                    var ramConfiguration = model.GetConfiguration("RAM");
                    var completeSetting = model.GetGroup("MyMenu");
                    EncodeDeviceName(ref encodedData, ramConfiguration);
                    EncodeDeviceHmiMenu(ref encodedData, completeSetting);
                }
            }

            return encodedData;
        }

        private void EncodeDeviceName(ref byte[] encodedData, IConfiguration ramConfiguration)
        {
            if (ramConfiguration != null)
            {
                var tmpIndex = PANIndex;
                // PAN bytes are packed back to back here with their byte order reversed. For
                // example, Value bytes {0x12, 0x34} are stored as 0x34, 0x12. A PAN with no
                // parameter or no Value adds nothing, so the later ones move forward and the tail
                // stays zero.
                var panParameters = new byte[16]; 
                int panIndex = 0;
                for (int i = 0; i < PANCounter; i++)
                {

                    var pan = ramConfiguration.GetParameter("PAN" + i);
                    if(pan != null)
                    {
                        var valueAttribute = pan.GetAttribute("Value");
                        if (valueAttribute != null)
                        {
                            var bytes = valueAttribute.AsBytes();
                            for (int j = bytes.Length-1; j >= 0; j--)
                            {
                                panParameters[panIndex] = bytes[j];
                                panIndex++;
                            }
                        }
                    }

                }

                // All 16 bytes are copied from offset 104, which needs encodedData to be at least
                // 120 bytes long.
                for (int i = 0; i < panParameters.Length; i++)
                {
                    encodedData[tmpIndex] = panParameters[i];
                    tmpIndex++;
                }

            }
        }
        

        private void EncodeDeviceHmiMenu(ref byte[] encodedData, IGroup myMenuGroup)
        {
            if (myMenuGroup != null)
            {
                // This local hides the menuParameters field; encoding never touches the shared
                // list.
                var menuParameters = myMenuGroup.GetParameters();
                if (menuParameters != null)
                {
                    byte[] menuData = new byte[50];
                    // The count is truncated to a byte, so more than 255 menu parameters would
                    // wrap.
                    var menuCount = (byte) menuParameters.Count;
                    List<byte> menuVisualData = new List<byte>();
                    foreach (var menuParam in menuParameters)
                    {
                        var positionAtt = menuParam.GetAttribute("Position");
                        // Each Position attribute's bytes are appended in group order, building
                        // the list that decoding later reads as consecutive ushorts.
                        menuVisualData.AddRange(positionAtt.AsBytes());
                    }
                    if (UserMenuElementsCountIndex < encodedData.Length)
                    {
                        encodedData[UserMenuElementsCountIndex] = menuCount;
                    }
                    

                    // The list is written only when the file is longer than 103 bytes, and the
                    // copy still needs the whole list to fit after offset 53.
                    if (encodedData.Length > UserMenuElementsIndex + menuData.Length)
                    {
                        menuVisualData.ToArray().CopyTo(encodedData, UserMenuElementsIndex);
                    }
                }
            }
        }
        
    
        protected override byte[] UpdateParamteresOfVariableFile(byte[] fileData, string confName, string currentUsecase)
        {
            var brick = kernel.ElementsProvider.GetElement<ParametersManagerBrick>(MODEL_PATH);
            if (brick != null)
            {
                var model = brick.GetModel("DeviceParameters");

                if (model != null)
                {
                    var ramConfiguration = model.GetConfiguration("RAM");
                    UpdateDeviceNameParameters(ref fileData, ramConfiguration, confName, currentUsecase);
                    var myMenuGroupName = GetCorrectMyMenuNameBasedOnConfig(confName);
                    var myMenuGroup = model.GetGroup(myMenuGroupName);
                    // The source of menu candidates is "MyMenuParameters" when that group exists,
                    // and "CompleteSettings" otherwise.
                    var completeSetting = model.GetGroup("MyMenuParameters");
                    if (completeSetting == null)
                        completeSetting = model.GetGroup("CompleteSettings");
                    UpdateDeviceHMIMenuParameters(ref fileData, ramConfiguration, myMenuGroup, completeSetting);
                }
            }

            return fileData;
        }

        private string GetCorrectMyMenuNameBasedOnConfig(string confName)
        {
            string groupName = "";
            // "Custom/Conf0" maps to "MyMenu". Any other name is built from its first two
            // '/'-separated parts, so "Custom/Conf1" gives "MyMenu_CustomConf1". A name with no
            // '/' fails on splittedConf[1].
            if (confName == "Custom/Conf0")
            {
                groupName = "MyMenu";
            }
            else
            {
                var splittedConf = confName.Split('/');
                groupName = "MyMenu_" + splittedConf[0] + splittedConf[1];
            }

            return groupName;
        }

        private void UpdateDeviceNameParameters(ref byte[] fileData, IConfiguration ramConfiguration, string confName, string currentUsecase)
        {
            if (ramConfiguration != null)
            {
                var tmpIndex = PANIndex;
                var panEnded = false;
                // Every PAN0–PAN7 slot advances tmpIndex by exactly two bytes. Once a zero byte is
                // met, panEnded skips reading, and the remaining PANs are updated with 0.
                for (int i = 0; i < PANCounter; i++)
                {
                    var pan = ramConfiguration.GetParameter("PAN" + i);
                    var bytes = new byte[2];
                    if (panEnded)
                    {
                        tmpIndex += 2;
                    }
                    else
                    {
                        // The first byte of each pair lands in bytes[1] and the second in
                        // bytes[0], undoing the encoder's reversal. A zero as the first byte skips
                        // both bytes, while a zero as the second byte skips one more, keeping the
                        // two-byte step.
                        for (int j = 1; j >= 0; j--)
                        {
                            if (fileData[tmpIndex] == 0)
                            {
                                tmpIndex += j + 1;
                                panEnded = true;
                                break;
                            }

                            bytes[j] = fileData[tmpIndex];
                            tmpIndex++;
                        }
                    }

                    // BitConverter uses the platform's byte order. On a little-endian host, file
                    // bytes 0x34, 0x12 give bytes {0x12, 0x34} and the value 0x3412.
                    var ushortValue = BitConverter.ToUInt16(bytes, 0);
                    var valueAttribute = pan.GetAttribute("Value");
                    UpdateAttribute(valueAttribute, ushortValue, confName, currentUsecase);

                }
            }
        }
        
        private void UpdateDeviceHMIMenuParameters(ref byte[] fileData, IConfiguration ramConfiguration, IGroup myMenuGroup, IGroup completeSettingGroup)
        {
            if (fileData != null && myMenuGroup != null)
            {

                // The target group is emptied and the shared candidate list reset, so each decode
                // rebuilds the menu from scratch.
                myMenuGroup.Clear(false);

                if (menuParameters == null)
                {
                    menuParameters = new List<IParameter>();
                }
                else
                {
                    menuParameters.Clear();
                }
                FillMenuParameterList(completeSettingGroup);

                if (menuParameters != null)
                {
                    Dictionary<int, string> menuElements = new Dictionary<int, string>();
                    
                    var menuCount = fileData[UserMenuElementsCountIndex];
                    var tmpIndex = UserMenuElementsIndex;
                    var visibleMenuElements = new List<ushort>();
                    if (menuCount > 0)
                    {
                        
                        // Positions are read as ushorts at 53, 55, 57 and onward. For example, a
                        // count of 2 followed by 05 00 0A 00 yields positions 5 and 10 on a
                        // little-endian host. Duplicates stay in visibleMenuElements but share one
                        // dictionary key.
                        for (int i = 0; i < menuCount; i++)
                        {
                            var menuPosition = BitConverter.ToUInt16(fileData, tmpIndex);
                            visibleMenuElements.Add(menuPosition);
                            if (!menuElements.ContainsKey(menuPosition))
                            {
                                menuElements.Add(menuPosition, "");
                            }
                            tmpIndex += 2;
                        }
                    }



                    var indexCounter = 0;
                    foreach (var currentMenuParameter in menuParameters)
                    {
                        var positionAttributeParam = currentMenuParameter.GetAttribute("Position");
                        if (positionAttributeParam != null)
                        {
                            ushort position;
                            // If TryParse fails, position is 0, so such a parameter matches a
                            // stored position 0 if one exists.
                            ushort.TryParse(positionAttributeParam.AsString(), out position);
                            if (menuElements.ContainsKey(position))
                            {
                                var val = currentMenuParameter.GetAttribute("Mnemo");
                                if (val != null)
                                {
                                    menuElements[position] = val.AsString();
                                    indexCounter++;
                                }
                            }
                        }

                        // The scan stops as soon as the number of Mnemo assignments reaches the
                        // number of distinct positions. A later candidate with an already-filled
                        // position would overwrite that mnemo and count again.
                        if (indexCounter == menuElements.Count)
                        {
                            break;
                        }
                    }

                    var index = 1;
                    // EndModification stays false while parameters are added and is switched to
                    // true just before the last visible element. With no visible elements, it
                    // remains false.
                    myMenuGroup.EndModification = false;
                    for (int i = 0; i < visibleMenuElements.Count; i++)
                    {
                        if (index == visibleMenuElements.Count)
                        {
                            myMenuGroup.EndModification = true;
                        }

                        string mnemo;
                        // Parameters are added in the file's order. An element whose mnemo names
                        // no RAM parameter is skipped, but the index still advances.
                        if (menuElements.TryGetValue(visibleMenuElements[i], out mnemo))
                        {
                            var parameter = ramConfiguration.GetParameter(mnemo);
                            if (parameter != null)
                            {
                                myMenuGroup.AddParameter(parameter, parameter.Id, false);
                            }
                        }
                        index++;
                    }
                }
            }
        }

        private void FillMenuParameterList(IGroup group)
        {
            // Parameters are gathered only when GetParameters returns an actual List<IParameter>.
            // Other collection types are ignored, but their subgroups are still visited.
            var parameteres = group.GetParameters();
            if (parameteres != null)
            {
                var parameterList = parameteres as List<IParameter>;
                if (parameterList != null)
                {
                    foreach (var param in parameterList)
                    {
                        // Contains drops parameters already gathered from another branch, so the
                        // list keeps each parameter once, in first-seen order.
                        if (menuParameters != null && (!menuParameters.Contains(param)))
                        {
                            menuParameters.Add(param);
                        }
                    }
                }
            }

            // The walk is depth-first, with a group's own parameters before its subgroups'. This
            // order decides which candidate is matched first for a position.
            var subgroups = group.GetSubgroups();
            foreach (var subgroup in subgroups)
            {
                FillMenuParameterList(subgroup);
            }
        }
    }
}
