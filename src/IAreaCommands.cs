using Ixdalin.MapView.Client.Models;
using Microsoft.Rest;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Ixdalin.MapView.Client
{
    public interface IAreaCommands
    {
        /// <summary>
        /// Whether each command of the area's type can run now.
        /// </summary>
        Task<HttpOperationResponse<AreaCommandQueryReponse>> QueryWithHttpMessagesAsync(
            string areaId,
            string apiVersion = null,
            Dictionary<string, List<string>> customHeaders = null,
            CancellationToken cancellationToken = default
        );
    }
}
