/*
 * Declares the division list read that Divisions implements with one unfiltered GET, returning the
 * response and its DivisionQueryResponse body.
 */
using Ixdalin.MapView.Client.Models;
using Microsoft.Rest;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Ixdalin.MapView.Client
{
    public interface IDivisions
    {
        /// <summary>
        /// Every division of the site.
        /// </summary>
        Task<HttpOperationResponse<DivisionQueryResponse>> QueryWithHttpMessagesAsync(
            string apiVersion = null,
            Dictionary<string, List<string>> customHeaders = null,
            CancellationToken cancellationToken = default
        );
    }
}
