/*
 * Checks the client's paged queries and QueryAll helpers against a generated store larger than one
 * page. CreateStore makes Count items of each kind in domain SITE1, plus one "Other" item in
 * SITE2. A full result must therefore cross page boundaries and leave out the other domain. The
 * filter tests rely on the patterns that Type and Name give the indices.
 */
using Ixdalin.MapView.Client.Extensions;
using Ixdalin.MapView.Client.Models;
using Ixdalin.MapView.Stub;
using Microsoft.Rest;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using Xunit;

namespace Ixdalin.MapView.Client.Tests
{
    /// <summary>
    /// The paged queries against a store holding more than one page of each kind.
    /// </summary>
    public class QueryTests : StandInTests
    {
        private const int Count = MapViewConstants.QueryLimit + 30;

        protected override Store CreateStore()
        {
            var numbers = Enumerable.Range(0, Count).ToList();
            // Indices 0, 3, 6, ... are type-a and the rest are type-b; indices 0, 10, 20, ... get
            // names starting with North.
            string Type(int i) => i % 3 == 0 ? "type-a" : "type-b";
            string Name(int i) => i % 10 == 0 ? $"North Item {i}" : $"Item {i}";
            return new Store
            {
                Areas = numbers.Select(i => new Area($"area-{i}", "SITE1", Name(i), areaTypeId: Type(i)))
                    .Append(new Area("area-other", "SITE2", "Other")).ToList(),
                Devices = numbers.Select(i => new Device($"device-{i}", "SITE1", Name(i), deviceTypeId: Type(i)))
                    .Append(new Device("device-other", "SITE2", "Other")).ToList(),
                CommandTypes = numbers.Select(i => new CommandType($"command-{i}", "SITE1", Name(i), tags: new List<string> { Type(i) }))
                    .Append(new CommandType("command-other", "SITE2", "Other")).ToList(),
                EventTypes = numbers.Select(i => new EventType($"event-{i}", "SITE1", Name(i), tags: new List<string> { Type(i) }))
                    .Append(new EventType("event-other", "SITE2", "Other")).ToList(),
            };
        }

        [Fact]
        public async Task QueryAllFollowsTheCursorThroughEveryPage()
        {
            var expected = Enumerable.Range(0, Count).ToList();
            // The ids must come back complete and in store order, area-0 through area-(Count-1),
            // with area-other dropped by the SITE1 domain filter.
            Assert.Equal(expected.Select(i => $"area-{i}"), (await Client.Areas.QueryAllAsync("SITE1")).Select(a => a.Id));
            Assert.Equal(expected.Select(i => $"device-{i}"), (await Client.Devices.QueryAllAsync("SITE1")).Select(d => d.Id));
            Assert.Equal(expected.Select(i => $"command-{i}"), (await Client.CommandTypes.QueryAllAsync("SITE1")).Select(c => c.Id));
            Assert.Equal(expected.Select(i => $"event-{i}"), (await Client.EventTypes.QueryAllAsync("SITE1")).Select(e => e.Id));
        }

        [Fact]
        public async Task FiltersNarrowTheResult()
        {
            // The test expects Count / 3 + 1 type-a areas, the indices that Type marks as type-a;
            // the SITE2 area has no type and is filtered out by domain anyway.
            var areas = await Client.Areas.QueryAllAsync("SITE1", areaTypeId: "type-a");
            Assert.Equal(Count / 3 + 1, areas.Count());
            Assert.All(areas, a => Assert.Equal("type-a", a.AreaTypeId));

            var devices = await Client.Devices.QueryAllAsync("SITE1", name: "north");
            Assert.Equal(Count / 10, devices.Count());
            Assert.All(devices, d => Assert.StartsWith("North", d.Name));

            var commandTypes = await Client.CommandTypes.QueryAllAsync("SITE1", tag: "type-a");
            Assert.All(commandTypes, c => Assert.Contains("type-a", c.Tags));
            Assert.Equal(Count / 3 + 1, commandTypes.Count());
            // Id filters compare for equality, so "command-7" does not also pick up command-70 to
            // command-79; the same holds for event-4.
            Assert.Equal("command-7", Assert.Single(await Client.CommandTypes.QueryAllAsync("SITE1", cmdTypeId: "command-7")).Id);

            Assert.Equal("event-4", Assert.Single(await Client.EventTypes.QueryAllAsync("SITE1", eventTypeId: "event-4")).Id);
        }

        [Fact]
        public async Task QueryAllRejectsAnEmptyDomain()
        {
            // The test expects ArgumentNullException for an empty domain as well as for a null
            // one.
            await Assert.ThrowsAsync<ArgumentNullException>(() => Client.Areas.QueryAllAsync(""));
            await Assert.ThrowsAsync<ArgumentNullException>(() => Client.Devices.QueryAllAsync(null));
            await Assert.ThrowsAsync<ArgumentNullException>(() => Client.CommandTypes.QueryAllAsync(""));
            await Assert.ThrowsAsync<ArgumentNullException>(() => Client.EventTypes.QueryAllAsync(""));
        }

        [Fact]
        public async Task AnUnreadableCursorSurfacesAsItsStatus()
        {
            var error = await Assert.ThrowsAsync<HttpOperationException>(() => Client.Devices.QueryAsync(domainId: "SITE1", cursor: "not-a-position"));
            Assert.Equal(HttpStatusCode.BadRequest, error.Response.StatusCode);
        }
    }
}
