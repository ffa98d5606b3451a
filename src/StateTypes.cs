/*
 * Lists state types with a GET to api/statetypes, optionally filtered by domain and paged with
 * limit and cursor.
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
    public class StateTypes : IStateTypes
    {
        private readonly MapViewClient _client;

        public StateTypes(MapViewClient client)
        {
            _client = client ?? throw new ArgumentNullException(nameof(client));
        }

        /// <inheritdoc/>
        public Task<HttpOperationResponse<StateTypeQueryResponse>> QueryWithHttpMessagesAsync(string domainId = null, int? limit = null, string cursor = null, string apiVersion = null, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default)
        {
            // Null arguments are omitted by SendAsync, so limit 20 with cursor abc and no domain
            // gives limit=20&cursor=abc, followed by api-version when one is given.
            return _client.SendAsync<StateTypeQueryResponse>(HttpMethod.Get, "api/statetypes", null, apiVersion, customHeaders, cancellationToken, (nameof(domainId), domainId), (nameof(limit), limit), (nameof(cursor), cursor));
        }
    }
}
