/*
 * Declares a device query filtered by device type, domain and name, returning the HTTP response
 * wrapping a DeviceQueryResponse.
 */
using Ixdalin.MapView.Client.Models;
using Microsoft.Rest;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Ixdalin.MapView.Client
{
    public interface IDevices
    {
        /// <summary>
        /// The order here differs from the other queries, so pass string filters by name to avoid
        /// silent swaps.
        /// </summary>
        Task<HttpOperationResponse<DeviceQueryResponse>> QueryWithHttpMessagesAsync(
            string deviceTypeId = null, 
            string domainId = null, 
            string name = null, 
            int? limit = null,
            string cursor = null,
            string apiVersion = null,
            Dictionary<string, List<string>> customHeaders = null, 
            CancellationToken cancellationToken = default
        );
    }
}
