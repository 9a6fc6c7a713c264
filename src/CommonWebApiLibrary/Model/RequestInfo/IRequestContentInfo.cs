/*
 * Declares one read-write string for request content, which RequestContentInfo implements.
 */
namespace CommonWebApiLibrary.Model.RequestInfo
{
    public interface IRequestContentInfo
    {
        /// <Summary>
        /// RequestContnet property.
        /// </summary>
        string RequestContnet
        {
            get;
            set;
        }
    }
}
