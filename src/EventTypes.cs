/*
 * Reads one page of event types with a GET through the shared MapViewClient, filtered by domain,
 * id, name, category and tag.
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
    public class EventTypes : IEventTypes
    {
        private readonly MapViewClient _client;

        public EventTypes(MapViewClient client)
        {
            _client = client ?? throw new ArgumentNullException(nameof(client));
        }

        /// <inheritdoc/>
        public Task<HttpOperationResponse<EventTypeQueryResponse>> QueryWithHttpMessagesAsync(string domainId = null, string eventTypeId = null, string name = null, string category = null, string tag = null, int? limit = null, string cursor = null, string apiVersion = null, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default)
        {
            // The pairs follow the parameter order, and EventTypesExtensions.QueryAsync passes
            // domainId first and eventTypeId second to match. A later page needs the previous
            // response's NextCursor as cursor.
            return _client.SendAsync<EventTypeQueryResponse>(HttpMethod.Get, "api/eventtypes", null, apiVersion, customHeaders, cancellationToken, (nameof(domainId), domainId), (nameof(eventTypeId), eventTypeId), (nameof(name), name), (nameof(category), category), (nameof(tag), tag), (nameof(limit), limit), (nameof(cursor), cursor));
        }
    }
}
