/*
 * Reads one page of devices with a GET through the shared MapViewClient, filtered by device type,
 * domain and name. DevicesExtensions.QueryAsync unwraps the body from this call.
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
    public class Devices : IDevices
    {
        private readonly MapViewClient _client;

        public Devices(MapViewClient client)
        {
            _client = client ?? throw new ArgumentNullException(nameof(client));
        }

        /// <inheritdoc/>
        public Task<HttpOperationResponse<DeviceQueryResponse>> QueryWithHttpMessagesAsync(string deviceTypeId = null, string domainId = null, string name = null, int? limit = null, string cursor = null, string apiVersion = null, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default)
        {
            // To page, pass the previous response's NextCursor as cursor along with the same
            // filters; limit sets the page size.
            return _client.SendAsync<DeviceQueryResponse>(HttpMethod.Get, "api/devices", null, apiVersion, customHeaders, cancellationToken, (nameof(deviceTypeId), deviceTypeId), (nameof(domainId), domainId), (nameof(name), name), (nameof(limit), limit), (nameof(cursor), cursor));
        }
    }
}
