using Ixdalin.MapView.Client.Models;
using Microsoft.AspNetCore.SignalR.Client;
using System;
using System.Threading.Tasks;

namespace Ixdalin.MapView.Client
{
    /// <summary>
    /// Holds the access event connection; the filter is kept by the server for this connection.
    /// </summary>
    public class EventSubscription : IEventSubscription
    {
        private readonly HubConnection _connection;

        public EventSubscription(HubConnection connection)
        {
            _connection = connection ?? throw new ArgumentNullException(nameof(connection));
        }

        /// <inheritdoc />
        public Task SetFilterAsync(AccessEventsFilterRequest filter)
        {
            return _connection.InvokeAsync("SetFilter", filter);
        }

        /// <inheritdoc />
        public ValueTask DisposeAsync()
        {
            return _connection.DisposeAsync();
        }
    }
}
