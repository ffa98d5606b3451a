/*
 * Map-change push subscription; unlike access events, onClosed and the cancellation token have no
 * defaults.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Ixdalin.MapView.Client
{
    public interface IMaps
    {
        Task<IMapChangeSubscription> SubscribeAsync(
            Func<MapChangeNotification, Task> onMapChange,
            Func<Exception, Task> onClosed,
            CancellationToken cancellationToken);
    }
}
