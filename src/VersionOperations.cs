/*
 * Reads the service's version information with a GET to api/version; this class implements
 * IVersion and backs the client's Version property.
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
    public class VersionOperations : IVersion
    {
        private readonly MapViewClient _client;

        public VersionOperations(MapViewClient client)
        {
            _client = client ?? throw new ArgumentNullException(nameof(client));
        }

        /// <inheritdoc/>
        public Task<HttpOperationResponse<VersionQueryResponse>> GetWithHttpMessagesAsync(string apiVersion = null, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default)
        {
            // No body and no operation arguments are passed, so the only possible query argument
            // is api-version, and only when apiVersion is not null.
            return _client.SendAsync<VersionQueryResponse>(HttpMethod.Get, "api/version", null, apiVersion, customHeaders, cancellationToken);
        }
    }
}
