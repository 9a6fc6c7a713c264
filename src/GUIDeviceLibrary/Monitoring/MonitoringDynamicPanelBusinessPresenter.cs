/*
 * Serves a monitoring panel: it keeps the parameters that can be shown, the ones being followed
 * and the widgets that display each followed parameter, and pushes their values to the panel as
 * HMI event messages. The panel sets the data source group first, asks FillAvailableWidgetsList to
 * collect its parameters, then calls SetupNextChildToDisplay to pick one and RegisterLinker to
 * link its widgets. From then on every attribute change of that parameter sends the new displayed
 * value. The collections and the cursor are shared with event handlers, so every access holds
 * sync, while messages are sent outside the lock.
 */
using System.Collections.Generic;
using System.Linq;
using GUILibraryInterfaces.UIPresenter;
using HMIDeviceLibrary.Monitoring;
using KernelInterfaces.Techno;
using ParametersManager.Architecture;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Groups;
using ParametersManager.Valorizations.Model;
using ParametersManager.Valorizations.Parameters;
using UIMessagesLibrary.UISpecificMessages;

namespace GUIDeviceLibrary.Monitoring
{
    /// <summary>
    /// Business side of the monitoring dynamic panel (HMIDeviceLibrary.Monitoring): the panel's
    /// data source (SetInfo "DATA_SOURCE_DATASET", a group id) gives the parameters that can be
    /// monitored; each click places the next one; placed parameters are followed and their values
    /// sent to the panel (HMIEventMessage "UpdateChildControl").
    /// </summary>
    public class MonitoringDynamicPanelBusinessPresenter : FunctionalBusinessPresenter
    {
        public const string DATA_SOURCE_DATASET = "DATA_SOURCE_DATASET";
        public const string VALUE_ATTRIBUTE = "Value";

        /// <summary>
        /// Ordered and without duplicates; rebuilt by FillAvailableWidgetsList and read in turn by
        /// SetupNextChildToDisplay.
        /// </summary>
        private readonly List<IParameter> availableParameters = new List<IParameter>();
        /// <summary>
        /// Parameters whose AttributeChanged is subscribed, keyed by path. A path is added and
        /// subscribed together and removed and unsubscribed together, so each parameter is
        /// subscribed at most once.
        /// </summary>
        private readonly Dictionary<string, IParameter> activeParameters = new Dictionary<string, IParameter>();
        /// <summary>
        /// Widgets per parameter path; a change of an active parameter sends values only when its
        /// path has an entry here.
        /// </summary>
        private readonly Dictionary<string, IList<WidgetDescription>> linkedWidgets = new Dictionary<string, IList<WidgetDescription>>();
        private readonly object sync = new object();
        private string dataSourceId;
        /// <summary>
        /// Round-robin position in availableParameters, taken modulo its count and reset to 0 when
        /// the list is rebuilt.
        /// </summary>
        private int nextIndex;

        public override bool InitializePresenter(string id)
        {
            // Only the id is kept; it addresses every response and HMI message this presenter
            // sends.
            panelId = id;
            return true;
        }

        public override bool ReleasePresenter()
        {
            lock (sync)
            {
                foreach (IParameter parameter in activeParameters.Values)
                {
                    parameter.AttributeChanged -= Parameter_AttributeChanged;
                }
                activeParameters.Clear();
                linkedWidgets.Clear();
                availableParameters.Clear();
            }
            return true;
        }

        /// <summary>
        /// A SetInfo with an id other than DATA_SOURCE_DATASET is answered without setting Success,
        /// an unknown action id gives Success false, and any other request gets a bare GetInfoRsp.
        /// </summary>
        public override UiResponseMessage TreatCurrentRequest(UiRequestMessage request)
        {
            SetInfoRqst setInfo = request as SetInfoRqst;
            if (setInfo != null)
            {
                SetInfoRsp response = new SetInfoRsp(panelId) { InfoId = setInfo.InfoId };
                if (setInfo.InfoId == DATA_SOURCE_DATASET)
                {
                    // A value that is not a string stores null, so the next
                    // FillAvailableWidgetsList finds no group and leaves the list empty.
                    dataSourceId = setInfo.Value as string;
                    response.Success = true;
                }
                return response;
            }

            PerformActionRqst action = request as PerformActionRqst;
            if (action != null)
            {
                PerformActionRspExt response = new PerformActionRspExt(panelId) { ActionId = action.ActionId, Success = true };
                switch (action.ActionId)
                {
                    case "FillAvailableWidgetsList":
                        FillAvailableWidgetsList();
                        break;
                    case "SetupNextChildToDisplay":
                        response.Result = SetupNextChildToDisplay();
                        break;
                    case "GetCaptionTitle":
                        response.Result = GetCaptionTitle(action.Arguments as string);
                        break;
                    case "RegisterLinker":
                        RegisterLinker(action.Arguments as object[]);
                        break;
                    case "AddOrRemoveActiveMonitoringParameter":
                        response.Success = AddOrRemoveActiveMonitoringParameter(action.Arguments as object[]);
                        break;
                    case "GetPMId":
                        IParameter parameter = FindParameter(action.Arguments as string);
                        // Null when no parameter has that path.
                        response.Result = parameter != null ? parameter.PMId : null;
                        break;
                    default:
                        response.Success = false;
                        break;
                }
                return response;
            }
            return new GetInfoRsp(panelId);
        }

