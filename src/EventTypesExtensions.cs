using Ixdalin.MapView.Client.Models;
using System.Threading;
using System.Threading.Tasks;

namespace Ixdalin.MapView.Client
{
    /// <summary>
    /// Extension methods for EventTypes.
    /// </summary>
    public static class EventTypesExtensions
    {
        /// <summary>
        /// One page of the query; the response's NextCursor asks for the next.
        /// </summary>
        /// <param name='operations'>
        /// The operations group for this extension method.
        /// </param>
        public static async Task<EventTypeQueryResponse> QueryAsync(this IEventTypes operations, string domainId = default(string), string eventTypeId = default(string), string name = default(string), string category = default(string), string tag = default(string), int? limit = default(int?), string cursor = default(string), string apiVersion = default(string), CancellationToken cancellationToken = default(CancellationToken))
        {
            using (var _result = await operations.QueryWithHttpMessagesAsync(domainId, eventTypeId, name, category, tag, limit, cursor, apiVersion, null, cancellationToken).ConfigureAwait(false))
            {
                return _result.Body;
            }
        }
    }
}
