/*
 * Asks which commands of a device's type can run now, with a GET on the device's commands route
 * through the shared MapViewClient.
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
    public class DeviceCommands : IDeviceCommands
    {
        private readonly MapViewClient _client;

        public DeviceCommands(MapViewClient client)
        {
            _client = client ?? throw new ArgumentNullException(nameof(client));
        }

        /// <inheritdoc/>
        public Task<HttpOperationResponse<DeviceCommandQueryReponse>> QueryWithHttpMessagesAsync(string deviceId, string apiVersion = null, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default)
        {
            // The device id passes through RouteValue with its parameter name before it is placed
            // in the path; no body or query pair is sent.
            return _client.SendAsync<DeviceCommandQueryReponse>(HttpMethod.Get, $"api/devices/{MapViewClient.RouteValue(deviceId, nameof(deviceId))}/commands", null, apiVersion, customHeaders, cancellationToken);
        }
    }
}
