/*
 * Live access-event subscription whose filter can be replaced; disposal is asynchronous.
 */
using Ixdalin.MapView.Client.Models;
using System;
using System.Threading.Tasks;

namespace Ixdalin.MapView.Client
{
    public interface IEventSubscription : IAsyncDisposable
    {
        Task SetFilterAsync(AccessEventsFilterRequest filter);
    }
}
