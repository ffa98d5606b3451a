using Ixdalin.MapView.Client.Models;
using System.Threading;
using System.Threading.Tasks;

namespace Ixdalin.MapView.Client
{
    /// <summary>
    /// Extension methods for Areas.
    /// </summary>
    public static class AreasExtensions
    {
        /// <summary>
        /// One page of the query; the response's NextCursor asks for the next.
        /// </summary>
        /// <param name='operations'>
        /// The operations group for this extension method.
        /// </param>
        public static async Task<AreaQueryResponse> QueryAsync(this IAreas operations, string domainId = default(string), string areaTypeId = default(string), int? limit = default(int?), string cursor = default(string), string apiVersion = default(string), CancellationToken cancellationToken = default(CancellationToken))
        {
            using (var _result = await operations.QueryWithHttpMessagesAsync(domainId, areaTypeId, limit, cursor, apiVersion, null, cancellationToken).ConfigureAwait(false))
            {
                return _result.Body;
            }
        }
    }
}
