using Ixdalin.MapView.Client.Models;
using Microsoft.Rest;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Ixdalin.MapView.Client
{
    public interface IStateTypes
    {
        /// <summary>
        /// State types, filtered by domain and paged with limit and cursor.
        /// </summary>
        Task<HttpOperationResponse<StateTypeQueryResponse>> QueryWithHttpMessagesAsync(
            string domainId = null,
            int? limit = null,
            string cursor = null,
            string apiVersion = null,
            Dictionary<string, List<string>> customHeaders = null,
            CancellationToken cancellationToken = default
        );
    }
}
