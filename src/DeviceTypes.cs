/*
 * Lists device types with one GET through the shared MapViewClient, optionally for a single
 * domain.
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
    public class DeviceTypes : IDeviceTypes
    {
        private readonly MapViewClient _client;

        public DeviceTypes(MapViewClient client)
        {
            _client = client ?? throw new ArgumentNullException(nameof(client));
        }

        /// <inheritdoc/>
        public Task<HttpOperationResponse<DeviceTypeQueryResponse>> QueryWithHttpMessagesAsync(string domainId = null, string apiVersion = null, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default)
        {
            // domainId is the only query pair and is handed over even when null. The result is not
            // paged, since no limit or cursor is sent.
            return _client.SendAsync<DeviceTypeQueryResponse>(HttpMethod.Get, "api/devicetypes", null, apiVersion, customHeaders, cancellationToken, (nameof(domainId), domainId));
        }
    }
}
