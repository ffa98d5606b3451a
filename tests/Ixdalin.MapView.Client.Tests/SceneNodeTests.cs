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
    public class SceneNodeTests : IAsyncLifetime
    {
        private StandIn _standIn;
        private IMapViewClient _client;

        public async Task InitializeAsync()
        {
            _standIn = await StandIn.StartAsync();
            _client = await _standIn.ClientAsync();
        }

        public async Task DisposeAsync()
        {
            _client.Dispose();
            await _standIn.DisposeAsync();
        }

        private static SceneNodeInfo NewNode(string name = "Side Door")
        {
            return new SceneNodeInfo(0, 1, "door-2", "access", name, jsonProperties: "{\"x\":5}");
        }

        [Fact]
        public async Task NodesGoThroughCreateGetQueryUpdateAndDelete()
        {
            var created = await _client.SceneNodes.CreateAsync(_client.Id, NewNode());
            Assert.Equal(3, created.Id);
            Assert.Equal("Side Door", (await _client.SceneNodes.GetAsync(created.Id)).Name);
            Assert.Equal(new[] { 1, 2, 3 }, (await _client.SceneNodes.QueryAsync(sceneId: 1)).SceneNodes.Select(n => n.Id));

            var updated = await _client.SceneNodes.UpdateAsync(created.Id, _client.Id, NewNode("Store Door"));
            Assert.Equal("Store Door", _client.SceneNodes.Get(created.Id).Name);
            Assert.Equal(created.Id, updated.Id);

            await _client.SceneNodes.DeleteAsync(created.Id, _client.Id);
            var error = await Assert.ThrowsAsync<HttpOperationException>(() => _client.SceneNodes.GetAsync(created.Id));
            Assert.Equal(HttpStatusCode.NotFound, error.Response.StatusCode);
        }

        [Fact]
        public async Task OnlyTheCreatorMayChangeANode()
        {
            var created = await _client.SceneNodes.CreateAsync(_client.Id, NewNode());
            using var other = await _standIn.ClientAsync();

            var update = await Assert.ThrowsAsync<HttpOperationException>(() => other.SceneNodes.UpdateAsync(created.Id, other.Id, NewNode("Taken")));
            var delete = await Assert.ThrowsAsync<HttpOperationException>(() => other.SceneNodes.DeleteAsync(created.Id, other.Id));

            Assert.Equal(HttpStatusCode.Forbidden, update.Response.StatusCode);
            Assert.Equal(HttpStatusCode.Forbidden, delete.Response.StatusCode);
            Assert.Equal("Side Door", (await _client.SceneNodes.GetAsync(created.Id)).Name);
        }

        [Fact]
        public async Task ANodeWithoutANameIsRefusedBeforeAnyRequest()
        {
            _client.BaseUri = new Uri("http://127.0.0.1:1/");
            var error = await Assert.ThrowsAsync<ValidationException>(() => _client.SceneNodes.CreateAsync(_client.Id, NewNode(null)));
            Assert.Equal("Name", error.Target);
        }

        [Fact]
        public async Task TheMapStreamReportsEachNodeChangeThenItsScene()
        {
            var received = Channel.CreateUnbounded<MapChangeNotification>();
            var subscription = await _client.Maps.SubscribeAsync(n => received.Writer.WriteAsync(n).AsTask(), _ => Task.CompletedTask, CancellationToken.None);

            var node = await _client.SceneNodes.CreateAsync(_client.Id, NewNode());
            await _client.SceneNodes.UpdateAsync(node.Id, _client.Id, NewNode("Store Door"));
            await _client.SceneNodes.DeleteAsync(node.Id, _client.Id);

            using var timeout = new CancellationTokenSource(TimeSpan.FromSeconds(10));
            var changes = new List<MapChangeNotification>();
            for (int i = 0; i < 6; i++)
            {
                changes.Add(await received.Reader.ReadAsync(timeout.Token));
            }

            Assert.Equal(
                new[] { MapChangeAction.Added, MapChangeAction.Modified, MapChangeAction.Modified, MapChangeAction.Modified, MapChangeAction.Removed, MapChangeAction.Modified },
                changes.Select(c => c.Action));
            Assert.All(changes, c => Assert.Equal(_client.Id, c.Context["clientIdentifier"]));
            Assert.Equal("Store Door", Assert.IsType<SceneNodeInfo>(changes[2].Entity).Name);
            Assert.Contains(Assert.IsType<SceneInfo>(changes[1].Entity).SceneNodes, n => n.Id == node.Id);
            Assert.DoesNotContain(Assert.IsType<SceneInfo>(changes[5].Entity).SceneNodes, n => n.Id == node.Id);

            await subscription.DisposeAsync();
            await _client.SceneNodes.CreateAsync(_client.Id, NewNode());
            await Task.Delay(300);
            Assert.False(received.Reader.TryRead(out _));
        }

        [Fact]
        public async Task TheMapStreamReportsItsClosing()
        {
            var closed = new TaskCompletionSource<Exception>();
            await _client.Maps.SubscribeAsync(_ => Task.CompletedTask, e => { closed.TrySetResult(e); return Task.CompletedTask; }, CancellationToken.None);

            var host = _standIn;
            _standIn = await StandIn.StartAsync();
            await host.DisposeAsync();

            Assert.Same(closed.Task, await Task.WhenAny(closed.Task, Task.Delay(TimeSpan.FromSeconds(10))));
        }
    }
}
