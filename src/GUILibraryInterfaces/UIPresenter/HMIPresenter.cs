using System;
using System.Collections.Generic;
using GUILibraryInterfaces.BaseClassContainer;
using KernelInterfaces.Techno;
using System.Threading;
using UIMessagesLibrary.UISpecificMessages;
using System.Timers;
using System.Windows.Forms;
using GUILibraryInterfaces.Architecture;
using GUILibraryInterfaces.LinkerWidgetToPM;

namespace GUILibraryInterfaces.UIPresenter
{
	/// <summary>
	/// Screen-side presenter. It sends requests for its panel through the handler events and
	/// applies property events to the panel container on the UI thread.
	/// </summary>
	public abstract class HMIPresenter: IHMIPresenter
	{
        protected abstract void NotifyAsyncRequestFinish(UiResponseMessage[] responseMessages);
        /// <summary>
        /// Class for background worker threads objects
        /// </summary>
        private class BackgroundWorkerObject
        {
            public UiRequestMessage[] Request { get; set; }
            public UiResponseMessage[] Response { get; set; }
            public ManualResetEvent ActionCompletedEvent { get; set; }
        }

        /// <summary>
        /// Never locked in the shown code.
        /// </summary>
        private object syncLock = new object();

        /// <summary>
        /// Contains all the state of a HMI Presenter.
        /// </summary>
        protected HMIPresenter(string panelId, PanelContainer panelContainer)
		{
			this.panelId = panelId;
			this.panelContainer = panelContainer;
            // panelContainer must not be null, or the constructor throws.
            this.panelContainer.SetPanelId(panelId);
        }

		
		#region Attribute

		/// <summary>
		/// Not used by the sends: each send waits on the result it got itself, so overlapping sends
		/// do not take each other's responses.
		/// </summary>
		public IAsyncResult asyncResult = null;
		public string panelId = null;
		private Dictionary<WidgetProperty, string> PSPropertiesList = null;
		protected PanelContainer panelContainer = null;

	   
		/// <summary>
		/// Get the Help manager used to diplays the online help. 
		/// </summary>
		public IHelpManager HelpManager 
		{ 
			get; 
			set; 
		}
		#endregion

		#region HMI MANAGER
	   
		
		/// <summary>
		/// init the presenter
		/// </summary>
		/// <returns></returns>
		public virtual bool Initialize(Dictionary<WidgetProperty, string> psPropertiesList)
		{
			bool resultOfInitialize = false;
			// psPropertiesList must not be null, or building the list of values throws.
			PSPropertiesList = psPropertiesList;
			// Initialize the presenter
			InitializePresenterRqst request = new InitializePresenterRqst(panelId);
			request.listPSPropertiesAttribute = new List<string>(psPropertiesList.Values);

			UiRequestMessage[] requests = { request };
			UiResponseMessage[] responses = SendRequestsSync(requests);

			if (responses != null && responses.Length > 0)
			{
				// Assumes the first response is an InitializePresenterRsp; any other type makes
				// the cast throw.
				resultOfInitialize = ((InitializePresenterRsp)(responses[0])).Success;
			}

			return resultOfInitialize;
		}

		/// <summary>
		/// Request the release of the presenter for the widget
		/// </summary>
		/// <returns></returns>
		public virtual bool Release()
		{
			bool result = false;
			

			// Request the release of the presenter
			ReleasePresenterRqst releaseRqst = new ReleasePresenterRqst(panelId);

			UiRequestMessage[] requests = { releaseRqst };
			UiResponseMessage[] responses = SendRequestsSync(requests);


			if (responses != null && responses.Length > 0)
			{
				// Same direct cast as Initialize; a response of another type throws.
				result = ((ReleasePresenterRsp) (responses[0])).success;	
			}

			return result;
		}

		/// <summary>
		/// Diplays the online help. 
		/// </summary>
		/// <param name="helpContext">Context describing the screen we're currently in. This will be given to the HelpManager
		/// and interpreted there in order to display the adequate screen in the online help.</param>
		public virtual void ShowHelp(string helpContext)
		{
			if (HelpManager != null && !string.IsNullOrEmpty(helpContext))
			{
				HelpManager.ShowHelp(panelContainer, helpContext);
			}
		}
		
		
		public virtual bool ShowHelp2(string helpContext)
		{
			if (HelpManager != null && !string.IsNullOrEmpty(helpContext))
			{
				return HelpManager.ShowHelp2(panelContainer, helpContext);
			}
			else
				return false;
		}