        /// <summary>Lists the parameters of the data source group (sub-groups included), in order.</summary>
        private void FillAvailableWidgetsList()
        {
            lock (sync)
            {
                // Clearing the list and resetting the cursor together means placement starts again
                // from the first parameter of the new list.
                availableParameters.Clear();
                nextIndex = 0;
                IGroup group = FindGroup(dataSourceId);
                if (group != null)
                {
                    AddGroupParameters(group);
                }
            }
        }

        /// <summary>
        /// Depth first: a group's own parameters come before those of its subgroups, and a
        /// parameter seen already is skipped. For example, group A with p1 and p2 and subgroup B
        /// with p2 and p3 gives p1, p2, p3.
        /// </summary>
        private void AddGroupParameters(IGroup group)
        {
            foreach (IParameter parameter in group.GetParameters())
            {
                if (parameter != null && !availableParameters.Contains(parameter))
                {
                    availableParameters.Add(parameter);
                }
            }
            foreach (IGroup subGroup in group.GetSubgroups())
            {
                AddGroupParameters(subGroup);
            }
        }

        /// <summary>The next parameter not placed yet: { parameter path, widgets }, or null when none is left.</summary>
        private object[] SetupNextChildToDisplay()
        {
            lock (sync)
            {
                // Makes at most one pass over the list starting at the cursor, so an empty list,
                // or one whose parameters are all active, returns null. For example, with three
                // parameters and nextIndex 4 the search starts at index 1; if that one is active,
                // index 2 is returned and nextIndex ends at 6, since the cursor also moves past
                // skipped parameters.
                for (int tries = 0; tries < availableParameters.Count; tries++)
                {
                    IParameter parameter = availableParameters[nextIndex % availableParameters.Count];
                    nextIndex++;
                    if (!activeParameters.ContainsKey(parameter.Path))
                    {
                        // The single widget's attribute name "Value" is what
                        // Parameter_AttributeChanged matches against the changed attribute.
                        IList<WidgetDescription> widgets = new List<WidgetDescription>
                        {
                            new WidgetDescription(parameter.Path + "#Value", "Value", VALUE_ATTRIBUTE, GetCaptionTitle(parameter.Path))
                        };
                        // The parameter is not made active here; until RegisterLinker or ADD runs,
                        // a later call can offer the same parameter again.
                        return new object[] { parameter.Path, widgets };
                    }
                }
                return null;
            }
        }

        /// <summary>The name shown for a parameter (its Label or Name attribute, else its id).</summary>
        private string GetCaptionTitle(string parameterPath)
        {
            IParameter parameter = FindParameter(parameterPath);
            if (parameter == null)
            {
                return parameterPath;
            }
            // The first non-empty value of these attributes wins; a path with no parameter is
            // shown as the path itself.
            foreach (string attributeId in new[] { "Label", "Name", "Description" })
            {
                if (parameter.HasAttribute(attributeId))
                {
                    string text = parameter.GetAttributeValue(attributeId);
                    if (!string.IsNullOrEmpty(text))
                    {
                        return text;
                    }
                }
            }
            return parameter.Id;
        }

        /// <summary>Follows a placed parameter and sends the current values of its widgets.</summary>
        private void RegisterLinker(object[] arguments)
        {
            // Expects { path, widgets }, the pair SetupNextChildToDisplay returns; anything
            // shorter, or a path with no parameter, does nothing.
            if (arguments == null || arguments.Length < 2)
            {
                return;
            }
            string path = arguments[0] as string;
            IList<WidgetDescription> widgets = arguments[1] as IList<WidgetDescription>;
            IParameter parameter = FindParameter(path);
            if (parameter == null || widgets == null)
            {
                return;
            }
            lock (sync)
            {
                // A new widget list replaces the old one for the path, while the subscription is
                // made only the first time.
                linkedWidgets[path] = widgets;
                if (!activeParameters.ContainsKey(path))
                {
                    activeParameters[path] = parameter;
                    parameter.AttributeChanged += Parameter_AttributeChanged;
                }
            }
            // Current values are sent right away, outside the lock, so the panel shows them before
            // any change occurs.
            foreach (WidgetDescription widget in widgets)
            {
                SendWidgetValue(path, parameter, widget);
            }
        }

