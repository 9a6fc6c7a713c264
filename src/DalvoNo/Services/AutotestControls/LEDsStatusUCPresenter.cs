/*
 * Connects the LED status control to the back end and fetches info values by id through
 * synchronous requests. It forwards incoming events to the base presenter first, then to the
 * control. A synchronization-flag event updates the sync state, and every other EventInfo is read
 * as a map of LEDs keyed by uint.
 */
using System;
using System.Collections.Generic;
using CalveRen;
using GUILibraryInterfaces.BaseClassContainer;
using HMIDeviceLibrary.SketchView;
using KernelInterfaces.Techno;
using UIMessagesLibrary.UISpecificMessages;

namespace DalvoNo.Services.AutotestControls
{
    public class LEDsStatusUCPresenter : SketchViewBasePresenter
    {
        private readonly LEDsUC _ledsUC;

        public LEDsStatusUCPresenter(string panelId, LEDsUC panelContainer) : base(panelId, panelContainer)
        {
            _ledsUC = panelContainer;
        }

        /// <summary>
        /// Reads only the first reply. Null comes back for an empty id, no replies, or a reply that
        /// is not a GetInfoRsp.
        /// </summary>
        public virtual object SendGetInfoRequest(string infoId)
        {
            if (!String.IsNullOrEmpty(infoId))
            {
                var getInfoRqst = new GetInfoRqst(panelId) { InfoId = infoId };
                UiResponseMessage[] answers = SendRequestsSync(getInfoRqst);
                if (answers != null && answers.Length > 0)
                {
                    var answer = answers[0] as GetInfoRsp;
                    if (answer != null)
                    {
                        return answer.Value;
                    }
                }
            }
            return null;
        }

        public override void SetMessagesFromExternal(UiEventMessage[] eventMessages)
        {
            if (eventMessages != null && eventMessages.Length > 0)
            {
                base.SetMessagesFromExternal(eventMessages);
                for (int i = 0; i < eventMessages.Length; i++)
                {
                    var notify = eventMessages[i] as EventInfo;
                    if (notify != null)
                    {
                        if (notify.InfoId == "IsSynchronizeAttbChanged")
                        {
                            // Unboxing requires the value to be a boxed bool. A null value throws
                            // NullReferenceException, and any other type throws
                            // InvalidCastException.
                            bool isSync = (bool)notify.Value;
                            _ledsUC.UpdateOnSynchronizeValueChange(isSync);
                        } 
                        else
                        {
                            // Every other EventInfo id is treated as an LED update. A null value
                            // is skipped, and a non-null value of another type makes the cast
                            // throw.
                            object ledMap = notify.Value;
                            if (ledMap != null)
                            {
                                _ledsUC.UpdateLEDs((Dictionary<uint, LED>)ledMap);
                            }
                        }
                    }
                }
            }
        }
    }
}
