namespace TechnologicalKernel.Communication
{
	#region Using Directives

	using System;
	using System.Collections.Generic;
	using System.Diagnostics;
	using System.IO;
	using System.Runtime.CompilerServices;
	using System.Text;
	using System.Threading;
	using System.Xml;

	using Jigfdt.Fdt100;

	using KernelInterfaces.Architecture;

	using Tools.Xml;

	#endregion


	/// <summary>
	/// Represent a the communication layer of the Kernel that abstract the com layer of the DTM.
	/// This class is an FDT implementation.
	/// </summary>
	internal abstract class Protocol : IFdtCommunicationEvents, IFdtCommunicationEvents2
	{

		#region Inner Classes

		/// <summary>
		/// Internal structure defined to have a request result.
		/// </summary>
		internal struct RequestResult
		{
			/// <summary>
			/// Indicate wether the communication status is success or not.
			/// </summary>
			public bool success;
			/// <summary>
			/// Indicate if the error occured due to a timeout.
			/// </summary>
			public bool timeOutOrRefused;
			/// <summary>
			/// Contain the error description in case the request was not a success.
			/// </summary>
			public string errorDesc;
			/// <summary>
			/// The string representing the result of the request.
			/// </summary>
			public string result;
		}

		/// <summary>
		/// Delegate used to execute an internal service.
		/// </summary>
		/// <param name="serviceId"></param>
		/// <param name="arguments"></param>
		/// <returns></returns>
		protected delegate string ExecuteInternalServiceDel (string serviceId, string arguments);

		#endregion

		#region Fields

		/// <summary>
		/// Contain the communication datagram converter.
		/// </summary>
    	private readonly CommunicationDataConvertor convertor;


		/// <summary>
		/// The InvokeId of the current request.
		/// </summary>
		private string currentInvokeId;

		/// <summary>
		/// The current response received from the Com Dtm.
		/// </summary>
    	private string currentResponse;

		/// <summary>
		/// Protected communication esposing the communication service.
		/// </summary>
		private IFdtCommunication fdtCommunication;

		/// <summary>
		/// Contains the required informations for a request.
		/// </summary>
    	private RequestParameters currentRequestParams;

		/// <summary>
		/// Protected reference to the Solution Physics message executor.
		/// </summary>
		protected IMessageExecutor messagesExecutor;

		/// <summary>
		/// Contain the reference to the current system tag.
		/// </summary>
		protected string systemTag;

		/// <summary>
		/// Reference to the CommunicationManager.
		/// </summary>
		protected readonly CommunicationManager communicationManager;

		/// <summary>
		/// 
		/// </summary>
		private readonly object currentRequestParamsLocker = new object();

		/// <summary>
		/// 
		/// </summary>
		private readonly ManualResetEvent connectionAborted;

		/// <summary>
		/// 
		/// </summary>
		private string errorDescription = string.Empty;

		/// <summary>
		/// Serializes the requests sent to the communication.
		/// </summary>
		private readonly object communicationLock = new object();

		/// <summary>
		/// Measures the time between a disconnect request and its response.
		/// </summary>
		private readonly Stopwatch watch = new Stopwatch();

		/// <summary>
		/// Indicates that a timeout occured on the communication link.
		/// </summary>
		private volatile bool timeOutOccured;


		/// <summary>
		/// Sets the default transer params for each request
		/// </summary>
		protected struct TransferConfigParams
		{
			/// <summary>
			/// Byte, so a configured value above 255 makes byte.Parse throw.
			/// </summary>
			public byte defaultRetryNumber;
			public int defaultConnectRetryNumber;
			public int defaultDisconnectRetryNumber;
		}


		/// <summary>
		/// Contain a reference to the underlying ProtocolConvertor.
		/// </summary>
		protected IProtocolConvertor protocolConvertor;

		#endregion -- Fields --

		#region Abstract members

		/// <summary>
		/// Returns the timeout of a connect request.
		/// </summary>
		/// <param name="connectArgs"></param>
		/// <returns></returns>
		public abstract int GetConnectTimeOut (string connectArgs);

		/// <summary>
		/// Returns the timeout of a disconnect request.
		/// </summary>
		/// <param name="disconnectArgs"></param>
		/// <returns></returns>
		public abstract int GetDisconnectTimeOut (string disconnectArgs);

