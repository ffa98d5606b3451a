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
    public class ReadOnlyGroupTests : StandInTests
    {
        [Fact]
        public async Task AreaTypesAreFilteredByDomain()
        {
            var response = await Client.AreaTypes.QueryWithHttpMessagesAsync("SITE2");
            Assert.Equal(new[] { "outdoor" }, response.Body.Results.Select(t => t.Id));
        }

        [Fact]
        public async Task DeviceTypesAreFilteredByDomain()
        {
            var response = await Client.DeviceTypes.QueryWithHttpMessagesAsync("SITE1");
            Assert.Equal(new[] { "door", "camera" }, response.Body.Results.Select(t => t.Id));
        }

        [Fact]
        public async Task StateTypesAreFilteredAndPaged()
        {
            // With no domain and limit 2, the first page holds positions 0 and 1 and its cursor is
            // "2". The second page holds only gatelock, and because its end, 3, reaches the list's
            // length, its NextCursor is null.
            var first = (await Client.StateTypes.QueryWithHttpMessagesAsync(limit: 2)).Body;
            Assert.Equal(new[] { "lockstate", "online" }, first.StateTypes.Select(t => t.Id));
            var second = (await Client.StateTypes.QueryWithHttpMessagesAsync(limit: 2, cursor: first.NextCursor)).Body;
            Assert.Equal("gatelock", Assert.Single(second.StateTypes).Id);
            Assert.Null(second.NextCursor);

            // Filtered to SITE1 and with no limit, both of that domain's state types come back in
            // one page.
            var site1 = (await Client.StateTypes.QueryWithHttpMessagesAsync("SITE1")).Body;
            Assert.Equal(new[] { "Locked", "Unlocked" }, site1.StateTypes[0].StateValueTypes.Select(v => v.Name));
            Assert.Equal(2, site1.StateTypes.Count);
        }

        [Fact]
        public async Task DivisionsComeFromTheStore()
        {
            var response = await Client.Divisions.QueryWithHttpMessagesAsync();
            Assert.Equal(new[] { "North", "South" }, response.Body.Results.Select(d => d.Name));
        }

        [Fact]
        public async Task ThreatLevelsComeFromTheStore()
        {
            var response = await Client.ThreatLevels.QueryWithHttpMessagesAsync();
            Assert.Equal(new int?[] { 1, 2 }, response.Body.Results.Select(t => t.Number));
        }

        [Fact]
        public async Task VersionComesFromTheStore()
        {
            var response = await Client.Version.GetWithHttpMessagesAsync();
            Assert.Equal("1.0.0", Assert.Single(response.Body.Results).ProductVersion);
        }

        [Fact]
        public async Task DiscoveryComesFromTheStore()
        {
            var response = await Client.Discovery.GetWithHttpMessagesAsync();
            Assert.EndsWith("/identity", response.Body.AuthorityUrl);
        }

        [Fact]
        public async Task ConfigsComeFromTheStore()
        {
            var response = await Client.Configs.GetWithHttpMessagesAsync();
            Assert.Equal(new[] { "door-1", "door-2" }, response.Body.DeviceIds);
        }

        [Fact]
        public async Task ClaimsAreThoseOfTheBearerToken()
        {
            // The role array in the token is expected back as two role claims, in array order,
            // after sub and scope.
            string token = StandIn.Jwt(new { sub = "ada", scope = MapViewConstants.Scope, role = new[] { "operator", "viewer" } });
            // Builds a separate client carrying this token, disposed at the end of the test.
            using var client = await Server.ClientAsync(token);

            var claims = (await client.Claims.QueryWithHttpMessagesAsync()).Body.Results.Select(c => (c.Type, c.Value));

            Assert.Equal(new[] { ("sub", "ada"), ("scope", MapViewConstants.Scope), ("role", "operator"), ("role", "viewer") }, claims);
        }

        [Fact]
        public async Task ClaimsWithoutATokenAreUnauthorized()
        {
            // A client with no token must get 401 from the claims route.
            using var client = await Server.ClientAsync(null);
            var error = await Assert.ThrowsAsync<HttpOperationException>(() => client.Claims.QueryWithHttpMessagesAsync());
            Assert.Equal(HttpStatusCode.Unauthorized, error.Response.StatusCode);
        }

        [Fact]
        public async Task PhotosBringTheHoldersImageOrNotFound()
        {
            var photo = (await Client.Photos.GetWithHttpMessagesAsync("ch-1")).Body;
            Assert.Equal(Convert.FromBase64String("/9j/4AAQSkZJRg=="), photo.Image);

            var error = await Assert.ThrowsAsync<HttpOperationException>(() => Client.Photos.GetWithHttpMessagesAsync("nobody"));
            Assert.Equal(HttpStatusCode.NotFound, error.Response.StatusCode);
        }

        [Fact]
        public async Task ScenesCarryTheirNodesAndImage()
        {
            var scenes = (await Client.Scenes.QueryWithHttpMessagesAsync()).Body.Scenes;
            Assert.Equal(new[] { 1, 2 }, scenes[0].SceneNodes.Select(n => n.Id));
            Assert.Equal("ground.png", scenes[0].SceneImage.FileName);
            Assert.Empty(scenes[1].SceneNodes);
            Assert.Null(scenes[1].SceneImage);
        }

        [Fact]
        public async Task SceneImagesAreFilteredByScene()
        {
            // The scene id filter compares for equality; scene 2 has no image, so its list is
            // empty.
            Assert.Equal(1, Assert.Single((await Client.SceneImages.QueryWithHttpMessagesAsync(1)).Body.SceneImages).SceneId);
            Assert.Empty((await Client.SceneImages.QueryWithHttpMessagesAsync(2)).Body.SceneImages);
        }
    }
}
