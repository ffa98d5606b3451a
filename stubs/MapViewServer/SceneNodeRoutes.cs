// Stand-in for the MapView server: scene nodes, owned by the client that created them, with each
// change pushed on the map stream.
using Ixdalin.MapView.Client.Models;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.SignalR;
using Microsoft.Extensions.DependencyInjection;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Ixdalin.MapView.Stub
{
    internal static class SceneNodeRoutes
    {
        private const string ClientIdentifierHeader = "xclient-identifier";

        public static void Map(WebApplication app, Store store)
        {
            var hub = app.Services.GetRequiredService<IHubContext<MapHub>>();

            app.MapGet("/api/scenenodes", (int? id, int? sceneId) =>
            {
                lock (store)
                {
                    var nodes = store.SceneNodes.Where(n => (id == null || n.Id == id) && (sceneId == null || n.SceneId == sceneId));
                    return MapViewServer.Json(new SceneNodeQueryResponse(nodes.ToList()));
                }
            });

            app.MapGet("/api/scenenodes/{id:int}", (int id) =>
            {
                lock (store)
                {
                    return store.SceneNodes.FirstOrDefault(n => n.Id == id) is { } node ? MapViewServer.Json(node) : Results.NotFound();
                }
            });

            app.MapPost("/api/scenenodes", async (HttpRequest request) =>
            {
                string? clientIdentifier = request.Headers[ClientIdentifierHeader].FirstOrDefault();
                var node = await MapViewServer.ReadAsync<SceneNodeInfo>(request);
                if (string.IsNullOrEmpty(clientIdentifier) || node == null)
                {
                    return Results.BadRequest();
                }

                lock (store)
                {
                    node.Id = store.SceneNodes.Select(n => n.Id).DefaultIfEmpty(0).Max() + 1;
                    store.SceneNodes.Add(node);
                    store.SceneNodeOwners[node.Id] = clientIdentifier;
                }

                await PushAsync("OnSceneNodeInfoAdded", node, clientIdentifier);
                return MapViewServer.Json(node);
            });

            app.MapPut("/api/scenenodes/{id:int}", async (int id, HttpRequest request) =>
            {
                string? clientIdentifier = request.Headers[ClientIdentifierHeader].FirstOrDefault();
                var node = await MapViewServer.ReadAsync<SceneNodeInfo>(request);
                lock (store)
                {
                    if (Refusal(id, clientIdentifier) is { } refusal)
                    {
                        return refusal;
                    }

                    if (node == null)
                    {
                        return Results.BadRequest();
                    }

                    node.Id = id;
                    store.SceneNodes[store.SceneNodes.FindIndex(n => n.Id == id)] = node;
                }

                await PushAsync("OnSceneNodeInfoModified", node, clientIdentifier!);
                return MapViewServer.Json(node);
            });

            app.MapDelete("/api/scenenodes/{id:int}", async (int id, HttpRequest request) =>
            {
                string? clientIdentifier = request.Headers[ClientIdentifierHeader].FirstOrDefault();
                SceneNodeInfo node;
                lock (store)
                {
                    if (Refusal(id, clientIdentifier) is { } refusal)
                    {
                        return refusal;
                    }

                    node = store.SceneNodes.First(n => n.Id == id);
                    store.SceneNodes.Remove(node);
                    store.SceneNodeOwners.Remove(id);
                }

                await PushAsync("OnSceneNodeInfoRemoved", node, clientIdentifier!);
                return Results.NoContent();
            });

            // 404 for an unknown node, 403 for any identifier but its creator's, else null.
            IResult? Refusal(int id, string? clientIdentifier)
            {
                if (!store.SceneNodes.Any(n => n.Id == id))
                {
                    return Results.NotFound();
                }

                return clientIdentifier == null || store.SceneNodeOwners.GetValueOrDefault(id) != clientIdentifier
                    ? Results.StatusCode(StatusCodes.Status403Forbidden)
                    : null;
            }

            // Pushes the node's change, then its scene as it now stands, with the author's identifier.
            async Task PushAsync(string method, SceneNodeInfo node, string clientIdentifier)
            {
                var context = new Dictionary<string, string> { ["clientIdentifier"] = clientIdentifier };
                await hub.Clients.All.SendAsync(method, node, context);
                SceneInfo? scene;
                lock (store)
                {
                    scene = store.CurrentScene(node.SceneId);
                }

                if (scene != null)
                {
                    await hub.Clients.All.SendAsync("OnSceneInfoModified", scene, context);
                }
            }
        }
    }
}
