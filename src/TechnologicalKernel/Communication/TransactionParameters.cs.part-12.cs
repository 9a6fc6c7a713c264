/*
 * Carries one transaction request for Protocol.DoTransaction and sends it when
 * RequestParameters.Request runs on a pool thread. The response comes back through
 * Protocol.OnTransactionResponse, matched by the invoke id passed here.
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
	internal class TransactionParameters : RequestParameters
	{


		/// <summary>
		/// 
		/// </summary>
		private readonly string transactionRequest;

		/// <summary>
		/// 
		/// </summary>
		/// <param name="comDtm"></param>
		/// <param name="invokeId"></param>
		/// <param name="launcher"></param>
		/// <param name="transactionRequest"></param>
		/// <param name="systemTag"></param>
		public TransactionParameters (IFdtCommunication comDtm,
		                              string invokeId,
		                              IFdtCommunicationEvents launcher,
		                              string transactionRequest,
		                              string systemTag) :
			base (comDtm, invokeId, launcher, systemTag)
		{
			this.transactionRequest = transactionRequest;
		}

		/// <summary>
		/// 
		/// </summary>
		/// <returns></returns>
		protected override bool SendRequest ()
		{
			try
			{
				
				return this.fdtCommunication.TransactionRequest(this.invokeId,
				                                                this.transactionRequest);
			}
			catch (Exception)
			{
				// A thrown exception counts as a refusal: returning false makes the base Request
				// signal requestFinished immediately instead of waiting for a response.
				return false;
			}
		}
	}
}