		/// <summary>
		/// Returns the timeout of a transaction request.
		/// </summary>
		/// <param name="transactionRequest"></param>
		/// <returns></returns>
		public abstract int GetTransactionTimeOut (string transactionRequest);

		/// <summary>
		/// Returns the number of tries of a transaction request.
		/// </summary>
		/// <param name="transactionRequest"></param>
		/// <returns></returns>
		public abstract int GetRetryNumber (string transactionRequest);

		/// <summary>
		/// Returns the number of tries of a connect request.
		/// </summary>
		/// <param name="transactionRequest"></param>
		/// <returns></returns>
		public abstract int GetConnectRetryNumber (string transactionRequest);

		/// <summary>
		/// Returns the number of tries of a disconnect request.
		/// </summary>
		/// <param name="transactionRequest"></param>
		/// <returns></returns>
		public abstract int GetDisonnectRetryNumber (string transactionRequest);

		/// <summary>
		/// The string indentifying the protocol.
		/// </summary>
		protected abstract string ProtocolId
		{
			get;
		}

		/// <summary>
		/// Executes a communication request.
		/// </summary>
		/// <param name="argument"></param>
		/// <returns></returns>
		public abstract string ExecuteComRequest (string argument);

		/// <summary>
		/// Creates the protocol convertor.
		/// </summary>
		/// <returns></returns>
		protected abstract IProtocolConvertor InstanciateConvertor ();

		/// <summary>
		/// Called when the communication topology has changed.
		/// </summary>
		/// <param name="eventsArgs"></param>
		/// <param name="absolutDataPath"></param>
		public abstract void OnTopologyChanged (string eventsArgs, string absolutDataPath);

		#endregion


		/// <summary>
		/// Standard constructor including the mandatory parameters.
		/// </summary>
		/// <param name="convertor"></param>
		/// <param name="akMessenger">The messenger component.</param>
		/// <param name="systemTag">The system tag to contact the Kernel.</param>
		/// <param name="communicationManager">CommunicationManager reference</param>
		public Protocol (CommunicationDataConvertor convertor, 
		                 IMessageExecutor akMessenger,
		                 string systemTag,
		                 CommunicationManager communicationManager)
		{
			this.communicationManager = communicationManager;
			this.convertor = convertor;
			this.systemTag = systemTag;

			this.messagesExecutor = akMessenger;
			this.currentResponse = null;
			this.currentRequestParams = null;
			this.connectionAborted = new ManualResetEvent(false);
			this.timeOutOccured = false;
		}

		protected TransferConfigParams ReadDefaultTransferConfig (string ConnectionInfoFile)
		{
		    TransferConfigParams transferConfig = new TransferConfigParams();
			// The file is looked up under a "protocols" folder of the data folder.
			string fileName = Path.Combine(this.communicationManager.FilesManager.DataFolderAbsolutePath,
			              @"./protocols/" + ConnectionInfoFile);
            if (File.Exists(fileName))
            {
                XmlReader reader = Reading.CreateXmlReaderFromFile(fileName, true, true);
                transferConfig = SetDefaultTransferInfo(reader);
                reader.Close();              
            }
            else
            {
            	// Without a file every retry count falls back to 3 tries.
            	transferConfig.defaultRetryNumber = 3;
            	transferConfig.defaultConnectRetryNumber = transferConfig.defaultRetryNumber;
            	transferConfig.defaultDisconnectRetryNumber = transferConfig.defaultRetryNumber;
            }
            return transferConfig;
        }


