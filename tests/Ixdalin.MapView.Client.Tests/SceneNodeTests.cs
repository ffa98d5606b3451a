using Ixdalin.MapView.Client.Models;
using Microsoft.Rest;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Channels;
using System.Threading.Tasks;
using Xunit;

namespace Ixdalin.MapView.Client.Tests
{
    /// <summary>
    /// Scene nodes through SceneNodesExtensions, and their changes on the map stream.
    /// </summary>
    public class SceneNodeTests : StandInTests
    {
        /// <summary>
        /// The default name is what later assertions compare against, and passing null gives the
        /// nameless node that the validation test needs.
        /// </summary>
        private static SceneNodeInfo NewNode(string name = "Side Door")
        {
            return new SceneNodeInfo(0, 1, "door-2", "access", name, jsonProperties: "{\"x\":5}");
        }

        [Fact]
        public async Task NodesGoThroughCreateGetQueryUpdateAndDelete()
        {
            var created = await Client.SceneNodes.CreateAsync(Client.Id, NewNode());
            // The expected id 3 and the query result 1, 2, 3 rely on the default store already
            // holding nodes 1 and 2 in scene 1.
            Assert.Equal(3, created.Id);
            Assert.Equal("Side Door", (await Client.SceneNodes.GetAsync(created.Id)).Name);
            Assert.Equal(new[] { 1, 2, 3 }, (await Client.SceneNodes.QueryAsync(sceneId: 1)).SceneNodes.Select(n => n.Id));

            var updated = await Client.SceneNodes.UpdateAsync(created.Id, Client.Id, NewNode("Store Door"));
            Assert.Equal("Store Door", Client.SceneNodes.Get(created.Id).Name);
            Assert.Equal(created.Id, updated.Id);

            await Client.SceneNodes.DeleteAsync(created.Id, Client.Id);
            // After the delete, a get fails with HttpOperationException, and its response carries
            // the 404 status.
            var error = await Assert.ThrowsAsync<HttpOperationException>(() => Client.SceneNodes.GetAsync(created.Id));
            Assert.Equal(HttpStatusCode.NotFound, error.Response.StatusCode);
        }

        [Fact]
        public async Task OnlyTheCreatorMayChangeANode()
        {
            var created = await Client.SceneNodes.CreateAsync(Client.Id, NewNode());
            // The second client has an Id of its own, and passing that Id is what makes the update
            // and the delete below come back 403.
            using var other = await Server.ClientAsync();

            var update = await Assert.ThrowsAsync<HttpOperationException>(() => other.SceneNodes.UpdateAsync(created.Id, other.Id, NewNode("Taken")));
            var delete = await Assert.ThrowsAsync<HttpOperationException>(() => other.SceneNodes.DeleteAsync(created.Id, other.Id));

            Assert.Equal(HttpStatusCode.Forbidden, update.Response.StatusCode);
            Assert.Equal(HttpStatusCode.Forbidden, delete.Response.StatusCode);
            Assert.Equal("Side Door", (await Client.SceneNodes.GetAsync(created.Id)).Name);
        }

        [Fact]
        public async Task ANodeWithoutANameIsRefusedBeforeAnyRequest()
        {
            // Nothing listens on port 1, so any request sent would fail with a connection error,
            // and a ValidationException here shows the check ran first.
            Client.BaseUri = new Uri("http://127.0.0.1:1/");
            var error = await Assert.ThrowsAsync<ValidationException>(() => Client.SceneNodes.CreateAsync(Client.Id, NewNode(null)));
            Assert.Equal("Name", error.Target);
        }

        [Fact]
        public async Task TheMapStreamReportsEachNodeChangeThenItsScene()
        {
            var received = Channel.CreateUnbounded<MapChangeNotification>();
            // Notifications go into an unbounded channel so none is lost before the reads, and the
            // closing callback is ignored.
            var subscription = await Client.Maps.SubscribeAsync(n => received.Writer.WriteAsync(n).AsTask(), _ => Task.CompletedTask, CancellationToken.None);

            var node = await Client.SceneNodes.CreateAsync(Client.Id, NewNode());
            await Client.SceneNodes.UpdateAsync(node.Id, Client.Id, NewNode("Store Door"));
            await Client.SceneNodes.DeleteAsync(node.Id, Client.Id);

            using var timeout = new CancellationTokenSource(TimeSpan.FromSeconds(10));
            var changes = new List<MapChangeNotification>();
            // Six notifications are expected: each of the create, update and delete reports the
            // node change and then a Modified scene, giving indexes 1, 3 and 5 for the scene.
            for (int i = 0; i < 6; i++)
            {
                changes.Add(await received.Reader.ReadAsync(timeout.Token));
            }

            Assert.Equal(
                new[] { MapChangeAction.Added, MapChangeAction.Modified, MapChangeAction.Modified, MapChangeAction.Modified, MapChangeAction.Removed, MapChangeAction.Modified },
                changes.Select(c => c.Action));
            Assert.All(changes, c => Assert.Equal(Client.Id, c.Context["clientIdentifier"]));
            Assert.Equal("Store Door", Assert.IsType<SceneNodeInfo>(changes[2].Entity).Name);
            Assert.Contains(Assert.IsType<SceneInfo>(changes[1].Entity).SceneNodes, n => n.Id == node.Id);
            Assert.DoesNotContain(Assert.IsType<SceneInfo>(changes[5].Entity).SceneNodes, n => n.Id == node.Id);

            // After unsubscribing, a new create must not reach the channel, and the 300 ms wait
            // gives a stray notification time to arrive.
            await subscription.DisposeAsync();
            await Client.SceneNodes.CreateAsync(Client.Id, NewNode());
            await Task.Delay(300);
            Assert.False(received.Reader.TryRead(out _));
        }

        [Fact]
        public async Task TheMapStreamReportsItsClosing()
        {
            var closed = new TaskCompletionSource<Exception>();
            await Client.Maps.SubscribeAsync(_ => Task.CompletedTask, e => { closed.TrySetResult(e); return Task.CompletedTask; }, CancellationToken.None);

            // The replacement server is assigned before the old one is disposed, so the base class
            // later disposes a live server while the old one's shutdown closes the stream.
            var host = Server;
            Server = await StandIn.StartAsync();
            await host.DisposeAsync();

            // Assert.Same checks that the closing callback finished before the 10 second delay.
            Assert.Same(closed.Task, await Task.WhenAny(closed.Task, Task.Delay(TimeSpan.FromSeconds(10))));
        }
    }
}
