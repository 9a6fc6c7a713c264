using CommonWebApiLibrary.Model.RequestInfo;
using CommonWebApiLibrary.Model.ResponseInfo;
using CommonWebApiLibrary.RequestHandlers;
using CommonWebApiLibrary.RequestMappers;

namespace CommonWebApiLibrary.Helper
{
    /// <summary>
    /// Defines the <see cref="UserAuthenticationHelper" />.
    /// </summary>
    public partial class UserAuthenticationHelper : IWebApiHelper
    {
        /// <summary>
        /// Gets the ResponseStatus.
        /// </summary>
        public string ResponseStatus { get; private set; }
    }
}
