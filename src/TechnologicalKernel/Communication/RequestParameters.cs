namespace TechnologicalKernel.Communication
{
	#region Using Directives

	using System;
	using System.Diagnostics;
	using System.Threading;

	using Jigfdt.Fdt100;

	#endregion


	/// <summary>
	/// Holds the informations of a request sent to the communication and
	/// the events used to synchronize it with the waiting thread.
	/// </summary>
	internal abstract class RequestParameters
	{

		/// <summary>
		/// Signaled when the request may be sent.
		/// </summary>
		public readonly ManualResetEvent startRequest;

		/// <summary>
		/// Signaled when the sending thread is ready.
		/// </summary>
		public readonly ManualResetEvent startWaiting;

		/// <summary>
		/// Signaled when the request has ended.
		/// </summary>
		public readonly ManualResetEvent requestFinished;

		/// <summary>
		/// 
		/// </summary>
		private bool requestSent;

		/// <summary>
		/// The communication service.
		/// </summary>
		protected readonly IFdtCommunication fdtCommunication;

		/// <summary>
		/// The invoke id of the request.
		/// </summary>
		protected readonly string invokeId;

		/// <summary>
		/// The object receiving the communication events.
		/// </summary>
		protected readonly IFdtCommunicationEvents launcher;

		/// <summary>
		/// The current system tag.
		/// </summary>
		protected readonly string systemTag;

		/// <summary>
		/// 
		/// </summary>
		/// <param name="comDtm"></param>
		/// <param name="invokeId"></param>
		/// <param name="launcher"></param>
		/// <param name="systemTag"></param>
		public RequestParameters (IFdtCommunication comDtm,
		                          string invokeId,
		                          IFdtCommunicationEvents launcher,
		                          string systemTag)
		{
			this.fdtCommunication = comDtm;
			this.invokeId = invokeId;
			this.systemTag = systemTag;
			this.launcher = launcher;
			// Manual-reset events stay set once signaled; each request gets its own, so no reset
			// is needed.
			this.startRequest = new ManualResetEvent(false);
			this.startWaiting = new ManualResetEvent(false);
			this.requestFinished = new ManualResetEvent(false);
			this.requestSent = false;
		}

		/// <summary>
		/// Indicates whether the request has been received by the communication.
		/// </summary>
		public bool RequestSent
		{
			get
			{
				return this.requestSent;
			}
			set
			{
				this.requestSent = value;
			}
		}

		/// <summary>
		/// Sends the request to the communication.
		/// </summary>
		/// <returns></returns>
		protected abstract bool SendRequest ();

		/// <summary>
		/// Waits for the go of the waiting thread, then sends the request.
		/// </summary>
		/// <param name="state"></param>
		public void Request (object state)
		{
			// Handshake: tells the waiter the worker is running, then blocks until the waiter
			// starts its timeout.
			this.startWaiting.Set();
			this.startRequest.WaitOne();

			try
			{
				Stopwatch watch = new Stopwatch();
				watch.Start();
				// A reply can arrive on another thread while this call runs and set requestSent to
				// true; the assignment then writes the return value over it.
				this.requestSent = this.SendRequest();
				watch.Stop();
			}
			catch (Exception)
			{
				this.requestSent = false;
			}

			// On failure requestFinished is set here so the waiter does not sit out the whole
			// timeout; on success the reply event sets it.
			if (!this.requestSent)
			{
				this.requestFinished.Set();
			}
		}
	}
}
