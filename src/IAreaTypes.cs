using Ixdalin.MapView.Client.Models;
using Microsoft.Rest;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Ixdalin.MapView.Client
{
    public interface IAreaTypes
    {
        /// <summary>
        /// Area types, all of them or those of one domain.
        /// </summary>
        Task<HttpOperationResponse<AreaTypeQueryResponse>> QueryWithHttpMessagesAsync(
            string domainId = null,
            string apiVersion = null,
            Dictionary<string, List<string>> customHeaders = null,
            CancellationToken cancellationToken = default
        );
    }
}
