/*
 * Declares an area query filterable by domain and area type, returning the HTTP response wrapped
 * around an AreaQueryResponse.
 */
using Ixdalin.MapView.Client.Models;
using Microsoft.Rest;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Ixdalin.MapView.Client
{
    public interface IAreas
    {
        /// <summary>
        /// Every parameter is optional, so a call with no arguments compiles; limit is a nullable
        /// int.
        /// </summary>
        Task<HttpOperationResponse<AreaQueryResponse>> QueryWithHttpMessagesAsync(
            string domainId = null, 
            string areaTypeId = null, 
            int? limit = null, 
            string cursor = null, 
            string apiVersion = null, 
            Dictionary<string, List<string>> customHeaders = null, 
            CancellationToken cancellationToken = default
        );
    }
}
