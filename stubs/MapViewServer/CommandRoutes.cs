// Stand-in for the MapView server: commands, command statuses, device states and access events,
// with state changes and access events pushed on their streams.
using Ixdalin.MapView.Client;
using Ixdalin.MapView.Client.Models;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.SignalR;
using Microsoft.Extensions.DependencyInjection;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Ixdalin.MapView.Stub
{
    internal static class CommandRoutes
    {
        public static void Map(WebApplication app, Store store)
        {
            var states = app.Services.GetRequiredService<IHubContext<StateHub>>();
            var accessEvents = app.Services.GetRequiredService<IHubContext<AccessEventHub>>();
            var filters = app.Services.GetRequiredService<AccessEventFilters>();

            app.MapPost("/api/devices/{deviceId}/commands/{commandTypeId}", async (string deviceId, string commandTypeId) =>
                MapViewServer.Json(await ExecuteAsync(deviceId, commandTypeId)));

            app.MapPost("/api/commands/{commandTypeId}", async (string commandTypeId, HttpRequest request) =>
            {
                var body = await MapViewServer.ReadAsync<BulkCommandContext>(request);
                if (body?.DeviceIds == null)
                {
                    return Results.BadRequest();
                }

                var results = new List<CommandResult>();
                foreach (string deviceId in body.DeviceIds)
                {
                    results.Add(await ExecuteAsync(deviceId, commandTypeId));
                }

                return MapViewServer.Json(results);
            });

            app.MapGet("/api/devices/{deviceId}/commands", (string deviceId) =>
            {
                lock (store)
                {
                    var device = store.Devices.FirstOrDefault(d => d.Id == deviceId);
                    if (device == null)
                    {
                        return Results.NotFound();
                    }

                    var statuses = CommandTypeIds(store.DeviceTypes.FirstOrDefault(t => t.Id == device.DeviceTypeId)?.CommandTypeIds)
                        .Select(id => SetsStateItHas(device.Id, store.CommandTypes.FirstOrDefault(c => c.Id == id))
                            ? new CommandStatus(false, DateTimeOffset.UtcNow, id, "The device is already in the state this command sets.", ReasonType.NotValidForDeviceState)
                            : new CommandStatus(true, DateTimeOffset.UtcNow, id, reasonType: ReasonType.Allowed));
                    return MapViewServer.Json(new DeviceCommandQueryReponse(statuses.ToList()));
                }
            });

            app.MapGet("/api/areas/{areaId}/commands", (string areaId) =>
            {
                var area = store.Areas.FirstOrDefault(a => a.Id == areaId);
                if (area == null)
                {
                    return Results.NotFound();
                }

                var statuses = CommandTypeIds(store.AreaTypes.FirstOrDefault(t => t.Id == area.AreaTypeId)?.CommandTypeIds)
                    .Select(id => new CommandStatus(true, DateTimeOffset.UtcNow, id, reasonType: ReasonType.Allowed));
                return MapViewServer.Json(new AreaCommandQueryReponse(statuses.ToList()));
            });

            app.MapPost("/api/states/query", async (HttpRequest request) =>
            {
                var query = await MapViewServer.ReadAsync<StateQuery>(request) ?? new StateQuery();
                lock (store)
                {
                    var matching = store.States.Where(s => Among(query.SourceIds, s.SourceId) && Among(query.StateTypeIds, s.TypeId));
                    return MapViewServer.Page(matching, query.Limit, query.Cursor, (page, next) => new StateQueryResponse(page, next));
                }
            });

            app.MapPost("/api/accessevents/latest", async (HttpRequest request) =>
            {
                var filter = await MapViewServer.ReadAsync<AccessEventsFilterRequest>(request);
                lock (store)
                {
                    var latest = store.AccessEvents.Where(e => AccessEventFilters.Takes(filter, e))
                        .OrderByDescending(e => e.CreationTime).Take(MapViewConstants.QueryLimit);
                    return MapViewServer.Json(latest.ToList());
                }
            });

            // Runs a command when the device's type offers it: sets the state that the command type
            // names, and records an access event; each is pushed on its stream.
            async Task<CommandResult> ExecuteAsync(string deviceId, string commandTypeId)
            {
                State? state = null;
                AccessEvent accessEvent;
                lock (store)
                {
                    var device = store.Devices.FirstOrDefault(d => d.Id == deviceId);
                    var commandType = store.CommandTypes.FirstOrDefault(c => c.Id == commandTypeId);
                    if (device == null || commandType == null)
                    {
                        return Failure(StatusCodes.Status404NotFound, device == null ? $"Unknown device '{deviceId}'." : $"Unknown command type '{commandTypeId}'.");
                    }

                    if (!CommandTypeIds(store.DeviceTypes.FirstOrDefault(t => t.Id == device.DeviceTypeId)?.CommandTypeIds).Contains(commandTypeId))
                    {
                        return Failure(StatusCodes.Status400BadRequest, $"Device '{deviceId}' does not offer command '{commandTypeId}'.");
                    }

                    if (StateChange(commandType) is (string typeId, string value))
                    {
                        state = store.States.FirstOrDefault(s => s.SourceId == deviceId && s.TypeId == typeId);
                        if (state == null)
                        {
                            state = new State(DateTimeOffset.UtcNow, deviceId, typeId: typeId);
                            store.States.Add(state);
                        }

                        state.Value = value;
                        state.LastUpdated = DateTimeOffset.UtcNow;
                    }

                    accessEvent = new AccessEvent(DateTimeOffset.UtcNow, Guid.NewGuid(), AccessEventCategory.Success,
                        device.Id, device.Name, eventTypeName: commandType.Name);
                    store.AccessEvents.Add(accessEvent);
                }

                if (state != null)
                {
                    await states.Clients.All.SendAsync("OnDeviceState", state);
                }

                var takers = filters.Where(f => AccessEventFilters.Takes(f.Value, accessEvent)).Select(f => f.Key).ToList();
                await accessEvents.Clients.Clients(takers).SendAsync("OnAccessEvent", accessEvent);
                return new CommandResult(true);
            }

            bool SetsStateItHas(string deviceId, CommandType? commandType)
            {
                return StateChange(commandType) is (string typeId, string value)
                    && store.States.Any(s => s.SourceId == deviceId && s.TypeId == typeId && s.Value == value);
            }
        }

        private static CommandResult Failure(int code, string message)
        {
            return new CommandResult(false, new Error(code, message));
        }

        private static IEnumerable<string> CommandTypeIds(IList<string>? ids) => ids ?? Enumerable.Empty<string>();

        private static bool Among(IList<string>? ids, string? id) => ids == null || ids.Count == 0 || ids.Contains(id!);

        /// <summary>
        /// The state type and value that a command type sets, from its properties, or null.
        /// </summary>
        private static (string TypeId, string Value)? StateChange(CommandType? commandType)
        {
            var properties = commandType?.Properties;
            return properties != null && properties.TryGetValue("stateTypeId", out var typeId) && properties.TryGetValue("value", out var value)
                ? (typeId, value)
                : null;
        }
    }
}
