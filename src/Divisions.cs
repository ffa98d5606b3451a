/*
 * Lists every division of the site with a single unfiltered GET on api/divisions through the
 * shared MapViewClient.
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
    public class Divisions : IDivisions
    {
        private readonly MapViewClient _client;

        public Divisions(MapViewClient client)
        {
            _client = client ?? throw new ArgumentNullException(nameof(client));
        }

        /// <inheritdoc/>
        public Task<HttpOperationResponse<DivisionQueryResponse>> QueryWithHttpMessagesAsync(string apiVersion = null, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default)
        {
            // The whole list comes back in one DivisionQueryResponse, since no limit or cursor is
            // sent.
            return _client.SendAsync<DivisionQueryResponse>(HttpMethod.Get, "api/divisions", null, apiVersion, customHeaders, cancellationToken);
        }
    }
}
