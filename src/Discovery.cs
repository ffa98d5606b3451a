/*
 * Fetches the discovery document, the addresses of related services, with one GET on api/discovery
 * through the shared MapViewClient.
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
    public class Discovery : IDiscovery
    {
        private readonly MapViewClient _client;

        public Discovery(MapViewClient client)
        {
            // A null client throws here, so later calls cannot fail on a null _client.
            _client = client ?? throw new ArgumentNullException(nameof(client));
        }

        /// <inheritdoc/>
        public Task<HttpOperationResponse<DiscoveryDocument>> GetWithHttpMessagesAsync(string apiVersion = null, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default)
        {
            // Sends no filters or body; only the api version, headers and cancellation token reach
            // SendAsync.
            return _client.SendAsync<DiscoveryDocument>(HttpMethod.Get, "api/discovery", null, apiVersion, customHeaders, cancellationToken);
        }
    }
}
