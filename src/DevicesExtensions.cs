using Ixdalin.MapView.Client.Models;
using System.Threading;
using System.Threading.Tasks;

namespace Ixdalin.MapView.Client
{
    /// <summary>
    /// Extension methods for Devices.
    /// </summary>
    public static class DevicesExtensions
    {
        /// <summary>
        /// One page of the query; the response's NextCursor asks for the next.
        /// </summary>
        /// <param name='operations'>
        /// The operations group for this extension method.
        /// </param>
        public static async Task<DeviceQueryResponse> QueryAsync(this IDevices operations, string deviceTypeId = default(string), string domainId = default(string), string name = default(string), int? limit = default(int?), string cursor = default(string), string apiVersion = default(string), CancellationToken cancellationToken = default(CancellationToken))
        {
            using (var _result = await operations.QueryWithHttpMessagesAsync(deviceTypeId, domainId, name, limit, cursor, apiVersion, null, cancellationToken).ConfigureAwait(false))
            {
                return _result.Body;
            }
        }
    }
}
