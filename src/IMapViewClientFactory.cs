/*
 * Builds a client asynchronously from an API URI and an options callback.
 */
using System;
using System.Threading.Tasks;

namespace Ixdalin.MapView.Client
{
    public interface IMapViewClientFactory
    {
        Task<IMapViewClient> CreateAsync(Uri mapViewApiUri, Action<MapViewClientOptions> configure);
    }
}
