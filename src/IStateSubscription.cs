/*
 * Handle for a state subscription, ended by awaiting DisposeAsync.
 */
using System.Threading.Tasks;

namespace Ixdalin.MapView.Client
{
    public interface IStateSubscription
    {
        Task DisposeAsync();
    }
}
