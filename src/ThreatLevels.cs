/*
 * Fetches all threat levels with an unfiltered GET to api/threatlevels and returns the parsed
 * ThreatLevelQueryResponse.
 */
using Ixdalin.MapView.Client.Models;
using Microsoft.Rest;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace Ixdalin.MapView.Client
{
    /// <inheritdoc/>
    public class ThreatLevels : IThreatLevels
    {
        private readonly MapViewClient _client;

        public ThreatLevels(MapViewClient client)
        {
            _client = client ?? throw new ArgumentNullException(nameof(client));
        }

        /// <inheritdoc/>
        public Task<HttpOperationResponse<ThreatLevelQueryResponse>> QueryWithHttpMessagesAsync(string apiVersion = null, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default)
        {
            // A non-success status surfaces as HttpOperationException from SendAsync, and a 2xx
            // reply with an empty body leaves Body null.
            return _client.SendAsync<ThreatLevelQueryResponse>(HttpMethod.Get, "api/threatlevels", null, apiVersion, customHeaders, cancellationToken);
        }
    }
}
