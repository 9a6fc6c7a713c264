// Stand-in for the missing common presenters library: ParameterExportControlPresenter, the business side of the parameter export (script) control.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using GUIDeviceLibrary.SketchView;
using KernelInterfaces.Techno;
using ParametersManager.Architecture;
using ParametersManager.Valorizations;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Configurations;
using ParametersManager.Valorizations.Groups;
using ParametersManager.Valorizations.Model;
using ParametersManager.Valorizations.Parameters;
using RENLAVO.SysDev.Architecture;
using UIMessagesLibrary.UISpecificMessages;

namespace CommonDtmPresenter.Services.ParameterExport
{
    /// <summary>
    /// Exports drive parameters to a text script, one "CODE=value" line each. Which parameters:
    /// those of the group at GetModifiedNode() (a path in the system device's extra data model)
    /// when "onlyModified" is asked and the group exists, otherwise every parameter of the RAM
    /// configuration. Requests:
    /// GetInfoRqst "IsOptionPresent" → bool; GetInfoRqst "ParametersToExport" → list of codes (all);
    /// PerformActionRqst "Export" with a file path, or object[] { path, bool onlyModified } →
    /// Success, Result = number of lines written. The page's option control is shown or hidden
    /// through HMIEventMessage "OptionControlVisible".
    /// </summary>
    public class ParameterExportControlPresenter : SketchViewBaseBusinessPresenter
    {
        public const string INFO_IS_OPTION_PRESENT = "IsOptionPresent";
        public const string INFO_PARAMETERS_TO_EXPORT = "ParametersToExport";
        public const string ACTION_EXPORT = "Export";
        public const string EVENT_OPTION_CONTROL_VISIBLE = "OptionControlVisible";

        protected const string DeviceParameterModuleElementId = "#DEV#Drive#DeviceModule.CD.ParameterModel";
        protected const string DeviceParametersModelId = "DeviceParameters";
        protected const string RamConfigurationId = "RAM";

        /// <summary>RAM configuration of the drive's DeviceParameters model (null when not found).</summary>
        protected IConfiguration ramConfiguration;

        private bool optionControlVisible;

        public override bool InitializePresenter(string id)
        {
            bool result = base.InitializePresenter(id);
            ParametersManagerBrick pm = kernel.ElementsProvider != null ? kernel.ElementsProvider.GetElement<ParametersManagerBrick>(kernel.DomainId + DeviceParameterModuleElementId) : null;
            IModel model = pm != null ? pm.GetModel(DeviceParametersModelId) : null;
            ramConfiguration = model != null ? model.GetConfiguration(RamConfigurationId) : null;
            optionControlVisible = IsOptionPresent();
            return result;
        }

        public override bool ReleasePresenter()
        {
            ramConfiguration = null;
            return base.ReleasePresenter();
        }

        public override UiResponseMessage TreatCurrentRequest(UiRequestMessage request)
        {
            GetInfoRqst info = request as GetInfoRqst;
            if (info != null)
            {
                switch (info.InfoId)
                {
                    case INFO_IS_OPTION_PRESENT:
                        return new GetInfoRsp(panelId) { InfoId = info.InfoId, Value = IsOptionPresent() };
                    case EVENT_OPTION_CONTROL_VISIBLE:
                        return new GetInfoRsp(panelId) { InfoId = info.InfoId, Value = optionControlVisible };
                    case INFO_PARAMETERS_TO_EXPORT:
                        {
                            List<string> codes = new List<string>();
                            foreach (IParameter parameter in GetParametersToExport(false))
                            {
                                codes.Add(parameter.Id);
                            }
                            return new GetInfoRsp(panelId) { InfoId = info.InfoId, Value = codes };
                        }
                }
            }
            PerformActionRqst action = request as PerformActionRqst;
            if (action != null && action.ActionId == ACTION_EXPORT)
            {
                PerformActionRspExt response = new PerformActionRspExt(panelId) { ActionId = action.ActionId };
                object[] args = action.Arguments as object[];
                string path = args != null && args.Length > 0 ? args[0] as string : action.Arguments as string;
                bool onlyModified = args != null && args.Length > 1 && args[1] is bool && (bool)args[1];
                int written = Export(path, onlyModified);
                response.Success = written >= 0;
                response.Result = written;
                response.Value = written;
                return response;
            }
            return base.TreatCurrentRequest(request);
        }

