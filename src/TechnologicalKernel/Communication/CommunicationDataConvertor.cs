namespace TechnologicalKernel.Communication
{
	using System;
	using System.Collections.Generic;

	/// <summary>
	/// Converts messages between the kernel format and the FDT format, one conversion per message
	/// kind and direction. A protocol registers the conversions its format needs; a message kind
	/// with no conversion registered passes unchanged.
	/// </summary>
	internal class CommunicationDataConvertor
	{
		private readonly Dictionary<CommunicationFormatId, Func<string, string>> toFdt =
			new Dictionary<CommunicationFormatId, Func<string, string>>();

		private readonly Dictionary<CommunicationFormatId, Func<string, string>> fromFdt =
			new Dictionary<CommunicationFormatId, Func<string, string>>();

		private readonly object syncObject = new object();

		/// <summary>Kernel message → FDT message.</summary>
		public string FromPS3ToFdtDtm (CommunicationFormatId formatId, string message)
		{
			return Convert(this.toFdt, formatId, message);
		}

		/// <summary>FDT message → kernel message.</summary>
		public string FromFdtDtmToPS3 (Enum formatId, string message)
		{
			return formatId is CommunicationFormatId ? Convert(this.fromFdt, (CommunicationFormatId)formatId, message) : message;
		}

		private string Convert (Dictionary<CommunicationFormatId, Func<string, string>> table,
		                        CommunicationFormatId formatId,
		                        string message)
		{
			Func<string, string> conversion;
			lock (this.syncObject)
			{
				table.TryGetValue(formatId, out conversion);
			}
			return conversion != null ? conversion(message) : message;
		}
	}
}
