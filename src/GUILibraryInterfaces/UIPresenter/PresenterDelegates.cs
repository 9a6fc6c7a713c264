using System;
using UIMessagesLibrary.UISpecificMessages;
using KernelInterfaces.Techno;

namespace GUILibraryInterfaces.UIPresenter
{
    /// <summary>
    /// Raised by a business presenter to push event messages to the screen side.
    /// </summary>
    public delegate void DtmEventOccuredEventHandler(UiEventMessage[] eventMessages);

    /// <summary>
    /// Same as DtmEventOccuredEventHandler, with the caller telling whether the push may be
    /// delivered asynchronously.
    /// </summary>
    public delegate void DtmEventOccuredSynchroEventHandler(UiEventMessage[] eventMessages, bool asynchronousCall);

    /// <summary>
    /// Called once an asynchronous send finished; param is the UiResponseMessage[] received.
    /// </summary>
    public delegate void CallBackSendRequestFinishedDelegate(object[] param);

    /// <summary>
    /// Starts sending requests for a screen presenter; the returned IAsyncResult is given back to
    /// IWaitUIResponseHandler, and callBack (when not null) gets the responses once done.
    /// </summary>
    public delegate IAsyncResult ISendUIRequestHandler(HMIPresenter sender, UiRequestMessage[] requests, CallBackSendRequestFinishedDelegate callBack);

    /// <summary>
    /// Sends requests for a screen presenter and returns the responses.
    /// </summary>
    public delegate UiResponseMessage[] ISendSyncUIRequestHandler(HMIPresenter sender, UiRequestMessage[] requests);

    /// <summary>
    /// Waits for the responses of a send started by ISendUIRequestHandler.
    /// </summary>
    public delegate UiResponseMessage[] IWaitUIResponseHandler(HMIPresenter sender, IAsyncResult asyncResult);
}
