/*
 * Carries one connect request for Protocol.DoConnect, which builds it with the converted request,
 * a fresh invoke id and the protocol id. RequestParameters.Request calls SendRequest on a pool
 * thread once the waiting thread gives the go. The launcher passed along is the Protocol itself,
 * which later receives the connect response under the same invoke id.
 */
namespace TechnologicalKernel.Communication
{
	#region Using Directives

	using System;

	using Jigfdt.Fdt100;

	#endregion


	/// <summary>
	/// 
	/// </summary>
	internal class ConnectParameters : RequestParameters
	{


		private readonly string connectRequest;

		private readonly string protocolId;
	    
        /// <summary>
		/// 
		/// </summary>
    	/// <param name="comDtm"></param>
    	/// <param name="fdtConnectRequest"></param>
    	/// <param name="invokeId"></param>
    	/// <param name="launcher"></param>
    	/// <param name="protocolId"></param>
    	/// <param name="systemTag"></param>
		public ConnectParameters (IFdtCommunication comDtm,
		                          string fdtConnectRequest,
		                          string invokeId,
		                          IFdtCommunicationEvents launcher,
		                          string protocolId,
		                          string systemTag) :
			base (comDtm, invokeId, launcher, systemTag)
		{

			this.connectRequest = fdtConnectRequest;
			this.protocolId = protocolId;
		}

    	/// <summary>
		/// 
		/// </summary>
		/// <returns></returns>
		protected override bool SendRequest ()
		{

			bool result = false;
				
			try
			{
				
                // An exception leaves result false, so the base Request signals requestFinished at
                // once and the wait reports the request as refused.
                result = this.fdtCommunication.ConnectRequest(this.launcher,
					                                          this.invokeId,
					                                          this.protocolId,
					                                          this.connectRequest);
				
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
