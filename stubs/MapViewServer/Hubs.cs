// Stand-in for the MapView server: the three SignalR hubs the client streams from.
using Ixdalin.MapView.Client.Models;
using Microsoft.AspNetCore.SignalR;
using System.Collections.Concurrent;
using System.Threading.Tasks;

namespace Ixdalin.MapView.Stub
{
    /// <summary>
    /// Pushes scene, scene node and scene image changes.
    /// </summary>
    public class MapHub : Hub
    {
    }

    /// <summary>
    /// Pushes every device state change.
    /// </summary>
    public class StateHub : Hub
    {
    }

    /// <summary>
    /// Pushes access events to each connection whose filter takes them.
    /// </summary>
    public class AccessEventHub : Hub
    {
        private readonly AccessEventFilters _filters;

        public AccessEventHub(AccessEventFilters filters)
        {
            _filters = filters;
        }

        public void SetFilter(AccessEventsFilterRequest filter)
        {
            _filters[Context.ConnectionId] = filter;
        }

        public override Task OnConnectedAsync()
        {
            _filters[Context.ConnectionId] = null;
            return base.OnConnectedAsync();
        }

        public override Task OnDisconnectedAsync(System.Exception? exception)
        {
            _filters.TryRemove(Context.ConnectionId, out _);
            return base.OnDisconnectedAsync(exception);
        }
    }

    /// <summary>
    /// The filter of each access event connection; null takes every event.
    /// </summary>
    public class AccessEventFilters : ConcurrentDictionary<string, AccessEventsFilterRequest?>
    {
        public static bool Takes(AccessEventsFilterRequest? filter, AccessEvent accessEvent)
        {
            return filter?.DeviceIds == null || filter.DeviceIds.Count == 0 || filter.DeviceIds.Contains(accessEvent.DeviceId);
        }
    }
}
