/*
 * Declares an event-type query filterable by domain, id, name, category and tag, returning the
 * HTTP response wrapping an EventTypeQueryResponse.
 */
using Ixdalin.MapView.Client.Models;
using Microsoft.Rest;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Ixdalin.MapView.Client
{
    public interface IEventTypes
    {
        /// <summary>
        /// domainId comes before eventTypeId here, and every filter is a string, so named arguments
        /// prevent silent mix-ups.
        /// </summary>
        Task<HttpOperationResponse<EventTypeQueryResponse>> QueryWithHttpMessagesAsync(
            string domainId = null, 
            string eventTypeId = null,
            string name = null,
            string category = null,
            string tag = null,
            int? limit = null,
            string cursor = null,
            string apiVersion = null,
            Dictionary<string, List<string>> customHeaders = null,
            CancellationToken cancellationToken = default
        );
    }
}
