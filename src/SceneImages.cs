/*
 * Queries scene images with a GET to api/sceneimages, optionally narrowed to a single scene.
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
    public class SceneImages : ISceneImages
    {
        private readonly MapViewClient _client;

        public SceneImages(MapViewClient client)
        {
            _client = client ?? throw new ArgumentNullException(nameof(client));
        }

        /// <inheritdoc/>
        public Task<HttpOperationResponse<SceneImageQueryResponse>> QueryWithHttpMessagesAsync(int? sceneId = null, string apiVersion = null, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default)
        {
            // A null sceneId is dropped by SendAsync, so every image is requested. sceneId 3 adds
            // sceneId=3 ahead of any api-version argument.
            return _client.SendAsync<SceneImageQueryResponse>(HttpMethod.Get, "api/sceneimages", null, apiVersion, customHeaders, cancellationToken, (nameof(sceneId), sceneId));
        }
    }
}
