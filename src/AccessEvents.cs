/*
 * Exposes access events in two ways over the shared MapViewClient. A POST returns the latest
 * events for an optional filter. A streaming subscription wraps its hub connection in an
 * EventSubscription, so the caller can change the server-side filter or close the stream later.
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
    public class AccessEvents : IAccessEvents
    {
        /// <summary>
        /// Hub path passed to ConnectAsync; each event arrives under the OnAccessEvent method name
        /// and goes to the caller's onEvent callback.
        /// </summary>
        private const string AccessEventStreamPath = "accesseventstream";
        private readonly MapViewClient _client;

        public AccessEvents(MapViewClient client)
        {
            _client = client ?? throw new ArgumentNullException(nameof(client));
        }

        /// <inheritdoc/>
        public Task<HttpOperationResponse<IList<AccessEvent>>> GetLatestWithHttpMessagesAsync(string apiVersion = null, AccessEventsFilterRequest body = null, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default)
        {
            return _client.SendAsync<IList<AccessEvent>>(HttpMethod.Post, "api/accessevents/latest", body, apiVersion, customHeaders, cancellationToken);
        }

        /// <inheritdoc/>
        public async Task<IEventSubscription> SubscribeAsync(Func<AccessEvent, Task> onEvent, Func<Exception, Task> onClosed = null, CancellationToken cancellationToken = default)
        {
            // The subscription takes ownership of the returned connection, and disposing the
            // subscription disposes that connection.
            var connection = await _client.ConnectAsync(AccessEventStreamPath, "OnAccessEvent", onEvent, onClosed, cancellationToken).ConfigureAwait(false);
            return new EventSubscription(connection);
        }
    }
}