		public virtual bool ShowHelp3(string helpContext, out int result)
		{
			// -1 is the output whenever the help manager is not called.
			result = -1;

			if (HelpManager != null && !string.IsNullOrEmpty(helpContext))
			{
				return HelpManager.ShowHelp3(panelContainer, helpContext, out result);
			}
			else
				return false;
		}
		public string ExtractDisplayHelpParams(string TagValue)
		{
			// Returns the text after the first ';'-separated part that starts with "HHID",
			// dropping 5 characters. For "X;HHID=42" this gives "42". A part that is exactly
			// "HHID" makes Remove throw, because it has only 4 characters.
			string[] splitValue = TagValue.Split(';');
			int nbreParts = splitValue.Length;
			for (int i = 0; i < nbreParts; i++)
			{
				if (splitValue[i].Contains("HHID") && splitValue[i].StartsWith("HHID", StringComparison.Ordinal))
					return splitValue[i].Remove(0, 5);
			}
			// An empty string means no HHID part was found.
			return "";
		}
		/// <summary>
		/// method that is used to manage the HMIEventOccured from external PS, as PROPERTYCHANGED notification
		/// </summary>
		/// <param name="eventMessages">the notification from the external PS</param>
		public virtual void SetMessagesFromExternal(UiEventMessage[] eventMessages)
		{

			// The loop counter is a ushort, so an array longer than 65535 entries would make it
			// wrap around and loop forever.
			for (ushort i = 0; i < eventMessages.Length; i++)
			{
				// get the message that I send as Dialog edit Notification
				if (eventMessages[i].GetType() == typeof(HMIEventMessage))
				{
					HMIEventMessage HmiMsg = eventMessages[i] as HMIEventMessage;
					string eventMessageName = HmiMsg.HmiEvent;

					switch (eventMessageName)
					{
						case "Visible":
							// Container properties may only be set on the UI thread. BeginInvoke
							// queues the change without waiting, so it may run after this method
							// returns.
							if (panelContainer.InvokeRequired)
							{
								//BeginInvoke because of deadlock if Invoke.
								panelContainer.BeginInvoke((MethodInvoker)delegate
								{
									// Value must be a bool, or the cast throws.
									panelContainer.Visible = (bool)HmiMsg.Value;
								});
							}
							else
							{
								panelContainer.Visible = (bool)HmiMsg.Value;
							}
							break;

						case "Enabled":
							if (panelContainer.InvokeRequired)
							{
								//BeginInvoke because of deadlock if Invoke.
								panelContainer.BeginInvoke((MethodInvoker)delegate
								{
									panelContainer.Enabled = (bool)HmiMsg.Value;
								});
							}
							else
							{
								panelContainer.Enabled = (bool)HmiMsg.Value;
							}
							break;

						case "CanBeClosed":
							if (panelContainer.InvokeRequired)
							{
								panelContainer.BeginInvoke((MethodInvoker)delegate
								{
									panelContainer.CanBeClosed = (bool)HmiMsg.Value;
								});
							}
							else
							{
								panelContainer.CanBeClosed = (bool)HmiMsg.Value;
							}
							break;

						case "DisplayWarningBeforeClosing":
							if (panelContainer.InvokeRequired)
							{
								panelContainer.BeginInvoke((MethodInvoker)delegate
								{
									panelContainer.DisplayWarningBeforeClosing = (bool)HmiMsg.Value;
								});
							}
							else
							{
								panelContainer.DisplayWarningBeforeClosing = (bool)HmiMsg.Value;
							}
							break;
						case "EDITING_MODE":
							if (panelContainer.InvokeRequired)
							{
								panelContainer.BeginInvoke((MethodInvoker)delegate
								{
									panelContainer.SetPropertyValue("EDITING_MODE", HmiMsg.Value);
								});
							}
							else
							{
								panelContainer.SetPropertyValue("EDITING_MODE", HmiMsg.Value);
							}
							break;

						default:
							string eventName = HmiMsg.HmiEvent;

							// Both tag forms are reduced to a bare name for the container.
							// UNREGISTER is tested first because "UNREGISTER_CLIENT#" also
							// contains "REGISTER_CLIENT#".
							if (eventName.Contains("UNREGISTER_CLIENT#"))
							{
								eventName = "UNREGISTER_CLIENT";
							}
							else if (eventName.Contains("REGISTER_CLIENT#"))
							{
								eventName = "REGISTER_CLIENT";
							}

							if (panelContainer.InvokeRequired)
							{
								panelContainer.BeginInvoke((MethodInvoker)delegate
								{
									// eventName is captured by the delegate, so it must stay
									// unchanged after this point.
									panelContainer.ApplyProperty(eventName, HmiMsg.Value);
								});
							}
							else
							{
								panelContainer.ApplyProperty(eventName, HmiMsg.Value);
							}
							break;
					}
				}
			}
		}

