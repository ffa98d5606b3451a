/*
 * Declares the threat level query; ThreatLevels implements it as a GET to api/threatlevels, and a
 * null apiVersion leaves the api-version argument out of the URL.
 */
using Ixdalin.MapView.Client.Models;
using Microsoft.Rest;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Ixdalin.MapView.Client
{
    public interface IThreatLevels
    {
        /// <summary>
        /// Every threat level of the site.
        /// </summary>
        Task<HttpOperationResponse<ThreatLevelQueryResponse>> QueryWithHttpMessagesAsync(
            string apiVersion = null,
            Dictionary<string, List<string>> customHeaders = null,
            CancellationToken cancellationToken = default
        );
    }
}
