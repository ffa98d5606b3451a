/*
 * Declares the configuration read that Configs implements with a GET, returning the response
 * together with its ConfigModel body.
 */
using Ixdalin.MapView.Client.Models;
using Microsoft.Rest;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Ixdalin.MapView.Client
{
    public interface IConfigs
    {
        /// <summary>
        /// The configuration that the service holds for clients.
        /// </summary>
        Task<HttpOperationResponse<ConfigModel>> GetWithHttpMessagesAsync(
            string apiVersion = null,
            Dictionary<string, List<string>> customHeaders = null,
            CancellationToken cancellationToken = default
        );
    }
}
