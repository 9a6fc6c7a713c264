namespace TechnologicalKernel.Communication
{
	using System;
	using ArchitectureLayer.Services;
	using FilesManager.Architecture;

	/// <summary>State of the connection to the frame's communication component.</summary>
	internal enum CommunicationState
	{
		Disconnected,
		Connecting,
		Connected,
		Disconnecting,
		Aborted
	}

	/// <summary>
	/// Kernel side of the FDT communication layer: gives the protocols the kernel's services and
	/// data files, and follows the connection state they report (raising StateChanged).
	/// </summary>
	internal class CommunicationManager
	{
		/// <summary>The kernel's services, used for internal services such as "OnConnectionAborted".</summary>
		public readonly IServicesManager servicesProvider;

		private readonly object syncObject = new object();
		private CommunicationState state = CommunicationState.Disconnected;

		public CommunicationManager (IServicesManager servicesProvider, IFilesManager filesManager)
		{
			this.servicesProvider = servicesProvider;
			this.FilesManager = filesManager;
		}

		/// <summary>Raised with the new state each time it changes.</summary>
		public event EventHandler<CommunicationStateEventArgs> StateChanged;

		/// <summary>The kernel's data files (the protocols read ./protocols/&lt;file&gt; there).</summary>
		public IFilesManager FilesManager { get; private set; }

		public CommunicationState State
		{
			get { lock (this.syncObject) { return this.state; } }
		}

		public void OnConnecting ()
		{
			this.ChangeState(CommunicationState.Connecting, null);
		}

		public void OnConnectSucceed ()
		{
			this.ChangeState(CommunicationState.Connected, null);
		}

		public void OnConnectFailed (string response)
		{
			this.ChangeState(CommunicationState.Disconnected, response);
		}

		public void OnDisconnecting ()
		{
			this.ChangeState(CommunicationState.Disconnecting, null);
		}

		public void OnDisconnectSucceed ()
		{
			this.ChangeState(CommunicationState.Disconnected, null);
		}

		public void OnDisconnectFailed (string response)
		{
			// The link is left as it was before the disconnect was asked.
			this.ChangeState(CommunicationState.Connected, response);
		}

		public void OnAbortCalled ()
		{
			this.ChangeState(CommunicationState.Aborted, null);
		}

		/// <summary>
		/// Runs an internal service of the kernel with one text argument and returns its first
		/// result as text (null when the service returns nothing).
		/// </summary>
		public string SendInternalService (string serviceId, string argument)
		{
			if (this.servicesProvider == null)
			{
				return null;
			}
			object[] result = this.servicesProvider.ExecuteInternalService(serviceId, argument);
			return (result != null && result.Length > 0 && result[0] != null) ? result[0].ToString() : null;
		}

		private void ChangeState (CommunicationState newState, string error)
		{
			EventHandler<CommunicationStateEventArgs> handler;
			lock (this.syncObject)
			{
				this.state = newState;
				handler = this.StateChanged;
			}
			if (handler != null)
			{
				handler(this, new CommunicationStateEventArgs(newState, error));
			}
		}
	}

	/// <summary>New connection state and the error that caused it, if any.</summary>
	internal class CommunicationStateEventArgs : EventArgs
	{
		public CommunicationStateEventArgs (CommunicationState state, string error)
		{
			this.State = state;
			this.Error = error;
		}

		public CommunicationState State { get; private set; }

		public string Error { get; private set; }
	}
}
