/*
 * Reads and changes scene nodes under api/scenenodes through MapViewClient.SendAsync. Create,
 * update and delete each require a client identifier, which WithClientIdentifier places in a
 * header on a copy of the caller's headers. Create and update also pass their body through
 * Validated before anything is sent, and queries take optional id and sceneId filters that are
 * left out when null.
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
    public class SceneNodes : ISceneNodes
    {
        /// <summary>
        /// Header that carries the identifier of the client that owns a node.
        /// </summary>
        private const string ClientIdentifierHeader = "xclient-identifier";
        private readonly MapViewClient _client;

        public SceneNodes(MapViewClient client)
        {
            _client = client ?? throw new ArgumentNullException(nameof(client));
        }

        /// <inheritdoc/>
        public Task<HttpOperationResponse<SceneNodeQueryResponse>> QueryWithHttpMessagesAsync(int? id = null, int? sceneId = null, string apiVersion = null, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default)
        {
            // Filters are sent in the order id, then sceneId; with both null, every node is
            // requested.
            return _client.SendAsync<SceneNodeQueryResponse>(HttpMethod.Get, "api/scenenodes", null, apiVersion, customHeaders, cancellationToken, (nameof(id), id), (nameof(sceneId), sceneId));
        }

        /// <inheritdoc/>
        public Task<HttpOperationResponse<SceneNodeInfo>> CreateWithHttpMessagesAsync(string clientIdentifier, SceneNodeInfo body, string apiVersion = null, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default)
        {
            // The header is built before the body is checked, so a null clientIdentifier is
            // reported ahead of a null body.
            var headers = WithClientIdentifier(clientIdentifier, customHeaders);
            // The method is not async, so both validation errors are thrown by the call itself and
            // not through the returned task.
            return _client.SendAsync<SceneNodeInfo>(HttpMethod.Post, "api/scenenodes", Validated(body), apiVersion, headers, cancellationToken);
        }

        /// <inheritdoc/>
        public Task<HttpOperationResponse<SceneNodeInfo>> GetWithHttpMessagesAsync(int id, string apiVersion = null, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default)
        {
            // The integer id goes into the path unescaped, since its decimal text has no reserved
            // characters.
            return _client.SendAsync<SceneNodeInfo>(HttpMethod.Get, $"api/scenenodes/{id}", null, apiVersion, customHeaders, cancellationToken);
        }

        /// <inheritdoc/>
        public Task<HttpOperationResponse<SceneNodeInfo>> UpdateWithHttpMessagesAsync(int id, string clientIdentifier, SceneNodeInfo body, string apiVersion = null, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default)
        {
            var headers = WithClientIdentifier(clientIdentifier, customHeaders);
            return _client.SendAsync<SceneNodeInfo>(HttpMethod.Put, $"api/scenenodes/{id}", Validated(body), apiVersion, headers, cancellationToken);
        }

        /// <inheritdoc/>
        public async Task<HttpOperationResponse> DeleteWithHttpMessagesAsync(int id, string clientIdentifier, string apiVersion = null, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default)
        {
            var headers = WithClientIdentifier(clientIdentifier, customHeaders);
            // Unlike its siblings this method is async, so its validation error arrives through
            // the returned task. Any reply body is parsed as object, and the result is returned
            // through the non-generic response type.
            return await _client.SendAsync<object>(HttpMethod.Delete, $"api/scenenodes/{id}", null, apiVersion, headers, cancellationToken).ConfigureAwait(false);
        }

        private static Dictionary<string, List<string>> WithClientIdentifier(string clientIdentifier, Dictionary<string, List<string>> customHeaders)
        {
            if (clientIdentifier == null)
            {
                throw new ValidationException(ValidationRules.CannotBeNull, nameof(clientIdentifier));
            }

            // The caller's dictionary is copied, not changed, and the identifier entry replaces
            // any value under the same key; null headers start from an empty dictionary.
            return new Dictionary<string, List<string>>(customHeaders ?? new Dictionary<string, List<string>>())
            {
                [ClientIdentifierHeader] = new List<string> { clientIdentifier }
            };
        }

        private static SceneNodeInfo Validated(SceneNodeInfo body)
        {
            if (body == null)
            {
                throw new ValidationException(ValidationRules.CannotBeNull, nameof(body));
            }

            // The model's own Validate checks the body's rules before any request is built, and
            // the same instance is then passed on as the request body.
            body.Validate();
            return body;
        }
    }
}
