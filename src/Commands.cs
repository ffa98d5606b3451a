/*
 * Runs commands on devices with POSTs through the shared MapViewClient. One call targets a single
 * device by route; the other sends a BulkCommandContext to the command type route for several
 * devices.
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
    public class Commands : ICommands
    {
        private readonly MapViewClient _client;

        public Commands(MapViewClient client)
        {
            _client = client ?? throw new ArgumentNullException(nameof(client));
        }

        /// <inheritdoc/>
        public Task<HttpOperationResponse<CommandResult>> ExecuteWithHttpMessagesAsync(string deviceId, string commandTypeId, CommandContext body = null, string apiVersion = null, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default)
        {
            // Both the device id and the command type id go through RouteValue, and the context
            // body may be left null.
            return _client.SendAsync<CommandResult>(HttpMethod.Post, $"api/devices/{MapViewClient.RouteValue(deviceId, nameof(deviceId))}/commands/{MapViewClient.RouteValue(commandTypeId, nameof(commandTypeId))}", body, apiVersion, customHeaders, cancellationToken);
        }

        /// <inheritdoc/>
        public Task<HttpOperationResponse<IList<CommandResult>>> ExecuteBulkWithHttpMessagesAsync(string commandTypeId, BulkCommandContext body, string apiVersion = null, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default)
        {
            // A null body throws ValidationException with CannotBeNull before SendAsync is called,
            // so no request goes out; the single-device call has no such check.
            return _client.SendAsync<IList<CommandResult>>(HttpMethod.Post, $"api/commands/{MapViewClient.RouteValue(commandTypeId, nameof(commandTypeId))}", body ?? throw new ValidationException(ValidationRules.CannotBeNull, nameof(body)), apiVersion, customHeaders, cancellationToken);
        }
    }
}
