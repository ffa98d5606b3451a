using Ixdalin.MapView.Client.Models;
using System.Threading;
using System.Threading.Tasks;

namespace Ixdalin.MapView.Client
{
    /// <summary>
    /// Extension methods for CommandTypes.
    /// </summary>
    public static class CommandTypesExtensions
    {
        /// <summary>
        /// One page of the query; the response's NextCursor asks for the next.
        /// </summary>
        /// <param name='operations'>
        /// The operations group for this extension method.
        /// </param>
        /// <param name='cmdTypeId'>
        /// The command type id, sent as the id filter.
        /// </param>
        public static async Task<CommandTypeQueryResponse> QueryAsync(this ICommandTypes operations, string cmdTypeId = default(string), string domainId = default(string), string name = default(string), string category = default(string), string tag = default(string), int? limit = default(int?), string cursor = default(string), string apiVersion = default(string), CancellationToken cancellationToken = default(CancellationToken))
        {
            using (var _result = await operations.QueryWithHttpMessagesAsync(cmdTypeId, domainId, name, category, tag, limit, cursor, apiVersion, null, cancellationToken).ConfigureAwait(false))
            {
                return _result.Body;
            }
        }
    }
}