		TransferConfigParams SetDefaultTransferInfo (XmlReader inputReader)
		{

			TransferConfigParams transferConfig = new TransferConfigParams();
			// The attributes are read only when the reader is not already on TransferConfig; if it
			// is, all counts stay 0.
			if (inputReader.Name != "TransferConfig")
			{
				Reading.ReadToMandatoryElement(inputReader,
				                               "TransferConfig");

				string defaultRetryNumberAttribute =
					inputReader.GetAttribute("DefaultRetryNumber");
							
				if (!String.IsNullOrEmpty(defaultRetryNumberAttribute))
				{
					transferConfig.defaultRetryNumber = byte.Parse(defaultRetryNumberAttribute);
				}
							
							
				string defaultConnectRetryNumberAttribute =
					inputReader.GetAttribute("DefaultConnectRetryNumber");
							
					// Connect and disconnect counts default to the general retry number when their
					// attribute is missing or empty.
					transferConfig.defaultConnectRetryNumber = !String.IsNullOrEmpty(defaultConnectRetryNumberAttribute)
						                                           ? Convert.ToInt32(defaultConnectRetryNumberAttribute, 10)
						                                           : transferConfig.defaultRetryNumber;
							
							
				string defaultDisconnectRetryNumberAttribute =
					inputReader.GetAttribute("DefaultDisonnectRetryNumber");
							
					transferConfig.defaultDisconnectRetryNumber =
						!String.IsNullOrEmpty(defaultDisconnectRetryNumberAttribute)
							? Convert.ToInt32(defaultDisconnectRetryNumberAttribute, 10)
							: transferConfig.defaultRetryNumber;		
			}
			return transferConfig;
		} 

		#region Protocol services

		/// <summary>
		/// Retrieve the protocol convertor object that has to be used
		/// </summary>
		/// <returns></returns>
		public IProtocolConvertor GetConvertor ()
		{
			// Created lazily on first use and then reused.
			if (this.protocolConvertor == null)
			{
				this.protocolConvertor = this.InstanciateConvertor();
			}

			return this.protocolConvertor;
		}

		/// <summary>
		/// Returns the string indentifying the protocol.
		/// </summary>
		/// <returns></returns>
		public string GetProtocolId ()
		{
			// Lower-cased so the id matches the lower-cased ids used elsewhere.
			return this.ProtocolId.ToLower();
		}

		#endregion Protocol services

		#region IFdtCommunication implementation

		/// <summary>
		/// 
		/// </summary>
		/// <param name="comDtm"></param>
		public void SetComDtm (IFdtCommunication comDtm)
		{
			this.fdtCommunication = comDtm;
		}

		/// <summary>
		/// Act like a Synchronous way
		/// </summary>
		/// <param name="timeout">control the timeout for the request</param>
		/// <param name="formatId">specify the format of the error to be rebuild</param>
		/// <returns></returns>
		private RequestResult WaitForResponse (int timeout, Enum formatId)
		{
			RequestResult result;
			result.success = false;
			result.timeOutOrRefused = false;
			result.errorDesc = String.Empty;

			// Index 0 is the reply, index 1 the abort; the checks below rely on this order.
			WaitHandle[] events = new[]
				{
					this.currentRequestParams.requestFinished,
					this.connectionAborted
				};

			Stopwatch watch = new Stopwatch();
			
			watch.Start();
			// wait for the request to be sent
			this.currentRequestParams.startWaiting.WaitOne();
			watch.Stop();

			// Only now may the worker thread send, so the timeout below starts once the worker is
			// running, not while it waits in the thread pool.
			this.currentRequestParams.startRequest.Set();

			string response;

			Stopwatch watch2 = new Stopwatch();
			watch2.Start();
			// Wait the right amount of time
			int index = WaitHandle.WaitAny(events, timeout, true);

			// Check if the request was successful (index 1 is the connection aborted event)
			if (index != WaitHandle.WaitTimeout && index != 1)
			{
				watch2.Stop();
				watch2.Start();
				// RequestSent set by StoreResponseAndWakeUp means a reply arrived; false means
				// SendRequest failed and the worker set requestFinished itself.
				if (this.currentRequestParams.RequestSent)
				{
					// The data has been set and the request has arrived and no condition occured
					watch2.Stop();
					watch2.Start();
					// A null result means the reply holds no communication error and is converted
					// as a normal response.
					response = BuildErrorMessage(this.currentResponse);
					
					watch2.Stop();
					if (response == null)
					{
						response = this.convertor.FromFdtDtmToPS3(formatId, this.currentResponse);
						result.success = true;
					}
					else
					{
						result.errorDesc = "TK error : TimeOut or refused during last communication call.";
						// Only timeout or noConnection errors count as retryable; other error
						// replies end the retry loop.
						result.timeOutOrRefused = this.IsTimeout(this.currentResponse);
					}
				}
				else
				{
					// the has ended to early and the communication-Dtm
					// did not receive the request
					result.errorDesc = "TK error : The request was refused by the Com Dtm.";
					response = BuildErrorMessage(null);
					result.timeOutOrRefused = true;
				}
			}
			else
			{
				if (index == 1)
				{
					result.errorDesc = "Protocol : Connection aborted by com Dtm.";
				}
				else
				{
					// A local timeout marks the link as suspect; later transactions are skipped
					// and disconnect tries once.
					result.errorDesc = "Protocol : Dangerous situation.. Timeout occured ...";

					this.timeOutOccured = true;
				}

				result.timeOutOrRefused = true;
				response = BuildErrorMessage(null);
			}

			// free the request parameters object
			lock (this.currentRequestParamsLocker)
			{
				// Cleared under the same lock StoreResponseAndWakeUp uses, so a late reply finds
				// no current request and is dropped.
				this.currentRequestParams = null;
				this.currentResponse = null;
			}

			// After a timeout the invoke id is kept; the next attempt overwrites it anyway.
			if (index != WaitHandle.WaitTimeout || index == 1)
			{
				this.currentInvokeId = null;
			}
			
			result.result = response;
			return result;
		}

