using Ixdalin.MapView.Client.Models;
using Microsoft.Rest;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Ixdalin.MapView.Client
{
    public interface ISceneImages
    {
        /// <summary>
        /// Scene images, all of them or that of one scene.
        /// </summary>
        Task<HttpOperationResponse<SceneImageQueryResponse>> QueryWithHttpMessagesAsync(
            int? sceneId = null,
            string apiVersion = null,
            Dictionary<string, List<string>> customHeaders = null,
            CancellationToken cancellationToken = default
        );
    }
}
