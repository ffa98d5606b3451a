/*
 * Creates a MapViewClient from caller-filled MapViewClientOptions and returns it in an already
 * completed task; no network call is made.
 */
using Ixdalin.MapView.Client.Internal;
using System;
using System.Threading.Tasks;

namespace Ixdalin.MapView.Client
{
    /// <inheritdoc/>
    public class MapViewClientFactory : IMapViewClientFactory
    {
        /// <inheritdoc/>
        public Task<IMapViewClient> CreateAsync(Uri mapViewApiUri, Action<MapViewClientOptions> configure)
        {
            var options = new MapViewClientOptions();
            configure(options);
            // A null TokenProvider yields a client with no credentials and no hub token.
            var tokenProvider = options.TokenProvider == null ? null : new MapViewTokenProvider(options.TokenProvider);
            return Task.FromResult<IMapViewClient>(new MapViewClient(mapViewApiUri, tokenProvider));
        }
    }
}
