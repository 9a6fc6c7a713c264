/*
 * Finds scope parameter infos in a tree of device models by device name and path, and fills a
 * parameter info from the attributes of its model parameter. It reads rate, duration and scope
 * groups from the "DeviceParameters" model, shows file dialogs, and tests whether a file is
 * locked. It writes a scope configuration as indented XML: SaveScopeConfiguration writes the
 * header values, then calls WriteScope for the slow and fast scope (which calls WriteTriggerSet
 * for each trigger set), then WriteUserPreference. Every leaf value goes through Value, so it is
 * stored in a "value" attribute. No state is shared between calls.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Xml;
using ArchitectureLayer.Architecture;
using DD.FM.Architecture;
using GUILibraryInterfaces.DialogBox;
using ParametersManager.Architecture;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Groups;
using ParametersManager.Valorizations.Parameters;
using ScopeCommon;
using ScopeGUI.Architecture.ScopeModel;

namespace ScopeGUI.Architecture
{
    /// <summary>
    /// Helpers of the scope model: parameter lookup in the device models, reading the scope groups
    /// of a device parameter model, file dialogs and the scope configuration file writer.
    /// </summary>
    public static class Utility
    {
        /// <summary>
        /// The scope parameter of type T with that path on the device named deviceName (the root
        /// device when the name is empty or unknown), for the given scope type; null if none.
        /// </summary>
        public static T GetParameterInfoFromDeviceModel<T>(IDeviceModel rootDeviceModel, ScopeType scopeType, string deviceName, string path)
            where T : DeviceParameterInfo
        {
            // A null root or an empty path returns null before any lookup.
            if (rootDeviceModel == null || string.IsNullOrEmpty(path))
            {
                return null;
            }

            // FindDevice returns null for an empty or unknown name, so the search falls back to
            // the root device; deviceName "" therefore searches the root's own settings.
            IDeviceModel device = FindDevice(rootDeviceModel, deviceName) ?? rootDeviceModel;
            // Any scope type other than Fast reads the slow settings.
            ScopeSettings settings = scopeType == ScopeType.Fast ? device.FastScopeSettings : device.SlowScopeSettings;
            if (settings == null)
            {
                return null;
            }

            IEnumerable<IParameterInfo> candidates;
            // The list searched is chosen by T. A T that is or derives from ChannelParameterInfo,
            // TriggerParameterInfo or CaptureDataParameterInfo searches that section. A missing
            // section becomes an empty sequence, so the loop finds nothing. Every other
            // DeviceParameterInfo type searches the configurable parameters.
            if (typeof(ChannelParameterInfo).IsAssignableFrom(typeof(T)))
            {
                candidates = settings.Channels != null ? (IEnumerable<IParameterInfo>)settings.Channels.ChannelParameters : new IParameterInfo[0];
            }
            else if (typeof(TriggerParameterInfo).IsAssignableFrom(typeof(T)))
            {
                candidates = settings.Triggers != null ? settings.Triggers.TriggerParameters : new List<IParameterInfo>();
            }
            else if (typeof(CaptureDataParameterInfo).IsAssignableFrom(typeof(T)))
            {
                candidates = settings.DataCapture != null ? (IEnumerable<IParameterInfo>)settings.DataCapture.CaptureDataParameters : new IParameterInfo[0];
            }
            else
            {
                candidates = settings.ConfigurableParameters;
            }

            // The first candidate that is a T and whose path matches wins. The match is ordinal,
            // so it is case-sensitive. A later duplicate path is never returned.
            foreach (IParameterInfo candidate in candidates)
            {
                T typed = candidate as T;
                if (typed != null && string.Equals(typed.Path, path, StringComparison.Ordinal))
                {
                    return typed;
                }
            }

            return null;
        }

        /// <summary>
        /// Completes a parameter info from its model parameter: device name, path, code (caption),
        /// long label and unit (attributes named by the mapping; the parameter id when absent).
        /// </summary>
        public static T _GetParameterInfoFromModel<T>(T parameterInfo, string deviceName, IParameter parameter, DeviceScopeAttributeMapping scopeMapping)
            where T : ParameterInfo
        {
            // With a null info or a null parameter, the info passed in (possibly null) is returned
            // unchanged.
            if (parameterInfo == null || parameter == null)
            {
                return parameterInfo;
            }

            // Without a mapping, the default attribute names "Code", "LongLabel" and "Unit" are
            // read.
            DeviceScopeAttributeMapping mapping = scopeMapping ?? new DeviceScopeAttributeMapping();
            parameterInfo.DeviceName = deviceName;
            parameterInfo.Path = parameter.Path;
            string code = ReadAttribute(parameter, mapping.CodeAttribName);
            // Fallbacks chain: a parameter with no Code attribute gets its parameter id as code. A
            // missing long label then takes that code, so the tooltip and the captions never show
            // an empty name.
            parameterInfo.Code = string.IsNullOrEmpty(code) ? parameter.Id : code;
            string longLabel = ReadAttribute(parameter, mapping.LongLabelAttribName);
            parameterInfo.LongLabel = string.IsNullOrEmpty(longLabel) ? parameterInfo.Code : longLabel;
            // The Unit setter raises UnitChanged only when the value differs. A missing unit
            // attribute stores null.
            parameterInfo.Unit = ReadAttribute(parameter, mapping.UnitAttribName);
            return parameterInfo;
        }

        /// <summary>
        /// A rate, duration, delay or filter entry: label from the "Label" attribute (the group id
        /// when absent), value from the "Value" attribute.
        /// </summary>
        public static RateDuration GetRateDurationFromGroup(IGroup group)
        {
            // A null group gives an entry with an empty label and value 0.
            if (group == null)
            {
                return new RateDuration(string.Empty, 0);
            }

            IAttribute label = group.GetAttribute("Label");
            IAttribute description = group.GetAttribute("Description");
            // The label falls back to the group id, and the description to an empty string.
            return new RateDuration(
                label != null ? label.AsString() : group.Id,
                GetDouble(group, "Value"),
                description != null ? description.AsString() : string.Empty);
        }

        public static double GetDouble(IGroup group, string attributeId)
        {
            IAttribute attribute = group != null ? group.GetAttribute(attributeId) : null;
            double value;
            // Parsing uses the invariant culture and any number style. "2.5" gives 2.5, while a
            // missing attribute or text such as "abc" gives 0.
            return attribute != null && double.TryParse(attribute.AsString(), NumberStyles.Any, CultureInfo.InvariantCulture, out value) ? value : 0;
        }

        /// <summary>
        /// Group "Scope" / "Slow|Fast" of the "DeviceParameters" model, or null.
        /// </summary>
        public static IGroup GetScopeGroup(IParametersManagerPort parametersManagerPort, ScopeType scopeType)
        {
            // Each step yields null when the previous one found nothing, so a missing model,
            // "Scope" group or subgroup all give null.
            var model = parametersManagerPort != null ? parametersManagerPort.GetModel("DeviceParameters") : null;
            IGroup scope = model != null ? model.GetGroup("Scope") : null;
            // Any scope type other than Fast selects the "Slow" subgroup.
            return scope != null ? scope.GetSubgroup(scopeType == ScopeType.Fast ? "Fast" : "Slow") : null;
        }

        /// <summary>
        /// Tooltip of a scope parameter: long label, code and path.
        /// </summary>
        public static string GetToolTip(IParameterInfo parameterInfo)
        {
            if (parameterInfo == null)
            {
                return string.Empty;
            }

            // Only a ParameterInfo carries a long label; for other implementations, or an empty
            // label, the caption is used twice. A label "Motor speed", caption "SPD" and path
            // "Drive/Speed" give "Motor speed (SPD)" and then "Drive/Speed" on a second line.
            ParameterInfo info = parameterInfo as ParameterInfo;
            string label = info != null && !string.IsNullOrEmpty(info.LongLabel) ? info.LongLabel : parameterInfo.ParameterCaption;
            return string.Format(CultureInfo.CurrentCulture, "{0} ({1})\n{2}", label, parameterInfo.ParameterCaption, parameterInfo.Path);
        }

        /// <summary>
        /// Shows a file dialog through the functions manager; the chosen file, or null when
        /// cancelled.
        /// </summary>
        public static string GetFileOfTypeDialog(IFunctionsProvider functionManager, IKernel kernel, FileDialogSettings settings)
        {
            if (functionManager == null || settings == null)
            {
                return null;
            }

            // The first element of the result is the button code, compared as an int with the OK
            // result. A missing result or any other button counts as cancelled.
            object[] result = functionManager.DisplayFileDialogBox(settings);
            if (result == null || result.Length == 0 || Convert.ToInt32(result[0], CultureInfo.InvariantCulture) != (int)DlgBtResult.DLG_BT_RESULT_OK)
            {
                return null;
            }

            // When the second element is a FileDialogSettings it carries the chosen file;
            // otherwise the settings passed in are read. An empty selection returns null.
            FileDialogSettings answer = result.Length > 1 ? result[1] as FileDialogSettings : null;
            string file = answer != null ? answer.SelectedFile : settings.SelectedFile;
            return string.IsNullOrEmpty(file) ? null : file;
        }

        /// <summary>
        /// { true, reason } when an existing file is read-only or opened by another program,
        /// { false, "" } otherwise.
        /// </summary>
        public static object[] IsFileOpenOrReadOnly(ref string fileName)
        {
            // A missing file is reported as free, so the caller may create it.
            if (string.IsNullOrEmpty(fileName) || !File.Exists(fileName))
            {
                return new object[] { false, string.Empty };
            }

            // fileName is by reference so that the caller gets the full path back when the file
            // exists.
            fileName = Path.GetFullPath(fileName);
            if ((File.GetAttributes(fileName) & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
            {
                return new object[] { true, string.Format(CultureInfo.CurrentCulture, "{0} is read-only.", fileName) };
            }

            try
            {
                // Opening with read-write access and FileShare.None fails when another process
                // holds the file open. The stream is closed at once, since only the attempt
                // matters.
                using (new FileStream(fileName, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
                {
                }
            }
            catch (IOException ex)
            {
                // The exception message becomes the reason shown to the user.
                return new object[] { true, ex.Message };
            }
            catch (UnauthorizedAccessException ex)
            {
                // An access refusal is reported like a lock, with its message as reason.
                return new object[] { true, ex.Message };
            }

            return new object[] { false, string.Empty };
        }

        /// <summary>
        /// Writes the scope configuration file read back by ScopeController.OpenScopeConfiguration.
        /// </summary>
        public static bool SaveScopeConfiguration(IScopeConfiguration configuration, string fileName, UserPreference userPreference)
        {
            if (configuration == null || string.IsNullOrEmpty(fileName))
            {
                return false;
            }

            // The file is UTF-8 without a byte order mark, and indented.
            XmlWriterSettings settings = new XmlWriterSettings { Indent = true, Encoding = new UTF8Encoding(false) };
            // XmlWriter.Create replaces an existing file. Disposing the writer flushes it before
            // true is returned. Write errors are not caught and reach the caller.
            using (XmlWriter writer = XmlWriter.Create(fileName, settings))
            {
                writer.WriteStartDocument();
                writer.WriteStartElement("ScopeConfig");
                Value(writer, "DtmId", configuration.DtmId);
                Value(writer, "UsedDevices", configuration.UsedDevices);
                // Any type other than Fast is saved as "Slow".
                Value(writer, "SelectedScopeType", configuration.ActiveScopeType == ScopeType.Fast ? "Fast" : "Slow");
                WriteScope(writer, "SlowScope", "Slow", configuration.SlowScope);
                WriteScope(writer, "FastScope", "Fast", configuration.FastScope);
                // A null preference is replaced by a default UserPreference, so
                // WriteUserPreference never gets null.
                WriteUserPreference(writer, configuration, userPreference ?? new UserPreference());
                writer.WriteEndElement();
                writer.WriteEndDocument();
            }

            return true;
        }

        /// <summary>
        /// The scope element is always written, even for a null scope, so the file always holds
        /// both a SlowScope and a FastScope element.
        /// </summary>
        private static void WriteScope(XmlWriter writer, string element, string prefix, ScopeInformation scope)
        {
            writer.WriteStartElement(element);
            if (scope != null)
            {
                if (scope.Sampling != null)
                {
                    writer.WriteStartElement("Sampling");
                    // Duration and rate are formatted with the current culture, and delay and
                    // filter are too. The preset rate is written invariantly.
                    Value(writer, "SelectedDuration", scope.Sampling.Duration.ToString(CultureInfo.CurrentCulture));
                    Value(writer, "SelectedRate", scope.Sampling.Rate.ToString(CultureInfo.CurrentCulture));
                    Value(writer, "SelectedPresetRate", Convert.ToString(scope.Sampling.PresetRate, CultureInfo.InvariantCulture));
                    writer.WriteEndElement();
                }

                if (scope.SettingsData != null)
                {
                    writer.WriteStartElement("ParametersSetting");
                    Value(writer, "ParameterDeviceNamesList", scope.SettingsData.ModelParameterDeviceNamesList);
                    Value(writer, "ParametersList", scope.SettingsData.ModelParametersList);
                    Value(writer, "ParametersValues", scope.SettingsData.ModelParametersValues);
                    writer.WriteEndElement();
                }

                if (scope.Capture != null)
                {
                    writer.WriteStartElement("CaptureData");
                    Value(writer, "CaptureDataEnable", scope.Capture.CaptureEnable ? "True" : "False");
                    Value(writer, "ParameterDeviceNamesList", scope.Capture.ModelParameterDeviceNamesList);
                    Value(writer, "ParametersList", scope.Capture.ModelParametersList);
                    Value(writer, "ParametersValues", scope.Capture.ModelParametersValues);
                    writer.WriteEndElement();
                }

                // The prefix names the element, for example "SlowChannels" or "FastChannels".
                writer.WriteStartElement(prefix + "Channels");
                foreach (ChannelInfo channel in scope.Channels)
                {
                    // Only channels with a parameter are written: the reader fills the channels in
                    // order from the first one.
                    if (channel.ChannelParamInfo == null)
                    {
                        continue;
                    }

                    writer.WriteStartElement("Channel");
                    writer.WriteAttributeString("ParameterPath", channel.ParameterPath ?? string.Empty);
                    writer.WriteAttributeString("ParameterDeviceName", channel.DeviceName ?? string.Empty);
                    writer.WriteEndElement();
                }

                writer.WriteEndElement();

                if (scope.Triggers != null)
                {
                    writer.WriteStartElement(prefix + "Triggers");
                    // Any trigger display other than Expert is saved as "Standard".
                    Value(writer, "SelectedDisplay", scope.Triggers.SelectedDisplay == TriggerType.Expert ? "Expert" : "Standard");
                    WriteTriggerSet(writer, prefix, "Standard", scope.Triggers.Standard);
                    WriteTriggerSet(writer, prefix, "Expert", scope.Triggers.Expert);
                    writer.WriteEndElement();
                }
            }

            writer.WriteEndElement();
        }

        private static void WriteTriggerSet(XmlWriter writer, string prefix, string type, StandardExpertTrigger triggerSet)
        {
            if (triggerSet == null)
            {
                return;
            }

            // Element names are built from prefix and type, such as "FastExpertTriggers". Its
            // triggers are numbered from 1, so the first becomes "FastExpertTrigger1".
            writer.WriteStartElement(prefix + type + "Triggers");
            Value(writer, "SelectedMode", triggerSet.Mode != null ? triggerSet.Mode.Id : string.Empty);
            for (int index = 0; index < triggerSet.TriggerList.Count; index++)
            {
                TriggerData trigger = triggerSet.TriggerList[index];
                writer.WriteStartElement(prefix + type + "Trigger" + (index + 1).ToString(CultureInfo.InvariantCulture));
                Value(writer, "SelectedDelay", trigger.Delay.ToString(CultureInfo.CurrentCulture));
                Value(writer, "SelectedFilter", trigger.Filter.ToString(CultureInfo.CurrentCulture));
                foreach (TriggerCondition condition in trigger.Conditions)
                {
                    // The condition id is used as the element name, so XmlWriter throws when it is
                    // not a valid XML name.
                    writer.WriteStartElement(condition.Id);
                    Value(writer, "ParameterDeviceName", condition.ParameterDeviceName);
                    Value(writer, "ParameterPath", condition.ParameterPath);
                    Value(writer, "Selected", condition.Enabled ? "True" : "False");
                    Value(writer, "Type", condition.Type != null ? condition.Type.Id : string.Empty);
                    // The link type is written only when the condition is linked and has a type;
                    // otherwise it is empty.
                    Value(writer, "LinkedWithCondition", condition.LinkType != null && condition.Linked ? condition.LinkType.Id : string.Empty);
                    Value(writer, "Value1", condition.Value1);
                    Value(writer, "Value2", condition.Value2);
                    writer.WriteEndElement();
                }

                writer.WriteEndElement();
            }

            writer.WriteEndElement();
        }

        private static void WriteUserPreference(XmlWriter writer, IScopeConfiguration configuration, UserPreference userPreference)
        {
            writer.WriteStartElement("UserPreference");
            writer.WriteStartElement("SettingPanel");
            writer.WriteAttributeString("Width", userPreference.SettingPanelWidth.ToString(CultureInfo.InvariantCulture));
            writer.WriteEndElement();
            writer.WriteStartElement("Channels");
            writer.WriteAttributeString("Visible", userPreference.ChannelVisible ? "True" : "False");
            // Curves come from the active scope only. One Curve is written for every channel,
            // including channels without a parameter, so a curve's position matches its channel
            // index. Such a channel is written as enabled with color 0.
            if (configuration.ActiveScope != null)
            {
                foreach (ChannelInfo channel in configuration.ActiveScope.Channels)
                {
                    writer.WriteStartElement("Curve");
                    ChannelParameterInfo info = channel.ChannelParamInfo;
                    writer.WriteAttributeString("Enabled", info == null || info.ChannelEnabled ? "True" : "False");
                    // ToArgb gives a signed int: opaque red is written as -65536.
                    writer.WriteAttributeString("Color", (info != null ? info.ChannelColor.ToArgb() : 0).ToString(CultureInfo.InvariantCulture));
                    writer.WriteEndElement();
                }
            }

            writer.WriteEndElement();
            // The trigger, settings and capture panels each get their own element with a Visible
            // attribute.
            Visible(writer, "Trigger", userPreference.TriggerVisible);
            Visible(writer, "ParametersSetting", userPreference.SettingsVisible);
            Visible(writer, "Capture", userPreference.CaptureVisible);
            writer.WriteEndElement();
        }

        private static void Visible(XmlWriter writer, string element, bool visible)
        {
            writer.WriteStartElement(element);
            writer.WriteAttributeString("Visible", visible ? "True" : "False");
            writer.WriteEndElement();
        }

        /// <summary>
        /// A null value is written as an empty "value" attribute, so every element has the
        /// attribute.
        /// </summary>
        private static void Value(XmlWriter writer, string element, string value)
        {
            writer.WriteStartElement(element);
            writer.WriteAttributeString("value", value ?? string.Empty);
            writer.WriteEndElement();
        }

        /// <summary>
        /// The search is depth-first: the model itself is compared first, then each child subtree
        /// in list order. Ids are compared ordinally, and the first match is returned.
        /// </summary>
        private static IDeviceModel FindDevice(IDeviceModel model, string deviceName)
        {
            if (model == null || string.IsNullOrEmpty(deviceName))
            {
                return null;
            }

            if (string.Equals(model.Id, deviceName, StringComparison.Ordinal))
            {
                return model;
            }

            foreach (IDeviceModel child in model.DeviceModels)
            {
                IDeviceModel found = FindDevice(child, deviceName);
                if (found != null)
                {
                    return found;
                }
            }

            return null;
        }

        private static string ReadAttribute(IParameter parameter, string attributeId)
        {
            // An empty attribute name in the mapping returns null without a lookup, so the caller
            // applies its fallback.
            if (string.IsNullOrEmpty(attributeId))
            {
                return null;
            }

            IAttribute attribute = parameter.GetAttribute(attributeId);
            return attribute != null ? attribute.AsString() : null;
        }
    }
}
