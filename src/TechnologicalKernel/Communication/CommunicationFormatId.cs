namespace TechnologicalKernel.Communication
{
	/// <summary>
	/// Kinds of message exchanged with the frame's communication component; each has its own
	/// conversion between the kernel format and the FDT format.
	/// </summary>
	internal enum CommunicationFormatId
	{
		ConnectRequest,
		ConnectResponse,
		DisconnectRequest,
		DisconnectResponse,
		TransactionRequest,
		TransactionResponse,
		AbortRequest,
		OnAbortedConnection
	}
}
