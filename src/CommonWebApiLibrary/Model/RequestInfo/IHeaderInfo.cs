namespace CommonWebApiLibrary.Model.RequestInfo
{
    /// <summary>
    /// Marks a set of header values handed to a request mapper. The mappers cast it to the
    /// concrete class they know (RequestHeaderInfo for the standard headers, ContentHeaderInfo
    /// for the custom ones), so the interface itself carries no member.
    /// </summary>
    public interface IHeaderInfo
    {
    }
}
