/*
 * Adapts a caller-supplied asynchronous token factory to two token-provider interfaces.
 * GetAccessTokenAsync returns the factory's string unchanged, and GetAuthenticationHeaderAsync
 * wraps that string in a Bearer authorization header, so the factory runs once per header.
 */
using Microsoft.Rest;
using System;
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;

namespace Ixdalin.MapView.Client.Internal
{
    public class MapViewTokenProvider : IAccessTokenProvider, ITokenProvider
    {
        private readonly Func<Task<string>> _tokenProvider;

        public MapViewTokenProvider(Func<Task<string>> tokenProvider)
        {
            _tokenProvider = tokenProvider ?? throw new ArgumentNullException(nameof(tokenProvider));
        }

        /// <inheritdoc />
        public async Task<AuthenticationHeaderValue> GetAuthenticationHeaderAsync(CancellationToken cancellationToken)
        {
            // The cancellation token is not passed on, so the factory runs to completion
            // regardless of it.
            string jwt = await GetAccessTokenAsync().ConfigureAwait(continueOnCapturedContext: false);
            return new AuthenticationHeaderValue("Bearer", jwt);
        }

        /// <inheritdoc />
        public Task<string> GetAccessTokenAsync()
        {
            return _tokenProvider();
        }
    }
}
