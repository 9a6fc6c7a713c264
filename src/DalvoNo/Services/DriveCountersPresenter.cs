/*
 * Connects the drive counters view to the device layer by sending synchronous get and set requests
 * keyed by an info id, and by turning incoming events into view updates. IsConnected and
 * GetDriveCountersParametersInfo both go through SendGetInfoRequest, which returns the first
 * reply's value or null. ReSetCounters sends a set request and reports that reply's success flag.
 * SetMessagesFromExternal reacts to online and reset-permission events by calling back into the
 * view passed to the constructor.
 */
using GUILibraryInterfaces.BaseClassContainer;
using HMIDeviceLibrary.SketchView;
using KernelInterfaces.Techno;
using UIMessagesLibrary.UISpecificMessages;

namespace DalvoNo.Services
{
  public class DriveCountersPresenter : SketchViewBasePresenter
  {
      #region Variables

      /// <summary>
      /// Used to push event results back into the view.
      /// </summary>
      readonly DriveCounters driveCountersPanel;

      #endregion


        #region Constructors

        public DriveCountersPresenter(string panelId, DriveCounters panelContainer)
      : base(panelId, panelContainer)
        {
        	driveCountersPanel = panelContainer; 
        }

        #endregion


      #region Public Methods

      public bool IsConnected()
        {
            // A missing reply or a reply that is not a bool counts as not connected.
            return (SendGetInfoRequest("IsConnected") as bool?) ?? false;
        }

      /// <summary>
      /// The counter code, such as "RTHI", becomes the request's InfoId. The result is false when
      /// there is no reply, the reply array is empty, or the first reply is not a SetInfoRsp; any
      /// replies after the first are ignored.
      /// </summary>
      public bool ReSetCounters(string param)
        {
            var reqMsg = new SetInfoRqst(panelId) { InfoId = param };
            var respMsgs = SendRequestsSync(new UiRequestMessage[] { reqMsg });
            if ((respMsgs != null) && (respMsgs.Length > 0))
            {
                var setResponse = respMsgs[0] as SetInfoRsp;
                if (setResponse != null)
                {
                    return setResponse.Success;
                }
            }
            return false;
        }

      public object GetDriveCountersParametersInfo()
      {
          object value = SendGetInfoRequest("GetDriveCountersParamInfo");
          return value;
      }
          

        #endregion




      #region Public Override Methods

      public object SendGetInfoRequest(string infoId)
        {
            // A null or empty id sends nothing and returns null.
            if (!string.IsNullOrEmpty(infoId))
            {
                var reqMsg = new GetInfoRqst(panelId) { InfoId = infoId };
                var respMsgs = SendRequestsSync(new UiRequestMessage[] { reqMsg });
                if ((respMsgs != null) && (respMsgs.Length > 0))
                {
                    var getResponse = respMsgs[0] as GetInfoRsp;
                    if (getResponse != null)
                    {
                        return getResponse.Value;
                    }
                }
            }
            return null;
        }

      public override void SetMessagesFromExternal(UiEventMessage[] eventMessages)
        {
            // The base class handles the messages first. Messages that are not EventInfo, or whose
            // id is not listed below, are skipped.
            base.SetMessagesFromExternal(eventMessages);
            if (eventMessages != null && eventMessages.Length > 0)
            {
                for (int i = 0; i < eventMessages.Length; ++i)
                {
                    var eventInfo = eventMessages[i] as EventInfo;

                    if (eventInfo != null)
                    {
                        switch (eventInfo.InfoId)
                        {
                            // Value must be a boxed bool. True enables all reset buttons and
                            // refresh and then reloads the counters; false disables them and
                            // leaves the displayed values as they are.
                            case "IsOnline":
                                driveCountersPanel.EnableButtons((bool)eventInfo.Value);
                            driveCountersPanel.EnableRefresh((bool) eventInfo.Value);
                            if ((bool) eventInfo.Value)
                                driveCountersPanel.PopulateParametersValue();
                                break;

                            // Switches only the reset buttons; refresh and the displayed values
                            // are left untouched.
                            case "CanResetDriveCounters":
                                driveCountersPanel.EnableButtons((bool)eventInfo.Value);
                                break;
                        }

                    }
                }
            }
        }


        #endregion


    }
}