		/// <summary>
		/// This function is intended to rebuild an error message if none was build by the critical
		/// DTM (the communication DTM).
		/// </summary>
		/// <param name="fdtResponse">The response returned by the DTM</param>
		/// <returns></returns>
		private static string BuildErrorMessage (string fdtResponse)
		{
			string result = null;

			if (String.IsNullOrEmpty(fdtResponse))
			{
				// An empty reply is treated as a refusal.
				result = "<ComError errorType=\"refused\"/>";
			}
			else
			{
				XmlReader reader = Reading.CreateXmlReader(fdtResponse, true, true, true);
				// The first element after the FDT element decides whether this is an error; other
				// elements return null, meaning success.
				reader.ReadToFollowing("FDT");
				do
				{
					if (!reader.Read())
					{
						break;
					}
				} while (reader.NodeType != XmlNodeType.Element);

				// The prefixed and unprefixed error elements are mapped identically to one
				// ComError element.
				if (reader.Name == "fdt:CommunicationError")
				{
					StringBuilder buffer = new StringBuilder();
					XmlWriter writer = Writing.CreateXmlWriter(true, true, buffer);

					Writing.StartBuffer(writer, "ComError");
					Writing.CopyAnAttribute(reader, writer, "communicationError", "errorType");
					Writing.CopyAnAttributeIfExists(reader, writer, "descriptor", "description");
					Writing.CloseBuffer(writer);

					result = buffer.ToString();
				}
				else if (reader.Name == "CommunicationError")
				{
					StringBuilder buffer = new StringBuilder();
					XmlWriter writer = Writing.CreateXmlWriter(true, true, buffer);

					Writing.StartBuffer(writer, "ComError");
					Writing.CopyAnAttribute(reader, writer, "communicationError", "errorType");
					Writing.CopyAnAttributeIfExists(reader, writer, "descriptor", "description");
					Writing.CloseBuffer(writer);

					result = buffer.ToString();
				}
			}

			return result;
		}

		/// <summary>
		/// Determines whether an error was caused by a timeout or due to a refusal
		/// to perform 
		/// </summary>
		/// <param name="fdtError">the error string returned by the fdt function</param>
		/// <returns>true if the error is a timeout</returns>
		/// <remarks>If no error occured, it will be set to true by default</remarks>
		protected virtual bool IsTimeout (string fdtError)
		{
			bool returnValue = false;

			// An empty error counts as a timeout, so it is retried.
			if (String.IsNullOrEmpty(fdtError))
			{
				returnValue = true;
			}
			else
			{
				XmlReader reader = Reading.CreateXmlReader(fdtError, true, true, true);
				if (reader.ReadToFollowing("fdt:CommunicationError"))
				{
					string errorType = reader.GetAttribute("communicationError");
					if (errorType == "timeout" || errorType == "noConnection")
					{
						returnValue = true;
					}
					else if (errorType == "notSupportedFeature")
					{
						// For an unsupported feature the tag attribute is kept as the error
						// description.
						this.errorDescription = reader.GetAttribute("tag");
					}
				}
			}

			return returnValue;
		}

