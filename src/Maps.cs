/*
 * Opens a SignalR hub connection on the client's mapstream route and turns scene messages into
 * MapChangeNotification callbacks. SubscribeAsync registers nine handlers, one for each entity
 * kind (scene, scene node, scene image) with each change action (Added, Modified, Removed), and
 * then starts the connection. Each handler checks its two received arguments and passes the
 * entity, the action and the context dictionary to onMapChange. Disposing the returned
 * subscription first unregisters every handler and then disposes the connection.
 */
using Ixdalin.MapView.Client.Models;
using Microsoft.AspNetCore.SignalR.Client;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Ixdalin.MapView.Client
{
    /// <inheritdoc/>
    public class Maps : IMaps
    {
        /// <summary>
        /// Joined to BaseUri as REST routes are, with a slash between them.
        /// </summary>
        private const string MapStreamPath = "mapstream";
        private readonly MapViewClient _client;

        public Maps(MapViewClient client)
        {
            _client = client ?? throw new ArgumentNullException(nameof(client));
        }

        /// <inheritdoc/>
        public async Task<IMapChangeSubscription> SubscribeAsync(
            Func<MapChangeNotification, Task> onMapChange,
            Func<Exception, Task> onClosed,
            CancellationToken cancellationToken)
        {
            // Checked before any connection is created, so a null callback leaves nothing behind
            // to dispose.
            if (onMapChange == null)
            {
                throw new ArgumentNullException(nameof(onMapChange));
            }

            HubConnection connection = _client.CreateHubConnection(MapStreamPath);

            // The Closed handler and hub methods are attached before the connection starts, so no
            // close or message is missed.
            if (onClosed != null)
            {
                // The caller's delegate is attached directly, so it receives whatever exception
                // the connection reports on close, which SignalR gives as null for a normal close.
                connection.Closed += onClosed;
            }

            // Holds the handles returned by each On call, so that disposal can remove all nine
            // handlers.
            List<IDisposable> channels = new List<IDisposable>();

            MapChangeAction[] changeActions = new MapChangeAction[] { MapChangeAction.Added, MapChangeAction.Modified, MapChangeAction.Removed };

            for (int i = 0; i < changeActions.Length; i++)
            {
                // Declared inside the loop, so each lambda captures the action of its own
                // iteration.
                MapChangeAction operation = changeActions[i];

                // The enum name becomes the hub method suffix, e.g. Added yields OnSceneInfoAdded,
                // OnSceneNodeInfoAdded and OnSceneImageInfoAdded.
                var operationName = operation.ToString();

                // The Type array tells SignalR how to deserialize the two incoming arguments
                // before the lambda receives them as an object array.
                channels.Add(
                    connection.On($"OnSceneInfo{operationName}",
                        new Type[] { typeof(SceneInfo), typeof(IDictionary<string, string>) },
                        (parameters) => OnSceneInfoChange(parameters, operation)));

                channels.Add(
                    connection.On($"OnSceneNodeInfo{operationName}",
                        new Type[] { typeof(SceneNodeInfo), typeof(IDictionary<string, string>) },
                        (parameters) => OnSceneNodeInfoChange(parameters, operation)));

                channels.Add(
                    connection.On($"OnSceneImageInfo{operationName}",
                        new Type[] { typeof(SceneImageInfo), typeof(IDictionary<string, string>) },
                        (parameters) => OnSceneImageInfoChange(parameters, operation)));
            }

            // The subscription is returned only after this start completes, so if the start
            // throws, the caller never receives the connection or its handlers.
            await MapViewClient.StartOrDisposeAsync(connection, cancellationToken).ConfigureAwait(false);

            // Order on dispose: handlers are unregistered first, and then the connection's
            // DisposeAsync task is returned to the caller.
            return new MapChangeSubscription(() =>
            {
                foreach (var channel in channels)
                {
                    channel.Dispose();
                }

                return connection.DisposeAsync();
            });

            // Drops the message without notice when there are fewer than two arguments or either
            // has the wrong type. Otherwise it awaits onMapChange, so an exception from the
            // callback propagates out of this handler's task.
            async Task OnSceneInfoChange(object[] parameters, MapChangeAction changeAction)
            {
                // Both the entity and the context are required.
                if (parameters == null || parameters.Length < 2)
                {
                    return;
                }

                // Expecting sceneInfo, sceneNodeInfo, imageInfo, etc
                if (parameters[0] is not SceneInfo sceneInfo)
                {
                    return;
                }

                // Expecting the context
                if (parameters[1] is not IDictionary<string, string> context)
                {
                    return;
                }

                var notification = new MapChangeNotification
                {
                    Context = context,
                    Action = changeAction,
                    Entity = sceneInfo
                };

                await onMapChange(notification);
            }

            // Same checks as OnSceneInfoChange, but the first argument must be a SceneNodeInfo.
            async Task OnSceneNodeInfoChange(object[] parameters, MapChangeAction changeAction)
            {
                if (parameters == null || parameters.Length < 2)
                {
                    return;
                }

                // Expecting sceneNodeInfo, sceneNodeInfo, imageInfo, etc
                if (parameters[0] is not SceneNodeInfo sceneNodeInfo)
                {
                    return;
                }

                // Expecting the context
                if (parameters[1] is not IDictionary<string, string> context)
                {
                    return;
                }

                var notification = new MapChangeNotification
                {
                    Context = context,
                    Action = changeAction,
                    Entity = sceneNodeInfo
                };

                await onMapChange(notification);
            }

            // Same checks again, with SceneImageInfo as the required entity type.
            async Task OnSceneImageInfoChange(object[] parameters, MapChangeAction changeAction)
            {
                if (parameters == null || parameters.Length < 2)
                {
                    return;
                }

                // Expecting sceneImageInfo, sceneNodeInfo, imageInfo, etc
                if (parameters[0] is not SceneImageInfo sceneImageInfo)
                {
                    return;
                }

                // Expecting the context
                if (parameters[1] is not IDictionary<string, string> context)
                {
                    return;
                }

                var notification = new MapChangeNotification
                {
                    Context = context,
                    Action = changeAction,
                    Entity = sceneImageInfo
                };

                await onMapChange(notification);
            }
        }
    }
}
