using Ixdalin.MapView.Client.Models;
using Microsoft.Rest;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Ixdalin.MapView.Client
{
    public interface ISceneNodes
    {
        /// <summary>
        /// Scene nodes, filtered by id and scene.
        /// </summary>
        Task<HttpOperationResponse<SceneNodeQueryResponse>> QueryWithHttpMessagesAsync(
            int? id = null,
            int? sceneId = null,
            string apiVersion = null,
            Dictionary<string, List<string>> customHeaders = null,
            CancellationToken cancellationToken = default
        );

        /// <summary>
        /// Creates a node owned by clientIdentifier, which later updates and deletes must send.
        /// </summary>
        Task<HttpOperationResponse<SceneNodeInfo>> CreateWithHttpMessagesAsync(
            string clientIdentifier,
            SceneNodeInfo body,
            string apiVersion = null,
            Dictionary<string, List<string>> customHeaders = null,
            CancellationToken cancellationToken = default
        );

        /// <summary>
        /// One scene node by id.
        /// </summary>
        Task<HttpOperationResponse<SceneNodeInfo>> GetWithHttpMessagesAsync(
            int id,
            string apiVersion = null,
            Dictionary<string, List<string>> customHeaders = null,
            CancellationToken cancellationToken = default
        );

        /// <summary>
        /// Replaces a node; only its creator's clientIdentifier is accepted.
        /// </summary>
        Task<HttpOperationResponse<SceneNodeInfo>> UpdateWithHttpMessagesAsync(
            int id,
            string clientIdentifier,
            SceneNodeInfo body,
            string apiVersion = null,
            Dictionary<string, List<string>> customHeaders = null,
            CancellationToken cancellationToken = default
        );

        /// <summary>
        /// Deletes a node; only its creator's clientIdentifier is accepted.
        /// </summary>
        Task<HttpOperationResponse> DeleteWithHttpMessagesAsync(
            int id,
            string clientIdentifier,
            string apiVersion = null,
            Dictionary<string, List<string>> customHeaders = null,
            CancellationToken cancellationToken = default
        );
    }
}