		/// <summary>
		/// Raises a connection request to the communication
		/// </summary>
		/// <param name="connectionArgs">the connect request</param>
		/// <returns></returns>
		protected string DoConnect (string connectionArgs)
		{

			// Retreive the request converted in Fdt Dtm format
			string fdtConnectRequest =
				this.convertor.FromPS3ToFdtDtm(CommunicationFormatId.ConnectRequest,
				                              connectionArgs);
			
			// Each pass through the loop uses one try; a count of 0 or less still makes exactly
			// one attempt.
			int retryNumber = this.GetConnectRetryNumber(connectionArgs);
			
			int timeOut = this.GetConnectTimeOut(connectionArgs);

			// update status (inform, not blocking)
			this.communicationManager.OnConnecting();
			
			string protocolId = this.GetProtocolId();

			RequestResult result;
			do
			{
				// Holding the lock across send and wait keeps only one request in flight, since
				// the fields below are shared.
				lock (this.communicationLock)
				{
					
					// A fresh id per attempt makes replies to earlier attempts be ignored.
					this.currentInvokeId = Guid.NewGuid().ToString().ToLower();

					// 1 - Create parameters
					this.currentRequestParams = new ConnectParameters(this.fdtCommunication,
					                                                  fdtConnectRequest,
					                                                  this.currentInvokeId,
					                                                  this,
					                                                  protocolId,
					                                                  this.systemTag);

					// 2 - Send request
					ThreadPool.QueueUserWorkItem(this.currentRequestParams.Request);
					// Reset after queueing but before waiting, so an abort from an earlier request
					// does not end this wait, while one raised during this request does.
					this.connectionAborted.Reset();

					// 3 - wait for response or timeout
					result = this.WaitForResponse(timeOut, CommunicationFormatId.ConnectResponse);

					retryNumber--;

				}
			}
			while (result.timeOutOrRefused && retryNumber > 0);

			if (result.success)
			{
				// A successful connect clears the suspected-timeout state that blocks
				// transactions.
				this.timeOutOccured = false;
				this.communicationManager.OnConnectSucceed();
			}
			else
			{
				// currentResponse has already been cleared by WaitForResponse, so null is passed
				// here.
				this.communicationManager.OnConnectFailed(this.currentResponse);
				if (result.timeOutOrRefused)
				{
					this.communicationManager.servicesProvider
						.ExecuteInternalService("NotifyCommunicationTimeout", result.errorDesc);
				}
			}

			return result.result;
		}

		/// <summary>
		/// Raises a disconnection request to the communication
		/// </summary>
		/// <param name="disconnectionArgs">the disconnect request</param>
		/// <returns></returns>
		protected string DoDisconnect (string disconnectionArgs)
		{
			RequestResult result;

			// Retreive the request converted in Fdt-Dtm format
			string fdtDisconnectRequest =
				this.convertor.FromPS3ToFdtDtm(CommunicationFormatId.DisconnectRequest,
				                              disconnectionArgs);

			int retryNumber = this.GetDisonnectRetryNumber(disconnectionArgs);
			
			int timeOut = this.GetDisconnectTimeOut(disconnectionArgs);

			// update status (inform, not blocking)
			this.communicationManager.OnDisconnecting();

			// if we suspected a timeout problem, set the number of reconnect to one.
			if (this.timeOutOccured)
			{
				// When the link is suspected down, disconnect makes a single attempt instead of
				// repeating timeouts.
				retryNumber = 1;
			}

			do
			{
				lock (this.communicationLock)
				{
					// 1 - Create parameters
					this.currentInvokeId = Guid.NewGuid().ToString().ToLower();
					this.currentRequestParams = new DisconnectParameters(fdtDisconnectRequest,
					                                                     this.fdtCommunication,
					                                                     this.currentInvokeId,
					                                                     this,
					                                                     this.systemTag);

					// 2 - Send request
					ThreadPool.QueueUserWorkItem(this.currentRequestParams.Request);

					// The shared stopwatch is never reset, so it accumulates over all disconnect
					// attempts.
					this.watch.Start();
					// 3 - wait for response or timeout
					result = this.WaitForResponse(timeOut, CommunicationFormatId.DisconnectResponse);

					retryNumber--;
				}
			}
			while (result.timeOutOrRefused && retryNumber > 0);

			if (result.success)
			{
				this.communicationManager.OnDisconnectSucceed();
			}
			else
			{
				this.communicationManager.OnDisconnectFailed(this.currentResponse);
				if (result.timeOutOrRefused)
				{
					this.communicationManager.servicesProvider
						.ExecuteInternalService("NotifyCommunicationTimeout", result.errorDesc);
				}
			}

			return result.result;
		}

