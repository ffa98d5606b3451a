/*
 * Declares the claims lookup that Claims implements over an HTTP GET, returning the raw response
 * with its typed body.
 */
using Ixdalin.MapView.Client.Models;
using Microsoft.Rest;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Ixdalin.MapView.Client
{
    /// <summary>
    /// Every parameter is optional, so a call with no arguments sends the default request.
    /// </summary>
    public interface IClaims
    {
        /// <summary>
        /// The claims that the caller's access token carries.
        /// </summary>
        Task<HttpOperationResponse<AuthorizationQueryResponse>> QueryWithHttpMessagesAsync(
            string apiVersion = null,
            Dictionary<string, List<string>> customHeaders = null,
            CancellationToken cancellationToken = default
        );
    }
}
