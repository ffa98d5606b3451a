/*
 * Reads one page of command types with a GET through the shared MapViewClient. Five filters, plus
 * page size and cursor, are sent as named query pairs.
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
    public class CommandTypes : ICommandTypes
    {
        private readonly MapViewClient _client;

        public CommandTypes(MapViewClient client)
        {
            _client = client ?? throw new ArgumentNullException(nameof(client));
        }

        /// <inheritdoc/>
        public Task<HttpOperationResponse<CommandTypeQueryResponse>> QueryWithHttpMessagesAsync(string id = null, string domainId = null, string name = null, string category = null, string tag = null, int? limit = null, string cursor = null, string apiVersion = null, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default)
        {
            // The first filter is named id here, while CommandTypesExtensions.QueryAsync calls it
            // cmdTypeId and passes it in this position, so both name the same filter.
            return _client.SendAsync<CommandTypeQueryResponse>(HttpMethod.Get, "api/commandtypes", null, apiVersion, customHeaders, cancellationToken, (nameof(id), id), (nameof(domainId), domainId), (nameof(name), name), (nameof(category), category), (nameof(tag), tag), (nameof(limit), limit), (nameof(cursor), cursor));
        }
    }
}
