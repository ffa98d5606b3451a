/*
 * Queries device states by posting a StateQuery to api/states/query, and subscribes to live
 * changes over the statestream hub, where each OnDeviceState message reaches the caller as a
 * State.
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
    public class States : IStates
    {
        private const string StateStreamPath = "statestream";
        private readonly MapViewClient _client;

        public States(MapViewClient client)
        {
            _client = client ?? throw new ArgumentNullException(nameof(client));
        }

        /// <inheritdoc/>
        public Task<HttpOperationResponse<StateQueryResponse>> QueryWithHttpMessagesAsync(string apiVersion = null, StateQuery body = null, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default)
        {
            // A null body sends a POST with no content, because SendAsync serializes only a
            // non-null body.
            return _client.SendAsync<StateQueryResponse>(HttpMethod.Post, "api/states/query", body, apiVersion, customHeaders, cancellationToken);
        }

        /// <inheritdoc/>
        public async Task<IStateSubscription> SubscribeAsync(Func<State, Task> onDeviceState, Func<Exception, Task> onClosed, CancellationToken cancellationToken)
        {
            var connection = await _client.ConnectAsync(StateStreamPath, "OnDeviceState", onDeviceState, onClosed, cancellationToken).ConfigureAwait(false);
            // The returned subscription is the only owner of the started connection, and disposing
            // it disposes the connection and stops the callbacks.
            return new StateSubscription(() => connection.DisposeAsync().AsTask());
        }
    }
}
