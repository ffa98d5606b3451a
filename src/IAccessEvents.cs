/*
 * Declares access-event operations: a query for the latest events that returns the full HTTP
 * response wrapper, and a push subscription that calls back once for each AccessEvent.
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
    public interface IAccessEvents
    {
        /// <summary>
        /// All arguments are optional, and the filter travels as a request body rather than as
        /// query parameters.
        /// </summary>
        Task<HttpOperationResponse<IList<AccessEvent>>> GetLatestWithHttpMessagesAsync(
            string apiVersion = null, 
            AccessEventsFilterRequest body = null, 
            Dictionary<string, List<string>> customHeaders = null, 
            CancellationToken cancellationToken = default
        );

        /// <summary>
        /// onClosed may be omitted; the returned handle can later swap the filter or be disposed
        /// asynchronously.
        /// </summary>
        Task<IEventSubscription> SubscribeAsync(
            Func<AccessEvent, Task> onEvent, 
            Func<Exception, Task> onClosed = null,
            CancellationToken cancellationToken = default
        );
    }
}