		/// <summary>
		/// Raises a transmittion request to the communication
		/// </summary>
		/// <param name="transactionArgs">the transaction request</param>
		/// <returns></returns>
		protected string DoTransaction (string transactionArgs)
		{

			// Retreive the request converted in Fdt Dtm format
			string fdtTransactionRequest = this.convertor.FromPS3ToFdtDtm(CommunicationFormatId.TransactionRequest,
			                                                             transactionArgs);

			int timeOut = this.GetTransactionTimeOut(transactionArgs);

			int retryNumber = this.GetRetryNumber(transactionArgs);

			RequestResult result;
			// After a timeout, transactions return a null result at once until a connect succeeds.
			if (!this.timeOutOccured)
			{

				do
				{
					// need to be locked until response is handled and current request params released
					lock (this.communicationLock)
					{
						// 1 - Create parameters
						this.currentInvokeId = Guid.NewGuid().ToString().ToLower();
						this.currentRequestParams = new TransactionParameters(this.fdtCommunication,
						                                                      this.currentInvokeId,
						                                                      this,
						                                                      fdtTransactionRequest,
						                                                      this.systemTag);

						// 2 - Send request
						ThreadPool.QueueUserWorkItem(this.currentRequestParams.Request);

						// 3 - wait for response or timeout
						result = this.WaitForResponse(timeOut, CommunicationFormatId.TransactionResponse);

						retryNumber--;
					}
				}
				while (result.timeOutOrRefused && retryNumber > 0);

				// a timeout localy triggered signifie that there is an issue in the communication link
				if (result.timeOutOrRefused)
				{
					// Any final timeout or refusal blocks further transactions.
					this.timeOutOccured = true;
					this.communicationManager.servicesProvider
						.ExecuteInternalService("NotifyCommunicationTimeout", result.errorDesc);
				}
			}
			else
			{
				// Default result: the returned result string is null.
				result = new RequestResult();
			}

			return result.result;
		}

		/// <summary>
		/// Raises an abortation request to the communication
		/// </summary>
		/// <param name="abortArgs">the abort request</param>
		/// <returns></returns>
		protected string DoAbort (string abortArgs)
		{

			// Retreive the request converted in Fdt Dtm format
			string fdtAbortRequest = this.convertor.FromPS3ToFdtDtm(CommunicationFormatId.AbortRequest,
																    abortArgs);

			try
			{
				// Abort is fire-and-forget; no reply is awaited and null is always returned.
				this.fdtCommunication.Abort(fdtAbortRequest);
			}
			catch (Exception)
			{
				// Take no consideration of an Exception when launching
				// the request.
			}

			return null;
		}
		#endregion

		#region Protocol parameters

		/// <summary>
		/// 
		/// </summary>
		/// <param name="fdtDtmParameter"></param>
		/// <returns></returns>
		public virtual bool SetParameters (XmlReader fdtDtmParameter)
		{

			// protocolConvertor must already be set, e.g. through GetConvertor.
			string ps3ConnectionInfo = this.protocolConvertor.ToPs3ConnectionInfo(fdtDtmParameter);

			string settingConnectionInfo = this.communicationManager.SendInternalService("SetUserConnectionInfo", ps3ConnectionInfo);

			if (this.protocolConvertor.SupportsProcessChannel())
			{
				this.protocolConvertor.PassProtocolSpecificInfoToDtm(fdtDtmParameter);
			}

			// Success only if the internal service answers "True", in any case.
			return "True".Equals(settingConnectionInfo, StringComparison.InvariantCultureIgnoreCase);
		}

		#endregion Protocol parameters

		#region IFdtCommunicationEvents implementation


