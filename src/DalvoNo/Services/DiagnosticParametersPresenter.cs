/*
 * Presenter for the diagnostic parameters panel. It sends action requests to the backend
 * synchronously and hands back the result of the first response. It also applies incoming event
 * messages to the panel, either refreshing parameter values or toggling the warranty date picker.
 * The panel reference can be null, so every event handler checks it before use.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using CalveRen;
using CalveRen.Views;
using GUILibraryInterfaces.BaseClassContainer;
using HMIDeviceLibrary.SketchView;
using KernelInterfaces.Techno;
using UIMessagesLibrary.UISpecificMessages;

namespace DalvoNo.Services
{
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Business logic of the class cannot be changed.")]
    public class DiagnosticParametersPresenter: SketchViewBasePresenter
    {
        /// <summary>
        /// Holds the container passed to the constructor, cast with 'as'. It is null when that
        /// container is not a DiagnosticParametersPanel, so the event handlers test it before every
        /// call.
        /// </summary>
        private DiagnosticParametersPanel diagnosticParametersPanel;
        public DiagnosticParametersPresenter(string panelId, PanelContainer panelContainer)
            : base(panelId, panelContainer)
        {
            diagnosticParametersPanel = panelContainer as DiagnosticParametersPanel;
        }

        /// <summary>
        /// Returns Result from the first response only if that response is a PerformActionRspExt.
        /// It returns null for a null or empty actionId, for a null or empty response array, or for
        /// a first response of another type.
        /// </summary>
        public virtual object SendPerformActionRequest(string actionId, object arguments)
        {
            if(!string.IsNullOrEmpty(actionId))
            {
                var performActionRequest = new PerformActionRqst(panelId) { ActionId = actionId, Arguments = arguments };
                // The request goes out as a single-element array, and only index 0 of the reply is
                // read below.
                UiResponseMessage[] performActionResponse = SendRequestsSync(new UiRequestMessage[] { performActionRequest });

                if (performActionResponse != null && performActionResponse.Length > 0)
                {
                    var resp = performActionResponse[0] as PerformActionRspExt;
                    if (resp != null)
                    {
                        return resp.Result;
                    }
                }
            }
            return null;
        }

        public override void SetMessagesFromExternal(UiEventMessage[] eventMessages)
        {
            if ((eventMessages != null) && (eventMessages.Length > 0))
            {
                // The base class sees the whole batch first. The loop then handles only the
                // EventInfo messages it recognises.
                base.SetMessagesFromExternal(eventMessages);

                for (int declare = 0; declare < eventMessages.Length; declare++)
                {
                    // Messages that are not EventInfo come out null here and are skipped.
                    var eventInfo = eventMessages[declare] as EventInfo;

                    if (eventInfo != null)
                    {
                        switch (eventInfo.InfoId)
                        {
                            case "SetParamValues":
                                // The value is cast with 'as', so a payload that is not a
                                // Dictionary<string, IList<string>> reaches UpdateParameterValues
                                // as null.
                                if (diagnosticParametersPanel != null)
                                    diagnosticParametersPanel.UpdateParameterValues(eventInfo.Value as Dictionary<string, IList<string>>);
                                break;

                            case "EnableWarrantyDateControl":
                                // This is an unboxing cast, so Value must be a boxed bool for this
                                // case.
                                if (diagnosticParametersPanel != null)
                                    diagnosticParametersPanel.EnableWarrantDatePicker((bool)eventInfo.Value);
                                break;

                            // Any other InfoId is ignored.
                            default:
                                break;
                        }
                    }
                }
            }
        }
    }
}
