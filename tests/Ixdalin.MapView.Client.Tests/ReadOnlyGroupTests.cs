using Microsoft.Rest;
using System;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using Xunit;

namespace Ixdalin.MapView.Client.Tests
{
    /// <summary>
    /// The read-only groups against the stand-in's data.json.
    /// </summary>
    public class ReadOnlyGroupTests : IAsyncLifetime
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

        [Fact]
        public async Task AreaTypesAreFilteredByDomain()
        {
            var response = await _client.AreaTypes.QueryWithHttpMessagesAsync("SITE2");
            Assert.Equal(new[] { "outdoor" }, response.Body.Results.Select(t => t.Id));
        }

        [Fact]
        public async Task DeviceTypesAreFilteredByDomain()
        {
            var response = await _client.DeviceTypes.QueryWithHttpMessagesAsync("SITE1");
            Assert.Equal(new[] { "door", "camera" }, response.Body.Results.Select(t => t.Id));
        }

        [Fact]
        public async Task StateTypesAreFilteredAndPaged()
        {
            var first = (await _client.StateTypes.QueryWithHttpMessagesAsync(limit: 2)).Body;
            Assert.Equal(new[] { "lockstate", "online" }, first.StateTypes.Select(t => t.Id));
            var second = (await _client.StateTypes.QueryWithHttpMessagesAsync(limit: 2, cursor: first.NextCursor)).Body;
            Assert.Equal("gatelock", Assert.Single(second.StateTypes).Id);
            Assert.Null(second.NextCursor);

            var site1 = (await _client.StateTypes.QueryWithHttpMessagesAsync("SITE1")).Body;
            Assert.Equal(new[] { "Locked", "Unlocked" }, site1.StateTypes[0].StateValueTypes.Select(v => v.Name));
            Assert.Equal(2, site1.StateTypes.Count);
        }

        [Fact]
        public async Task DivisionsComeFromTheStore()
        {
            var response = await _client.Divisions.QueryWithHttpMessagesAsync();
            Assert.Equal(new[] { "North", "South" }, response.Body.Results.Select(d => d.Name));
        }

        [Fact]
        public async Task ThreatLevelsComeFromTheStore()
        {
            var response = await _client.ThreatLevels.QueryWithHttpMessagesAsync();
            Assert.Equal(new int?[] { 1, 2 }, response.Body.Results.Select(t => t.Number));
        }

        [Fact]
        public async Task VersionComesFromTheStore()
        {
            var response = await _client.Version.GetWithHttpMessagesAsync();
            Assert.Equal("1.0.0", Assert.Single(response.Body.Results).ProductVersion);
        }

        [Fact]
        public async Task DiscoveryComesFromTheStore()
        {
            var response = await _client.Discovery.GetWithHttpMessagesAsync();
            Assert.EndsWith("/identity", response.Body.AuthorityUrl);
        }

        [Fact]
        public async Task ConfigsComeFromTheStore()
        {
            var response = await _client.Configs.GetWithHttpMessagesAsync();
            Assert.Equal(new[] { "door-1", "door-2" }, response.Body.DeviceIds);
        }

        [Fact]
        public async Task ClaimsAreThoseOfTheBearerToken()
        {
            string token = StandIn.Jwt(new { sub = "ada", scope = MapViewConstants.Scope, role = new[] { "operator", "viewer" } });
            using var client = await _standIn.ClientAsync(token);

            var claims = (await client.Claims.QueryWithHttpMessagesAsync()).Body.Results.Select(c => (c.Type, c.Value));

            Assert.Equal(new[] { ("sub", "ada"), ("scope", MapViewConstants.Scope), ("role", "operator"), ("role", "viewer") }, claims);
        }

        [Fact]
        public async Task ClaimsWithoutATokenAreUnauthorized()
        {
            using var client = await _standIn.ClientAsync(null);
            var error = await Assert.ThrowsAsync<HttpOperationException>(() => client.Claims.QueryWithHttpMessagesAsync());
            Assert.Equal(HttpStatusCode.Unauthorized, error.Response.StatusCode);
        }

        [Fact]
        public async Task PhotosBringTheHoldersImageOrNotFound()
        {
            var photo = (await _client.Photos.GetWithHttpMessagesAsync("ch-1")).Body;
            Assert.Equal(Convert.FromBase64String("/9j/4AAQSkZJRg=="), photo.Image);

            var error = await Assert.ThrowsAsync<HttpOperationException>(() => _client.Photos.GetWithHttpMessagesAsync("nobody"));
            Assert.Equal(HttpStatusCode.NotFound, error.Response.StatusCode);
        }

        [Fact]
        public async Task ScenesCarryTheirNodesAndImage()
        {
            var scenes = (await _client.Scenes.QueryWithHttpMessagesAsync()).Body.Scenes;
            Assert.Equal(new[] { 1, 2 }, scenes[0].SceneNodes.Select(n => n.Id));
            Assert.Equal("ground.png", scenes[0].SceneImage.FileName);
            Assert.Empty(scenes[1].SceneNodes);
            Assert.Null(scenes[1].SceneImage);
        }

        [Fact]
        public async Task SceneImagesAreFilteredByScene()
        {
            Assert.Equal(1, Assert.Single((await _client.SceneImages.QueryWithHttpMessagesAsync(1)).Body.SceneImages).SceneId);
            Assert.Empty((await _client.SceneImages.QueryWithHttpMessagesAsync(2)).Body.SceneImages);
        }
    }
}
