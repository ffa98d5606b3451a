/*
 * Declares a command-type query filterable by id, domain, name, category and tag, returning the
 * HTTP response wrapping a CommandTypeQueryResponse.
 */
using Ixdalin.MapView.Client.Models;
using Microsoft.Rest;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Ixdalin.MapView.Client
{
    public interface ICommandTypes
    {
        /// <summary>
        /// Each filter is optional, and customHeaders maps each header name to a list of values.
        /// </summary>
        Task<HttpOperationResponse<CommandTypeQueryResponse>> QueryWithHttpMessagesAsync(
            string id = null, 
            string domainId = null, 
            string name = null, 
            string category = null, 
            string tag = null, 
            int? limit = null, 
            string cursor = null, 
            string apiVersion = null,
            Dictionary<string, List<string>> customHeaders = null, 
            CancellationToken cancellationToken = default
        );
    }
}
