/*
 * Overrides the base class's completion hook to pass the response array on to AsyncRequestFinished
 * subscribers.
 */
using UIMessagesLibrary.UISpecificMessages;
using KernelInterfaces.Techno;

namespace GUILibraryInterfaces.UIPresenter
{
    partial class HMIPresenterGeneric
    {
        /// <summary>
        /// Responses of an asynchronous send are handed on through AsyncRequestFinished.
        /// </summary>
        public event CallBackSendRequestFinishedDelegate AsyncRequestFinished;

        protected override void NotifyAsyncRequestFinish(UiResponseMessage[] responseMessages)
        {
            // Copying to a local means an unsubscribe between the check and the call cannot leave
            // a null delegate.
            CallBackSendRequestFinishedDelegate handler = AsyncRequestFinished;
            if (handler != null)
            {
                handler(responseMessages);
            }
        }
    }
}
