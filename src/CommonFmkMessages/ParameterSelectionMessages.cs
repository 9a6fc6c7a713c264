/*
 * Defines string keys for parameter-selection messages, with each constant's value spelled exactly
 * as its own name.
 */
namespace CommonFmkMessages
{
	/// <summary>
	/// Description of ParameterSelectionMessages.
	/// </summary>
	public static class ParameterSelectionMessages
	{
		public const string GetColumnList = "GetColumnList";
		/// <summary>
		/// The value keeps this exact spelling.
		/// </summary>
		public const string SupporteParameters = "SupporteParameters";
		public const string CurrentParameters = "CurrentParameters";
		public const string GetParameterByAddress = "GetParameterByAddress";
	}
}
