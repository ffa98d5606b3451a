/*
 * Reads one page of areas with a GET through the shared MapViewClient. The domain, area type, page
 * size and cursor travel as named query pairs.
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
    public class Areas : IAreas
    {
        private readonly MapViewClient _client;

        public Areas(MapViewClient client)
        {
            _client = client ?? throw new ArgumentNullException(nameof(client));
        }

        /// <inheritdoc/>
        public Task<HttpOperationResponse<AreaQueryResponse>> QueryWithHttpMessagesAsync(string domainId = null, string areaTypeId = null, int? limit = null, string cursor = null, string apiVersion = null, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default)
        {
            // limit is an int? among string values, so the pairs carry mixed value types. Passing
            // the NextCursor of a previous response as cursor fetches the following page.
            return _client.SendAsync<AreaQueryResponse>(HttpMethod.Get, "api/areas", null, apiVersion, customHeaders, cancellationToken, (nameof(domainId), domainId), (nameof(areaTypeId), areaTypeId), (nameof(limit), limit), (nameof(cursor), cursor));
        }
    }
}
