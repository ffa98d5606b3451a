using System;
using System.Linq;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Rest;
using Ixdalin.MapView.Client.Models;

namespace Ixdalin.MapView.Client
{
    /// <summary>
    /// Extension methods for SceneNodes.
    /// </summary>
    public static class SceneNodesExtensions
    {
            /// <summary>
            /// Query the list of registered scenes to be displayed on the map
            /// </summary>
            /// <remarks>
            /// Query the list of scene nodes and their status.
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='id'>
            /// Query the scene node with the given ID
            /// </param>
            /// <param name='sceneId'>
            /// Query the scene node for a given scene ID
            /// </param>
            /// <param name='apiVersion'>
            /// </param>
            public static SceneNodeQueryResponse Query(this ISceneNodes operations, int? id = default(int?), int? sceneId = default(int?), string apiVersion = default(string))
            {
                // The synchronous wrapper blocks on the async call. GetAwaiter().GetResult()
                // rethrows the original exception, such as HttpOperationException, rather than
                // wrapping it in an AggregateException as .Result would. It can deadlock only if
                // the awaited call resumes on a blocked single-threaded context; the
                // ConfigureAwait(false) in QueryAsync avoids that for its own continuation.
                return operations.QueryAsync(id, sceneId, apiVersion).GetAwaiter().GetResult();
            }

            /// <summary>
            /// Query the list of registered scenes to be displayed on the map
            /// </summary>
            /// <remarks>
            /// Query the list of scene nodes and their status.
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='id'>
            /// Query the scene node with the given ID
            /// </param>
            /// <param name='sceneId'>
            /// Query the scene node for a given scene ID
            /// </param>
            /// <param name='apiVersion'>
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async Task<SceneNodeQueryResponse> QueryAsync(this ISceneNodes operations, int? id = default(int?), int? sceneId = default(int?), string apiVersion = default(string), CancellationToken cancellationToken = default(CancellationToken))
            {
                // Disposing the HttpOperationResponse also disposes the underlying request and
                // response messages, so Body must be read inside the using block. Body is already
                // deserialized, so returning it after disposal is fine. The null argument means no
                // extra custom headers are sent with the request.
                using (var _result = await operations.QueryWithHttpMessagesAsync(id, sceneId, apiVersion, null, cancellationToken).ConfigureAwait(false))
                {
                    // Body may be null when the service returns a status that the generated
                    // operation accepts but that has no content. Callers should not assume a
                    // non-null result.
                    return _result.Body;
                }
            }

            /// <summary>
            /// Create a new scene node
            /// </summary>
            /// <remarks>
            /// Create a new scene node
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='clientIdentifier'>
            /// </param>
            /// <param name='body'>
            /// </param>
            /// <param name='apiVersion'>
            /// </param>
            public static SceneNodeInfo Create(this ISceneNodes operations, string clientIdentifier, SceneNodeInfo body, string apiVersion = default(string))
            {
                // clientIdentifier identifies the creating client, and the same value must be
                // supplied later to Update or Delete this node. Losing it means the node can no
                // longer be changed through those calls.
                return operations.CreateAsync(clientIdentifier, body, apiVersion).GetAwaiter().GetResult();
            }

            /// <summary>
            /// Create a new scene node
            /// </summary>
            /// <remarks>
            /// Create a new scene node
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='clientIdentifier'>
            /// </param>
            /// <param name='body'>
            /// </param>
            /// <param name='apiVersion'>
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async Task<SceneNodeInfo> CreateAsync(this ISceneNodes operations, string clientIdentifier, SceneNodeInfo body, string apiVersion = default(string), CancellationToken cancellationToken = default(CancellationToken))
            {
                // ConfigureAwait(false) lets the continuation run on any thread, which keeps the
                // blocking Create wrapper from deadlocking under a UI or legacy ASP.NET
                // synchronization context. Keep it on every await in these extension methods. The
                // response wrapper is disposed once the deserialized body has been taken.
                using (var _result = await operations.CreateWithHttpMessagesAsync(clientIdentifier, body, apiVersion, null, cancellationToken).ConfigureAwait(false))
                {
                    // Returns the node as the service stored it. Service-assigned values, such as
                    // its id, come from this object rather than from the body that was passed in.
                    return _result.Body;
                }
            }