        #endregion

        #region methods
        /// <summary>
        /// method to refresh data type for the PS
        /// 
        /// Overload this method to get a specific implementation
        /// </summary>
        public virtual void UpdateModifiedDataType()
        {
            //Call ApplyParameters on PS side according to the TypeOfDatasetModified
            SetInfoRqst request = new SetInfoRqst(panelId);
            // This info id is the one handled by PSDialogBoxGenericPresenter.TreatCurrentRequest.
            request.InfoId = "UpdateModifiedDataType";
            UiRequestMessage[] requests = { request};

            SendRequestsSync(requests);
        }

        /// <summary>
        /// method that validate the modification that the user has been set in the GUIPS
        /// </summary>
        /// <returns></returns>
        public virtual bool ValidateModification()
        {
            object modifiedParams = GetInfo("ValidateModification");

            // A null or non-bool answer, including when no handler responded, counts as valid.
            if (modifiedParams != null && modifiedParams is bool)
            {
                return (bool)modifiedParams;     //true: update of updatablePS
            }
            else
            {
                return true;
            }
        }
		#endregion

        #region SendRequest
        public event ISendUIRequestHandler SendUIRequestHandler = null;
        public event ISendSyncUIRequestHandler SendSyncUIRequestHandler = null;
		public event IWaitUIResponseHandler WaitUIResponseHandler = null; 

		/// <summary>
		/// Send a request to PS to set a value
		/// </summary>
		/// <param name="infoId"></param>
		/// <param name="value"></param>
		public virtual void SetInfo(string infoId, object value)
		{
			SetInfoRqst request = new SetInfoRqst(panelId)
			{
				InfoId = infoId,
				Value = value
			};

			UiRequestMessage[] requests = { request };
			SendRequestsSync(requests);
		}

		/// <summary>
		/// Send a request to PS to get a value
		/// </summary>
		/// <param name="infoId"></param>
		public virtual object GetInfo(string infoId)
		{
			object resultValue = null;

			GetInfoRqst request = new GetInfoRqst(panelId)
			{
				InfoId = infoId
			};

			UiRequestMessage[] requests = { request };
			UiResponseMessage[] responses = SendRequestsSync(requests);

			if (responses != null && responses.Length > 0)
			{
				GetInfoRsp rsp = responses[0] as GetInfoRsp;

				if (rsp != null)
				{
					resultValue = rsp.Value;
				}
			}

			return resultValue;
		}

        /// <summary>
        /// Method to prevent presenter deleting
        /// </summary>
        /// <param name="requests"></param>
        protected UiResponseMessage[] SendRequestsSync(params UiRequestMessage[] requests)
        {
            UiResponseMessage[] responseMessages = null;

            if (requests != null)
            {
                // Always uses the send-then-wait path, not SendSyncUIRequestHandler.
                responseMessages = SendRequestsSync(requests, true);
            }

            return responseMessages;
        }

		/// <summary>
		/// Send the requests to the front in synchrone mode : HMI->PSCOMMONS
		/// The tests are in synchrone mode
		/// </summary>
		/// <param name="requests"></param>
		private UiResponseMessage[] SendRequestsSyncAsync(UiRequestMessage[] requests)
		{
			UiResponseMessage[] responses = null;


			if (requests != null)
			{
				try
				{
					//Async request
					IAsyncResult result = SendRequest(requests, null);
					if (result != null)
					{
						//Wait for the response
						responses = WaitResponseSync(result);
					}
				}
				catch (Exception ex)
				{
					// Exceptions are wrapped, so callers see this message with the real cause as
					// the inner exception.
					throw new Exception("SendRequestsSyncAsync.Execute Failed", ex);
				}
			}

			return responses;
		}


        /// <summary>
        /// Method to send a request in synchronous or asynchronous mode
        /// </summary>
        /// <param name="requests"></param>
        /// <param name="isAsynchronous"></param>
        /// <returns></returns>
        /// 
        protected UiResponseMessage[] SendRequestsSync(UiRequestMessage[] requests, bool isAsynchronous)
        {
            UiResponseMessage[] responses = null;

            //Async request
            if (isAsynchronous)
            {
                responses = SendRequestsSyncAsync(requests);
            }
            //Sync request
            else
            {
                if (requests != null)
                {
                    try
                    {
                        if (SendSyncUIRequestHandler != null)
                        {
                            // With no handler attached this returns null, not an empty array.
                            responses = SendSyncUIRequestHandler(this, requests);
                        }
                    }
                    catch (Exception ex)
                    {
                        throw new Exception("SendRequestSync.Execute Failed", ex);
                    }
                }
            }

            return responses;
        }

