/*
 * Lists area types with one GET through the shared MapViewClient, optionally narrowed to one
 * domain by a query pair.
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
    public class AreaTypes : IAreaTypes
    {
        private readonly MapViewClient _client;

        public AreaTypes(MapViewClient client)
        {
            _client = client ?? throw new ArgumentNullException(nameof(client));
        }

        /// <inheritdoc/>
        public Task<HttpOperationResponse<AreaTypeQueryResponse>> QueryWithHttpMessagesAsync(string domainId = null, string apiVersion = null, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default)
        {
            // Filters reach SendAsync as (name, value) pairs after the token. Because nameof ties
            // each name to the parameter, renaming the parameter changes the name that is sent.
            return _client.SendAsync<AreaTypeQueryResponse>(HttpMethod.Get, "api/areatypes", null, apiVersion, customHeaders, cancellationToken, (nameof(domainId), domainId));
        }
    }
}
