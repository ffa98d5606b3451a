/*
 * Reads the service's client configuration with one GET on api/configs through the shared
 * MapViewClient.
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
    public class Configs : IConfigs
    {
        private readonly MapViewClient _client;

        public Configs(MapViewClient client)
        {
            // Each operation group takes the same MapViewClient and rejects null at construction
            // rather than at its first call.
            _client = client ?? throw new ArgumentNullException(nameof(client));
        }

        /// <inheritdoc/>
        public Task<HttpOperationResponse<ConfigModel>> GetWithHttpMessagesAsync(string apiVersion = null, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default)
        {
            // The response body is typed as ConfigModel, and there are no filters or route values.
            return _client.SendAsync<ConfigModel>(HttpMethod.Get, "api/configs", null, apiVersion, customHeaders, cancellationToken);
        }
    }
}
