using UIMessagesLibrary.UISpecificMessages;
using KernelInterfaces.Techno;

namespace GUILibraryInterfaces.UIPresenter
{
    /// <summary>
    /// What the GUI manager needs from a screen-side presenter: the events that carry its
    /// requests and the entry for the events pushed by the business side.
    /// </summary>
    public interface IHMIPresenter
    {
        event ISendUIRequestHandler SendUIRequestHandler;
        event ISendSyncUIRequestHandler SendSyncUIRequestHandler;
        event IWaitUIResponseHandler WaitUIResponseHandler;

        void SetMessagesFromExternal(UiEventMessage[] eventMessages);
        void SetInfo(string infoId, object value);
        object GetInfo(string infoId);
        bool Release();
    }
}
