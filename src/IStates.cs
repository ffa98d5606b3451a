/*
 * Declares state operations: a query that takes a StateQuery body and returns the HTTP response
 * wrapper, and a push subscription that calls back once for each State.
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
    public interface IStates
    {
        Task<HttpOperationResponse<StateQueryResponse>> QueryWithHttpMessagesAsync(
            string apiVersion = null, 
            StateQuery body = null,
            Dictionary<string, List<string>> customHeaders = null,
            CancellationToken cancellationToken = default
        );

        /// <summary>
        /// Unlike IAccessEvents.SubscribeAsync, both onClosed and cancellationToken are required,
        /// and the handle only supports DisposeAsync.
        /// </summary>
        Task<IStateSubscription> SubscribeAsync(
            Func<State, Task> onDeviceState,
            Func<Exception, Task> onClosed, 
            CancellationToken cancellationToken);
    }
}
