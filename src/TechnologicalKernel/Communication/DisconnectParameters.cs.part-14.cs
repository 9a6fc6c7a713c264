namespace TechnologicalKernel.Communication
{
	#region Using Directives

	using System;
	using System.Diagnostics;
	using Jigfdt.Fdt100;

	#endregion


	/// <summary>
	/// 
	/// </summary>
	internal class DisconnectParameters : RequestParameters
	{


		/// <summary>
		/// 
		/// </summary>
		private readonly string disconnectRequest;

		/// <summary>
		/// 
		/// </summary>
		/// <param name="disconnectRequest"></param>
		/// <param name="comDtm"></param>
		/// <param name="invokeId"></param>
		/// <param name="launcher"></param>
		/// <param name="systemTag"></param>
		public DisconnectParameters (string disconnectRequest,
		                             IFdtCommunication comDtm,
		                             string invokeId,
		                             IFdtCommunicationEvents launcher,
		                             string systemTag) :
			base (comDtm, invokeId, launcher, systemTag)
		{
			// The disconnect request is stored already converted to the FDT format; SendRequest
			// forwards it unchanged.
			this.disconnectRequest = disconnectRequest;
		}

		/// <summary>
		/// 
		/// </summary>
		/// <returns></returns>
		protected override bool SendRequest ()
		{

			// False here means the request was not accepted; Request() then releases the waiting
			// thread immediately.
			bool result = false;

			try 
			{
 
				Stopwatch watch = new Stopwatch();
				watch.Start();

				// Unlike connect, no launcher is passed; the reply still comes back through the
				// events object the component already knows.
				result = this.fdtCommunication.DisconnectRequest(this.invokeId,
				                                                 this.disconnectRequest);

				watch.Stop();
			}
			catch (Exception)
			{
				// Take no consideration of an Exception when launching
				// the request.
			}

			return result;
		}
	}
}
