/*
 * Declares the photo read for one credential holder. The id is required; the api version, headers
 * and cancellation token are optional; the response carries a CredentialHolderPhoto body.
 */
using Ixdalin.MapView.Client.Models;
using Microsoft.Rest;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Ixdalin.MapView.Client
{
    public interface IPhotos
    {
        /// <summary>
        /// The photo of a credential holder.
        /// </summary>
        Task<HttpOperationResponse<CredentialHolderPhoto>> GetWithHttpMessagesAsync(
            string credentialHolderId,
            string apiVersion = null,
            Dictionary<string, List<string>> customHeaders = null,
            CancellationToken cancellationToken = default
        );
    }
}