		/// <summary>
		/// Execution delegate for background worker
		/// </summary>
		private void MessageExcecutorFunc(object messageObject)
		{
			BackgroundWorkerObject bwo = messageObject as BackgroundWorkerObject;

			try
			{
				// Any failure is swallowed, and the event is always set in finally, so a waiting
				// thread is released with a null Response.
				IAsyncResult result = SendRequest(bwo.Request, null);
				if (result != null)
				{
					bwo.Response = WaitResponseSync(result);
				}
			}
			catch (Exception)
			{
			}
			finally
			{
				bwo.ActionCompletedEvent.Set();
			}
		}

        /// <summary>
        /// Worker thread callback
        /// </summary>
        void worker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            BackgroundWorkerObject bwo = e.Argument as BackgroundWorkerObject;
            try
            {
                IAsyncResult result = SendRequest(bwo.Request, null);
                if (result != null)
                {
                    bwo.Response = WaitResponseSync(result);
                }
            }
            catch (Exception ex)
            {
                throw new Exception("SendRequestSync.Execute Failed", ex);
            }

            // Skipped when an exception is thrown, so anything waiting on the event is not
            // released in that case.
            bwo.ActionCompletedEvent.Set();
            e.Result = bwo;
        }

		/// <summary>
		/// Send the requests to the front in asynchrone mode : HMI->PSCOMMONS
		/// The back must be call the method : 
		/// GetResponseMessageFromResultAsyncRequest of 
		/// the HMIRequestAndEventManager class.
		/// </summary>
		/// <param name="requests"></param>

		protected void SendRequestAsync(params UiRequestMessage[] requests)
		{
			if (requests != null)
			{
				try
				{
					CallBackSendRequestFinishedDelegate callBackSendRequestFinishedDelegate =
						new CallBackSendRequestFinishedDelegate(CallBackSendRequestFinished);

					// Returns right away; responses come back through CallBackSendRequestFinished,
					// which passes them to NotifyAsyncRequestFinish.
					SendRequest(requests, callBackSendRequestFinishedDelegate);
				}
				catch (Exception ex)
				{
					throw new Exception("SendRequestAsync.Execute Failed", ex);
				}
			}
		}

		/// <summary>
		/// Method perform after the SendRequest(UiRequestMessage[] requests)
		/// </summary>
		/// <param name="param"></param>
		private void CallBackSendRequestFinished(object[] param)
		{

			// The cast succeeds only if the object[] passed in is really a UiResponseMessage[]
			// (array covariance); otherwise it throws.
			UiResponseMessage[] responseMessages = (UiResponseMessage[])param;

            NotifyAsyncRequestFinish(responseMessages);
		}

        /// <summary>
        /// Allow to sets a PS property.
        /// </summary>
        /// <param name="propertyName">The property name.</param>
        /// <param name="propertyValue">The property value.</param>
        /// <returns></returns>
		public bool SetPSProperty(string propertyName, object propertyValue)
		{
			bool result = false;
			// Create the rqst 
			SetPSPropertyRqst rqst = new SetPSPropertyRqst(panelId);
			rqst.PropertyName = propertyName;
			rqst.PropertyValue = propertyValue;

			// Send the request
			UiRequestMessage[] requests = { rqst };
			UiResponseMessage[] responses = SendRequestsSync(requests);

			if (responses != null)
			{
				// Checks only for null, so an empty array makes responses[0] throw, and a response
				// of another type makes the cast throw.
				result = ((SetPSPropertyRsp)responses[0]).Success;
			}

			return result;
		}

        /// <summary>
        /// Send tge request to the GUIManager and wait the response.
        /// The response is processing by the CallBackDelegate.
        /// </summary>
        /// <param name="requests"></param>
        /// <returns></returns>
		private IAsyncResult SendRequest(UiRequestMessage[] requests, CallBackSendRequestFinishedDelegate del)
		{
			IAsyncResult result = null;

			//transfert to front with a ISendUIRequestHandler event
			if (SendUIRequestHandler != null)
				result = (IAsyncResult)SendUIRequestHandler(this, requests, del);

			return result;
		}

        /// <summary>
        /// Waits the response.
        /// </summary>
        /// <returns></returns>
		private UiResponseMessage[] WaitResponseSync(IAsyncResult result)
		{
			UiResponseMessage[] arrayOfEum = null;

			if (result != null)
			{
                //transfert to front a IWaitUIResponseHandler event
                if (WaitUIResponseHandler != null)
                    arrayOfEum = WaitUIResponseHandler(this, result);
			}

			return arrayOfEum;
		}


		#endregion
	}
}
