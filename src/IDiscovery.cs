using Ixdalin.MapView.Client.Models;
using Microsoft.Rest;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Ixdalin.MapView.Client
{
    public interface IDiscovery
    {
        /// <summary>
        /// Addresses of the services that go with this one.
        /// </summary>
        Task<HttpOperationResponse<DiscoveryDocument>> GetWithHttpMessagesAsync(
            string apiVersion = null,
            Dictionary<string, List<string>> customHeaders = null,
            CancellationToken cancellationToken = default
        );
    }
}
