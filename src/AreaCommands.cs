/*
 * Queries which commands can run for one area, with a GET through the shared MapViewClient that
 * puts the area id in the route.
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
    public class AreaCommands : IAreaCommands
    {
        private readonly MapViewClient _client;

        public AreaCommands(MapViewClient client)
        {
            _client = client ?? throw new ArgumentNullException(nameof(client));
        }

        /// <inheritdoc/>
        public Task<HttpOperationResponse<AreaCommandQueryReponse>> QueryWithHttpMessagesAsync(string areaId, string apiVersion = null, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default)
        {
            // The id goes through RouteValue together with its parameter name before it is placed
            // between api/areas/ and /commands; no body or query pairs are sent.
            return _client.SendAsync<AreaCommandQueryReponse>(HttpMethod.Get, $"api/areas/{MapViewClient.RouteValue(areaId, nameof(areaId))}/commands", null, apiVersion, customHeaders, cancellationToken);
        }
    }
}
