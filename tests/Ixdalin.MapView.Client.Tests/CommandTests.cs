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
    /// Commands, command statuses, device states and access events, with their live streams.
    /// </summary>
    public class CommandTests : StandInTests
    {
        /// <summary>
        /// Waits for the next pushed item. After ten seconds the token cancels and ReadAsync throws
        /// OperationCanceledException, so a push that never comes fails the test instead of hanging
        /// it.
        /// </summary>
        private static async Task<T> NextAsync<T>(Channel<T> channel)
        {
            using var timeout = new CancellationTokenSource(TimeSpan.FromSeconds(10));
            return await channel.Reader.ReadAsync(timeout.Token);
        }

        [Fact]
        public async Task ACommandChangesTheStateEverywhereItShows()
        {
            // Both subscriptions are made before the command runs, so the state change and the
            // access event it causes cannot be pushed before anyone listens.
            var states = Channel.CreateUnbounded<State>();
            var events = Channel.CreateUnbounded<AccessEvent>();
            var stateSubscription = await Client.States.SubscribeAsync(s => states.Writer.WriteAsync(s).AsTask(), null, CancellationToken.None);
            await using var eventSubscription = await Client.AccessEvents.SubscribeAsync(e => events.Writer.WriteAsync(e).AsTask());

            var result = (await Client.Commands.ExecuteWithHttpMessagesAsync("door-1", "unlock")).Body;

            Assert.True(result.Success);
            var state = await NextAsync(states);
            Assert.Equal(("door-1", "lockstate", "Unlocked"), (state.SourceId, state.TypeId, state.Value));
            var queried = (await Client.States.QueryWithHttpMessagesAsync(body: new StateQuery(new[] { "door-1" }, new[] { "lockstate" }))).Body;
            Assert.Equal("Unlocked", Assert.Single(queried.States).Value);
            var statuses = (await Client.DeviceCommands.QueryWithHttpMessagesAsync("door-1")).Body.Results.ToDictionary(s => s.CommandTypeId);
            // After the unlock, the statuses follow the new state: a second unlock is refused as
            // not valid for the device state, while lock becomes allowed.
            Assert.Equal((false, ReasonType.NotValidForDeviceState), (statuses["unlock"].CanExecute, statuses["unlock"].ReasonType));
            Assert.Equal((true, ReasonType.Allowed), (statuses["lock"].CanExecute, statuses["lock"].ReasonType));
            var latest = (await Client.AccessEvents.GetLatestWithHttpMessagesAsync()).Body;
            // The newest access event comes first in GetLatest, and the event pushed live must
            // carry the same Id as that first entry.
            Assert.Equal(("door-1", "Unlock", AccessEventCategory.Success), (latest[0].DeviceId, latest[0].EventTypeName, latest[0].Category));
            Assert.Equal(latest[0].Id, (await NextAsync(events)).Id);
            await stateSubscription.DisposeAsync();
        }

        [Fact]
        public async Task BulkCommandsGiveOneResultPerDeviceInOrder()
        {
            // The results must come back in the order the device ids are sent. The unknown
            // "nowhere" fails on its own, with 404 in its result, while both doors still lock.
            var results = (await Client.Commands.ExecuteBulkWithHttpMessagesAsync("lock", new BulkCommandContext(new[] { "door-2", "nowhere", "door-1" }))).Body;

            Assert.Equal(new bool[] { true, false, true }, results.Select(r => r.Success));
            Assert.Equal(404, results[1].Error.Code);
            var states = (await Client.States.QueryWithHttpMessagesAsync(body: new StateQuery(new[] { "door-2" }))).Body.States;
            Assert.Equal("Locked", Assert.Single(states).Value);
        }

        [Fact]
        public async Task ACommandTheTypeDoesNotOfferFails()
        {
            // A command the device's type does not offer comes back as a failed result carrying
            // 400, not as a thrown exception.
            var result = (await Client.Commands.ExecuteWithHttpMessagesAsync("cam-1", "lock")).Body;

            Assert.False(result.Success);
            Assert.Equal(400, result.Error.Code);
            // The test expects the latest access events to stay at two, so the refused command
            // adds none.
            Assert.Equal(2, (await Client.AccessEvents.GetLatestWithHttpMessagesAsync()).Body.Count);
        }

        [Fact]
        public async Task ALiveFilterKeepsOutOtherDevicesEvents()
        {
            var events = Channel.CreateUnbounded<AccessEvent>();
            var subscription = await Client.AccessEvents.SubscribeAsync(e => events.Writer.WriteAsync(e).AsTask());
            // With the filter set to door-2, the door-1 unlock below is held back from this
            // connection, so the first item read must be the door-2 event.
            await subscription.SetFilterAsync(new AccessEventsFilterRequest(deviceIds: new[] { "door-2" }));

            await Client.Commands.ExecuteWithHttpMessagesAsync("door-1", "unlock");
            await Client.Commands.ExecuteWithHttpMessagesAsync("door-2", "lock");

            Assert.Equal("door-2", (await NextAsync(events)).DeviceId);
            // A filter in the request body narrows GetLatest the same way; the expected order puts
            // the new Unlock before the older Access Granted.
            var latest = (await Client.AccessEvents.GetLatestWithHttpMessagesAsync(body: new AccessEventsFilterRequest(deviceIds: new[] { "door-1" }))).Body;
            Assert.Equal(new[] { "Unlock", "Access Granted" }, latest.Select(e => e.EventTypeName));

            await subscription.DisposeAsync();
            await Client.Commands.ExecuteWithHttpMessagesAsync("door-2", "unlock");
            // After disposal a further command must push nothing. The 300 ms pause gives a stray
            // push time to arrive before TryRead checks that the channel is still empty.
            await Task.Delay(300);
            Assert.False(events.Reader.TryRead(out _));
        }

        [Fact]
        public async Task StatesArePagedWithTheQuery()
        {
            // Limit 1 splits the lockstate states into one-item pages, and the first page's
            // NextCursor fetches the second. A null cursor on the second page means door-1 and
            // door-2 are all there is.
            var first = (await Client.States.QueryWithHttpMessagesAsync(body: new StateQuery(stateTypeIds: new[] { "lockstate" }, limit: 1))).Body;
            var second = (await Client.States.QueryWithHttpMessagesAsync(body: new StateQuery(stateTypeIds: new[] { "lockstate" }, limit: 1, cursor: first.NextCursor))).Body;

            Assert.Equal(new[] { "door-1", "door-2" }, first.States.Concat(second.States).Select(s => s.SourceId));
            Assert.Null(second.NextCursor);
        }

        [Fact]
        public async Task AreaCommandStatusesFollowTheAreaType()
        {
            // The statuses come from the area's type, here lockdown and release, both executable.
            // An unknown area gives no result but an HttpOperationException carrying 404.
            var statuses = (await Client.AreaCommands.QueryWithHttpMessagesAsync("area-lobby")).Body.Results;
            Assert.Equal(new[] { "lockdown", "release" }, statuses.Select(s => s.CommandTypeId));
            Assert.All(statuses, s => Assert.True(s.CanExecute));

            var error = await Assert.ThrowsAsync<HttpOperationException>(() => Client.AreaCommands.QueryWithHttpMessagesAsync("nowhere"));
            Assert.Equal(HttpStatusCode.NotFound, error.Response.StatusCode);
        }
    }
}