		/// <summary>
		/// 
		/// </summary>
		/// <param name="communicationReference"></param>
		public void OnAbort (string communicationReference)
		{
			// stop the wainting on timeout and trigger the end
			this.connectionAborted.Set();

			string onConnectAborted =
				this.convertor.FromFdtDtmToPS3(CommunicationFormatId.OnAbortedConnection,
				                              communicationReference);

			this.communicationManager.servicesProvider.ExecuteInternalService("OnConnectionAborted", onConnectAborted);

			this.communicationManager.OnAbortCalled();
		}

		/// <summary>
		/// Stores the response and wake up the thread that raised the request.
		/// This function is used by communication events functions.
		/// </summary>
		/// <param name="invokeId">the invoke id of the response</param>
		/// <param name="response">the full string of the reponse</param>
		[MethodImpl(MethodImplOptions.Synchronized)]
		private void StoreResponseAndWakeUp (string invokeId, string response)
		{
			// Replies with a null id or null body are ignored and leave the waiter to time out.
			if (null != invokeId && null != response)
			{
				// Ids are compared lower-cased, matching the lower-cased GUIDs generated per
				// request.
				invokeId = invokeId.ToLower();
				lock (this.currentRequestParamsLocker)
				{
					// Replies for a stale id or after the request was released are dropped.
					if (invokeId == this.currentInvokeId &&
					    null != this.currentRequestParams)
					{
						this.currentResponse = response;
						// Must be set before requestFinished so the waiter sees the reply as
						// received.
						this.currentRequestParams.RequestSent = true;
						this.currentRequestParams.requestFinished.Set();
					}

				}
				    
			}
		}

		/// <summary>
		/// Called by the FDT communication component when a response to a connect request has been received.
		/// </summary>
		/// <param name="invokeId">An invokeld of the Connect request.</param>
		/// <param name="response">The underlying ConnectResponse message as specified in the FDT2 Spec.</param>
		public void OnConnectResponse (string invokeId, string response)
		{
			this.StoreResponseAndWakeUp (invokeId, response);
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="invokeId"></param>
		/// <param name="response"></param>
		public void OnDisconnectResponse (string invokeId, string response)
		{
			this.watch.Stop();
			this.StoreResponseAndWakeUp (invokeId, response);
		}

		/// <summary>
		/// Called by the FDT communication component when when a response to a transaction request has been received.
		/// </summary>
		/// <param name="invokeId">An invokeld of the corresponding TransactionRequest.</param>
		/// <param name="response">The underlying response as specified in the FDT2 Spec.</param>
		public void OnTransactionResponse (string invokeId, string response)
		{
			this.StoreResponseAndWakeUp (invokeId, response);
		}

		#endregion

		#region IFdtCommunicationEvents2

		/// <summary>
		/// Called by the FDT communication component when a response to a connect request with parent information has been received.
		/// </summary>
		/// <param name="invokeId">An invokeld of the ConnectRequest2.</param>
		/// <param name="parentInformation"></param>
		/// <param name="response">The underlying ConnectResponse message as specified in the FDT2 Spec.</param>
		public void OnConnectResponse2 (string invokeId, string parentInformation, string response)
		{
			this.StoreResponseAndWakeUp(invokeId, response);
		}

		#endregion

		#region IFdtPhysics Members

		/// <summary>
		/// Returns the communication topology.
		/// </summary>
		/// <returns></returns>
		public IDictionary<string, IFdtChannel> GetChannels ()
		{

			// get the xml string containing the information about the channels
			Dictionary<string, string> channelBag = this.protocolConvertor.GetChannels();
			
			// transform them in corresponding channel objects

			IDictionary<string, IFdtChannel> channels = new Dictionary<string, IFdtChannel>();

			// A null channel list gives an empty dictionary.
			if (channelBag != null)
			{
				foreach (KeyValuePair<string, string> pair in channelBag)
				{
					string interfacBasicChannelParameter = this.protocolConvertor.GetBasicChannelParameter(pair.Key);
					// Channels store ProtocolId as is, not lower-cased; GetChannelParameters
					// compares it ignoring case.
					Channel newChannel = new Channel(pair.Key, pair.Value, this.systemTag, this.ProtocolId, interfacBasicChannelParameter);
					// Dictionary.Add throws if the convertor returns the same key twice; a
					// dictionary cannot, so keys are unique.
					channels.Add(pair.Key, newChannel);
				}
			}

			return channels;
		}

		#endregion
	}
}
