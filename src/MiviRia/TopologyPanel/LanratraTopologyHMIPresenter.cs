/*
 * Relays messages between a topology panel and the rest of the system. Incoming EventInfo messages
 * are routed by id, either to rebuild reference-filtering objects from a string or to replace the
 * items of one of three option-board combo boxes, and the base class then receives the whole
 * array. Set and get requests go out synchronously through the base class, and only the first
 * response is read. Two serializable classes hold per-family firmware reference lists and a
 * default family.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using MiviRia.TopologyPanel;
using HMIDeviceLibrary.TopologyPanel;
using KernelInterfaces.Techno;
using UIMessagesLibrary.UISpecificMessages;
using System;
using GUILibraryInterfaces.BaseClassContainer;

namespace MiviRia.TopologyPanel
{
    [System.Serializable]
    public class FamilyFirmWareReferenceInfo
    {
        public FamilyFirmWareReferenceInfo()
        {
            // The list starts empty rather than null, so callers can add entries at once.
            ReferenceInfoCollection = new List<ReferenceInfo>();
        }

        public List<ReferenceInfo> ReferenceInfoCollection { get; set; }
        public string FirmWareVersion { get; set; }
        public string Family { get; set; }
    }

    [System.Serializable]
    public class FamilyFirmwareReferenceInfoCollection
    {
        public FamilyFirmwareReferenceInfoCollection()
        {
            // The list starts empty so a fresh collection holds no families; DefaultSelectedFamily
            // stays null until assigned.
            FamilyFirmWareReferenceInfoCollObj = new List<FamilyFirmWareReferenceInfo>();
        }

        public List<FamilyFirmWareReferenceInfo> FamilyFirmWareReferenceInfoCollObj { get; set; }        
        public string DefaultSelectedFamily { get; set; }
    }

    public class FortisTopologyHMIPresenter : TopologyHMIPresenter
    {
        private const string REFERENCE_FILTERING_CONTENT = "referenceFilteringContent";
        private const string SEND_PREVIOUS_SELECTION = "SEND_PREVIOUS_SELECTION";
        private const string COMBO_OPTION_BOARD1 = "comboBoxOptionBoard1";
        private const string COMBO_OPTION_BOARD2 = "comboBoxOptionBoard2";
        private const string COMBO_OPTION_BOARD3 = "comboBoxOptionBoard3";

        private readonly FortisTopology _lanratraTopologyPanel;

        /// <summary>
        /// The same panel reaches the base class as a PanelContainer and is kept here with its own
        /// type for the filtering and combo calls.
        /// </summary>
        public FortisTopologyHMIPresenter(string panelId, FortisTopology _lanratraTopologyPanel)
            : base(panelId, (PanelContainer)_lanratraTopologyPanel)
        {
            this._lanratraTopologyPanel = _lanratraTopologyPanel;
        }

        public override void SetMessagesFromExternal(UiEventMessage[] eventMessages)
        {
            if ((eventMessages != null) && (eventMessages.Length > 0))
            {
                for (int count = 0; count < eventMessages.Length; count++)
                {
                    // Messages of other types are skipped here but still reach the base class
                    // below.
                    EventInfo eventInfoEventMsg = eventMessages[count] as EventInfo;
                    if (eventInfoEventMsg != null)
                    {
                        SetEventInfoIdValue(eventInfoEventMsg.InfoId, eventInfoEventMsg.Value);
                    }
                }
            }
            // This runs after the panel-specific handling, including for null or empty arrays.
            base.SetMessagesFromExternal(eventMessages);
        }



        #region EventInfo

        private void SetEventInfoIdValue(string infoId, object value)
        {
            //Handle different event infoId
            if (infoId == REFERENCE_FILTERING_CONTENT)
            {
                // The value must be a string or null; any other type throws InvalidCastException.
                _lanratraTopologyPanel.BuildReferenceFilteringObjects((string)value);
            }
            else if (infoId == COMBO_OPTION_BOARD1 || infoId == COMBO_OPTION_BOARD2 || infoId == COMBO_OPTION_BOARD3)
            {
                // Values that are not a List<String> are ignored without error.
                if (value is List<String>)
                    _lanratraTopologyPanel.ChangeComboItems(infoId, (List<String>)value);
            }
        }


        #endregion

        #region SetInfoRequest
        public object SendSetInfoRequest(string infoId, object arguments)
        {
            SetInfoRqst setInfoRqstObj = new SetInfoRqst(panelId);
            setInfoRqstObj.InfoId = infoId;
            // With null arguments, Value keeps whatever the request object starts with.
            if (arguments != null)
                setInfoRqstObj.Value = arguments;

            UiResponseMessage[] response = base.SendRequestsSync(new UiRequestMessage[] { setInfoRqstObj });
            //Handle the Response value
            if (response != null &&
                response.Length > 0)
            {
                // The boxed Success flag is returned; null means no response or a response of
                // another type, so callers must tell null apart from false.
                SetInfoRsp setInforResp = response[0] as SetInfoRsp;
                if (setInforResp != null)
                    return setInforResp.Success;
            }
            return null;

        }
        #endregion

        #region GetInfoRequest
        public object SendGetInfoRequest(string infoId)
        {
            GetInfoRqst getInfoRqstObj = new GetInfoRqst(panelId);
            getInfoRqstObj.InfoId = infoId;
            UiResponseMessage[] response = base.SendRequestsSync(new UiRequestMessage[] { getInfoRqstObj });
            
            if ((response != null) &&
                (response.Length > 0))
            {
                // This cast is direct, so a first response of another type throws
                // InvalidCastException instead of returning null.
                return ((GetInfoRsp)response[0]).Value;
            }
            else
                return null;
        }
        #endregion

    }
}
