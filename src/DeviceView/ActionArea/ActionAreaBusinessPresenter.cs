/*
 * Builds a per-device list of action entries from the panel's configuration and hands it out on
 * request. InitializePresenter gets the configuration text from the first GUIManagerBrick and
 * wraps it in one root element, so that several top-level Device elements parse as a single
 * document. It then turns each Device into an ActionInfo. TreatCurrentRequest answers from that
 * list until ReleasePresenter clears it.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using DeviceView.ActionArea.Common;
using GUILibraryInterfaces.UIPresenter;
using GUIManager.Architecture;
using KernelInterfaces.Techno;
using UIMessagesLibrary.UISpecificMessages;

namespace DeviceView.ActionArea
{
    /// <summary>
    /// Business side of the action area: answers "GetSupportedActions" (all devices, or one device
    /// by a PerformActionRqst) from its panel configuration:
    /// &lt;Device id="DEV#Drive"&gt;&lt;Action type="GlobalActions" panel="panel id"/&gt;&lt;/Device&gt;.
    /// </summary>
    public class ActionAreaBusinessPresenter : BusinessPresenter
    {
        /// <summary>
        /// Rebuilt by every InitializePresenter and emptied by ReleasePresenter; one entry per
        /// Device element, in document order, with duplicate ids kept.
        /// </summary>
        private readonly List<ActionInfo> actions = new List<ActionInfo>();

        public override bool InitializePresenter(string id)
        {
            panelId = id;
            // Cleared first so that a second initialization does not append to the entries of the
            // first.
            actions.Clear();
            GUIManagerBrick gui = kernel != null ? kernel.ElementsProvider.GetElements<GUIManagerBrick>().FirstOrDefault() : null;
            string configuration = gui != null && gui.GetPanelData(id) != null ? gui.GetPanelData(id).Configuration : null;
            // No kernel, no GUI manager, no panel data or an empty configuration all leave the
            // list empty and still report success.
            if (string.IsNullOrEmpty(configuration))
            {
                return true;
            }
            XmlDocument document = new XmlDocument();
            // The wrapping root lets a fragment with several Device siblings load; malformed XML
            // makes LoadXml throw out of this method.
            document.LoadXml("<Configuration>" + configuration + "</Configuration>");
            foreach (XmlElement device in document.SelectNodes("//Device"))
            {
                ActionInfo info = new ActionInfo(device.GetAttribute("id"));
                foreach (XmlElement action in device.SelectNodes("Action"))
                {
                    info.AddAction(action.GetAttribute("type"), action.GetAttribute("panel"));
                }
                actions.Add(info);
            }
            return true;
        }

        public override bool ReleasePresenter()
        {
            actions.Clear();
            return true;
        }

        public override UiResponseMessage TreatCurrentRequest(UiRequestMessage request)
        {
            GetInfoRqst getInfo = request as GetInfoRqst;
            if (getInfo != null && getInfo.InfoId == "GetSupportedActions")
            {
                // The list is copied, so a caller that adds or removes items does not change this
                // presenter's list; the ActionInfo entries themselves are shared.
                return new GetInfoRsp(panelId) { InfoId = getInfo.InfoId, Value = new List<ActionInfo>(actions) };
            }
            PerformActionRqst action = request as PerformActionRqst;
            if (action != null && action.ActionId == "GetSupportedActions")
            {
                // Arguments must be the device id as a string. Any other argument type, or an
                // unknown id, gives a response whose Value is null. If two entries have the same
                // id, the first one wins.
                return new GetInfoRsp(panelId) { InfoId = action.ActionId, Value = actions.FirstOrDefault(a => a.DeviceId == action.Arguments as string) };
            }
            // Any other request gets null.
            return null;
        }
    }
}