            /// <summary>
            /// Query the list of registered scenes to be displayed on the map
            /// </summary>
            /// <remarks>
            /// Retrieve the scene node with the given ID
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='id'>
            /// </param>
            /// <param name='apiVersion'>
            /// </param>
            public static SceneNodeInfo Get(this ISceneNodes operations, int id, string apiVersion = default(string))
            {
                // Blocking form of GetAsync. Any failure status from the service is thrown as an
                // exception, not returned as a value.
                return operations.GetAsync(id, apiVersion).GetAwaiter().GetResult();
            }

            /// <summary>
            /// Query the list of registered scenes to be displayed on the map
            /// </summary>
            /// <remarks>
            /// Retrieve the scene node with the given ID
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='id'>
            /// </param>
            /// <param name='apiVersion'>
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async Task<SceneNodeInfo> GetAsync(this ISceneNodes operations, int id, string apiVersion = default(string), CancellationToken cancellationToken = default(CancellationToken))
            {
                // The id is required here, unlike in Query. Reading Body inside the using block is
                // what keeps the returned object valid after the response is disposed.
                using (var _result = await operations.GetWithHttpMessagesAsync(id, apiVersion, null, cancellationToken).ConfigureAwait(false))
                {
                    // Body is the single node deserialized from the response. A status the
                    // operation does not accept is raised as an exception before this line is
                    // reached.
                    return _result.Body;
                }
            }

            /// <summary>
            /// Update the information for scene node with the given ID
            /// </summary>
            /// <remarks>
            /// Requires the xclient-identifier header to match the ID of the client who
            /// originally created the scene node
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='id'>
            /// </param>
            /// <param name='clientIdentifier'>
            /// </param>
            /// <param name='body'>
            /// </param>
            /// <param name='apiVersion'>
            /// </param>
            public static SceneNodeInfo Update(this ISceneNodes operations, int id, string clientIdentifier, SceneNodeInfo body, string apiVersion = default(string))
            {
                // Blocks until the update completes. A rejection caused by a mismatched
                // clientIdentifier is thrown to the caller, not returned.
                return operations.UpdateAsync(id, clientIdentifier, body, apiVersion).GetAwaiter().GetResult();
            }

            /// <summary>
            /// Update the information for scene node with the given ID
            /// </summary>
            /// <remarks>
            /// Requires the xclient-identifier header to match the ID of the client who
            /// originally created the scene node
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='id'>
            /// </param>
            /// <param name='clientIdentifier'>
            /// </param>
            /// <param name='body'>
            /// </param>
            /// <param name='apiVersion'>
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async Task<SceneNodeInfo> UpdateAsync(this ISceneNodes operations, int id, string clientIdentifier, SceneNodeInfo body, string apiVersion = default(string), CancellationToken cancellationToken = default(CancellationToken))
            {
                // The service accepts the update only when clientIdentifier matches the client
                // that created the node, so a mismatch surfaces here as an exception from the HTTP
                // layer rather than as a null body.
                using (var _result = await operations.UpdateWithHttpMessagesAsync(id, clientIdentifier, body, apiVersion, null, cancellationToken).ConfigureAwait(false))
                {
                    // Returns the node as stored after the update, which may differ from the body
                    // that was sent.
                    return _result.Body;
                }
            }

            /// <summary>
            /// Unregister a scene node from the list of available scene nodes
            /// </summary>
            /// <remarks>
            /// Delete the scene node with the given ID
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='id'>
            /// </param>
            /// <param name='clientIdentifier'>
            /// </param>
            /// <param name='apiVersion'>
            /// </param>
            public static void Delete(this ISceneNodes operations, int id, string clientIdentifier, string apiVersion = default(string))
            {
                // Blocks until the delete finishes. Nothing is returned, so success is signalled
                // only by the absence of an exception.
                operations.DeleteAsync(id, clientIdentifier, apiVersion).GetAwaiter().GetResult();
            }

            /// <summary>
            /// Unregister a scene node from the list of available scene nodes
            /// </summary>
            /// <remarks>
            /// Delete the scene node with the given ID
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='id'>
            /// </param>
            /// <param name='clientIdentifier'>
            /// </param>
            /// <param name='apiVersion'>
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async Task DeleteAsync(this ISceneNodes operations, int id, string clientIdentifier, string apiVersion = default(string), CancellationToken cancellationToken = default(CancellationToken))
            {
                (await operations.DeleteWithHttpMessagesAsync(id, clientIdentifier, apiVersion, null, cancellationToken).ConfigureAwait(false)).Dispose();
            }

    }
}
