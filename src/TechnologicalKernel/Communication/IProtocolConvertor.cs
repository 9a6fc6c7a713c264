namespace TechnologicalKernel.Communication
{
	using System.Collections.Generic;
	using System.Xml;

	/// <summary>
	/// Protocol-specific part of the FDT layer: turns the frame's connection parameters into the
	/// kernel's connection info and describes the protocol's channels.
	/// </summary>
	internal interface IProtocolConvertor
	{
		/// <summary>Kernel connection info built from the frame's parameter document.</summary>
		string ToPs3ConnectionInfo (XmlReader fdtDtmParameter);

		/// <summary>True when the protocol has process channels.</summary>
		bool SupportsProcessChannel ();

		/// <summary>Hands protocol-specific parameters of the frame to the device.</summary>
		void PassProtocolSpecificInfoToDtm (XmlReader fdtDtmParameter);

		/// <summary>Channels of the protocol: channel path → full channel parameters (XML).</summary>
		Dictionary<string, string> GetChannels ();

		/// <summary>Basic channel parameters (XML) of a channel, for other protocols.</summary>
		string GetBasicChannelParameter (string channelPath);
	}
}
