/*
 * Fetches a credential holder's photo with a GET to api/photos followed by the escaped holder id,
 * parsed into CredentialHolderPhoto.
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
    public class Photos : IPhotos
    {
        private readonly MapViewClient _client;

        public Photos(MapViewClient client)
        {
            _client = client ?? throw new ArgumentNullException(nameof(client));
        }

        /// <inheritdoc/>
        public Task<HttpOperationResponse<CredentialHolderPhoto>> GetWithHttpMessagesAsync(string credentialHolderId, string apiVersion = null, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default)
        {
            // A null credentialHolderId makes RouteValue throw before any task exists, so the
            // error is raised by the call itself, not through the returned task.
            return _client.SendAsync<CredentialHolderPhoto>(HttpMethod.Get, $"api/photos/{MapViewClient.RouteValue(credentialHolderId, nameof(credentialHolderId))}", null, apiVersion, customHeaders, cancellationToken);
        }
    }
}
