/*
 * Declares the single scene query; Scenes answers it with a GET to api/scenes through
 * MapViewClient.SendAsync and puts the parsed SceneQueryResponse in the result's Body.
 */
using Ixdalin.MapView.Client.Models;
using Microsoft.Rest;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Ixdalin.MapView.Client
{
    public interface IScenes
    {
        /// <summary>
        /// Every scene with its current nodes and image.
        /// </summary>
        Task<HttpOperationResponse<SceneQueryResponse>> QueryWithHttpMessagesAsync(
            string apiVersion = null,
            Dictionary<string, List<string>> customHeaders = null,
            CancellationToken cancellationToken = default
        );
    }
}
