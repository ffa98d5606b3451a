/*
 * Declares the version query, implemented by VersionOperations as a GET to api/version; the
 * response wrapper keeps the HTTP request and response beside the parsed body.
 */
using Ixdalin.MapView.Client.Models;
using Microsoft.Rest;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Ixdalin.MapView.Client
{
    public interface IVersion
    {
        /// <summary>
        /// The versions of the service's parts.
        /// </summary>
        Task<HttpOperationResponse<VersionQueryResponse>> GetWithHttpMessagesAsync(
            string apiVersion = null,
            Dictionary<string, List<string>> customHeaders = null,
            CancellationToken cancellationToken = default
        );
    }
}
