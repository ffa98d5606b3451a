/*
 * Handle for a map-change subscription, ended through its Task-returning DisposeAsync.
 */
using System.Threading.Tasks;

namespace Ixdalin.MapView.Client
{
    public interface IMapChangeSubscription
    {
        Task DisposeAsync();
    }
}