        /// <summary>
        /// Takes { operation, path }. ADD follows the parameter without widgets, so it sends
        /// nothing until RegisterLinker links some; REMOVE stops following it and drops its
        /// widgets. Both return true even when nothing changed, while an unknown operation or path
        /// returns false.
        /// </summary>
        private bool AddOrRemoveActiveMonitoringParameter(object[] arguments)
        {
            if (arguments == null || arguments.Length < 2)
            {
                return false;
            }
            string operation = arguments[0] as string;
            string path = arguments[1] as string;
            IParameter parameter = FindParameter(path);
            if (parameter == null)
            {
                return false;
            }
            lock (sync)
            {
                if (operation == "ADD")
                {
                    if (!activeParameters.ContainsKey(path))
                    {
                        activeParameters[path] = parameter;
                        parameter.AttributeChanged += Parameter_AttributeChanged;
                    }
                    return true;
                }
                if (operation == "REMOVE")
                {
                    if (activeParameters.Remove(path))
                    {
                        parameter.AttributeChanged -= Parameter_AttributeChanged;
                    }
                    linkedWidgets.Remove(path);
                    return true;
                }
            }
            return false;
        }

        private void Parameter_AttributeChanged(object sender, AttributeChangedEventArgs e)
        {
            IParameter parameter = sender as IParameter;
            if (parameter == null)
            {
                return;
            }
            IList<WidgetDescription> widgets;
            lock (sync)
            {
                if (!linkedWidgets.TryGetValue(parameter.Path, out widgets))
                {
                    return;
                }
                // Messages are sent from a copy, outside the lock, so the handler never holds sync
                // while notifying.
                widgets = widgets.ToList();
            }
            foreach (WidgetDescription widget in widgets)
            {
                // Only widgets bound to the attribute that changed are refreshed.
                if (widget.AttributeName == e.AttributeName)
                {
                    SendWidgetValue(parameter.Path, parameter, widget);
                }
            }
        }

        private void SendWidgetValue(string path, IParameter parameter, WidgetDescription widget)
        {
            // A widget whose attribute the parameter lacks is skipped; a null displayed value is
            // sent as an empty string.
            IAttribute attribute = parameter.GetAttribute(widget.AttributeName);
            if (attribute == null)
            {
                return;
            }
            RegisterdMonitoringItem item = new RegisterdMonitoringItem(path, widget.Id, widget.AttributeName);
            HMIEventMessage message = new HMIEventMessage(panelId, MonitoringDynamicPanelHMIPresenter.UPDATE_CHILD_CONTROL, new object[] { item, attribute.AsDisplayedValue() ?? string.Empty });
            NotifyHMIEventOccured(new UiEventMessage[] { message }, true);
        }

        /// <summary>The parameter of an absolute path, searched in every parameters manager.</summary>
        private IParameter FindParameter(string path)
        {
            // Looks in the active parameters, then the available ones, and only then asks each
            // parameters manager brick in turn, returning the first match; an empty path or no
            // kernel gives null.
            if (string.IsNullOrEmpty(path) || kernel == null)
            {
                return null;
            }
            lock (sync)
            {
                IParameter active;
                if (activeParameters.TryGetValue(path, out active))
                {
                    return active;
                }
                IParameter available = availableParameters.FirstOrDefault(p => p.Path == path);
                if (available != null)
                {
                    return available;
                }
            }
            foreach (ParametersManagerBrick brick in kernel.ElementsProvider.GetElements<ParametersManagerBrick>())
            {
                if (brick.parameterManagerPort == null)
                {
                    continue;
                }
                IParameter parameter = brick.parameterManagerPort.GetElement(path) as IParameter;
                if (parameter != null)
                {
                    return parameter;
                }
            }
            return null;
        }

        /// <summary>The group of a data source id (a group id or path), searched in every model.</summary>
        private IGroup FindGroup(string groupId)
        {
            if (string.IsNullOrEmpty(groupId) || kernel == null)
            {
                return null;
            }
            // For each brick the id is tried first as an element path, then as a group id in each
            // of its models; the first group found wins.
            foreach (ParametersManagerBrick brick in kernel.ElementsProvider.GetElements<ParametersManagerBrick>())
            {
                if (brick.parameterManagerPort == null)
                {
                    continue;
                }
                IGroup byPath = brick.parameterManagerPort.GetElement(groupId) as IGroup;
                if (byPath != null)
                {
                    return byPath;
                }
                foreach (IModel model in brick.parameterManagerPort.GetModels())
                {
                    IGroup group = model.GetGroup(groupId);
                    if (group != null)
                    {
                        return group;
                    }
                }
            }
            return null;
        }
    }
}