        /// <summary>
        /// Path (in the system device's extra data model) of the group holding the parameters the
        /// user changed; null when the export has no such group.
        /// </summary>
        public virtual string GetModifiedNode()
        {
            return null;
        }

        /// <summary>True when the page offers the export option (shown by the option control).</summary>
        public virtual bool IsOptionPresent()
        {
            return false;
        }

        /// <summary>Shows or hides the page's option control.</summary>
        protected void UpdateOptionControl(bool isVisible)
        {
            optionControlVisible = isVisible;
            NotifyHMIEventOccured(new UiEventMessage[] { new HMIEventMessage(panelId, EVENT_OPTION_CONTROL_VISIBLE, isVisible) });
        }

        /// <summary>
        /// Writes the script; returns the number of parameters written, or -1 when the path is empty
        /// or the file cannot be written.
        /// </summary>
        public virtual int Export(string filePath, bool onlyModified)
        {
            if (string.IsNullOrEmpty(filePath))
            {
                return -1;
            }
            StringBuilder text = new StringBuilder();
            int count = 0;
            foreach (IParameter parameter in GetParametersToExport(onlyModified))
            {
                IAttribute value = parameter.GetAttribute("Value");
                if (value == null)
                {
                    continue;
                }
                text.Append(parameter.Id).Append('=').Append(value.AsString()).AppendLine();
                count++;
            }
            try
            {
                string folder = Path.GetDirectoryName(Path.GetFullPath(filePath));
                if (!string.IsNullOrEmpty(folder))
                {
                    Directory.CreateDirectory(folder);
                }
                File.WriteAllText(filePath, text.ToString(), Encoding.UTF8);
            }
            catch (IOException e)
            {
                System.Diagnostics.Trace.WriteLine("ParameterExportControlPresenter: " + e.Message);
                return -1;
            }
            catch (UnauthorizedAccessException e)
            {
                System.Diagnostics.Trace.WriteLine("ParameterExportControlPresenter: " + e.Message);
                return -1;
            }
            return count;
        }

        /// <summary>
        /// Parameters of the modified group (taken from the RAM configuration by code) when
        /// onlyModified and the group exists; otherwise every RAM parameter.
        /// </summary>
        protected IList<IParameter> GetParametersToExport(bool onlyModified)
        {
            List<IParameter> result = new List<IParameter>();
            if (onlyModified)
            {
                IGroup group = FindModifiedGroup();
                if (group != null)
                {
                    foreach (IParameter parameter in group.GetParameters())
                    {
                        IParameter ramParameter = ramConfiguration != null ? ramConfiguration.GetParameter(parameter.Id) : null;
                        result.Add(ramParameter ?? parameter);
                    }
                    return result;
                }
            }
            if (ramConfiguration != null)
            {
                result.AddRange(ramConfiguration.GetParameters());
            }
            return result;
        }

        private IGroup FindModifiedGroup()
        {
            string node = GetModifiedNode();
            if (string.IsNullOrEmpty(node) || kernel == null)
            {
                return null;
            }
            // The group is looked for in the drive's extra data model first, then in the system's.
            DeviceBrick drive = kernel.ElementsProvider != null ? kernel.ElementsProvider.GetElement<DeviceBrick>(kernel.DomainId + "#DEV#Drive#DeviceModule.DD.Device") : null;
            IParametersManagerPort driveExtraData = drive != null ? drive.ExtraDataParametersManager : null;
            IGroup group = driveExtraData != null ? driveExtraData.GetElement(node) as IGroup : null;
            if (group == null)
            {
                DeviceBrick system = kernel.ElementsProvider != null ? kernel.ElementsProvider.GetElement<DeviceBrick>(kernel.DomainId + "#SystemDeviceModule#SystemDeviceModule.DD.SystemDevice") : null;
                IParametersManagerPort systemExtraData = system != null ? system.ExtraDataParametersManager : null;
                group = systemExtraData != null ? systemExtraData.GetElement(node) as IGroup : null;
            }
            return group;
        }
    }
}
