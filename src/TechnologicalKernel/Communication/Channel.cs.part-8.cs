/*
 * Describes one communication channel for the FDT channel interface, built by Protocol.GetChannels
 * from the protocol convertor's channel map. Its path is the system tag and channel id joined by a
 * slash. The parameter string it hands out depends on whether the caller's protocol id matches the
 * channel's own.
 */
namespace TechnologicalKernel.Communication
{
	using Jigfdt.Fdt100;
	using System;

	internal class Channel : IFdtChannel
	{
		private readonly string channelId;
		
    	private readonly string channelParameters;

		private readonly string systemTag;

		private readonly string protocolId;

		private string basicChannelParameter;

		#region Constructors

		/// <summary>
		/// Instantiate the Channel object
		/// </summary>
		/// <param name="channelId">The ID of the channel</param>
		public Channel (string channelId,
		                string channelParameters,
		                string systemTag,
		                string protocolId,
		                string basicChannelParameter)
		{
			this.channelId = channelId;
			this.channelParameters = channelParameters;
			this.systemTag = systemTag;
			this.protocolId = protocolId;
			this.basicChannelParameter = basicChannelParameter;
		}

		#endregion

		#region IFdtChannel Membres

		/// <summary>
		/// 
		/// </summary>
    	/// <param name="parameterPath"></param>
    	/// <param name="protocolId"></param>
    	/// <returns></returns>
		public string GetChannelParameters (string parameterPath, string protocolId)
		{

			// The comparison ignores case, so an id lowered by GetProtocolId still matches the
			// unlowered ProtocolId stored here; any other protocol gets the basic parameter
			// instead.
			if (this.protocolId.Equals(protocolId, StringComparison.InvariantCultureIgnoreCase))
			{
				return this.channelParameters;
			}
			else
			{
				return this.basicChannelParameter;
			}
		}

		/// <summary>
		/// 
		/// </summary>
		/// <returns></returns>
		public string GetChannelPath ()
		{
			// For system tag "Sys1" and channel id "Ch2" this gives "Sys1/Ch2".
			return this.systemTag + "/" + this.channelId;
		}

		/// <summary>
		/// 
		/// </summary>
    	/// <param name="parameterPath"></param>
    	/// <param name="protocolId"></param>
    	/// <param name="XmlDocument"></param>
    	/// <returns></returns>
		public bool SetChannelParameters (string parameterPath, string protocolId, string XmlDocument)
		{
			return true;
		}

		#endregion IFdtChannel Membres
	}
}
