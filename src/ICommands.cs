using Ixdalin.MapView.Client.Models;
using Microsoft.Rest;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Ixdalin.MapView.Client
{
    public interface ICommands
    {
        /// <summary>
        /// Executes a command on one device; a command that can't run gives a failed result.
        /// </summary>
        Task<HttpOperationResponse<CommandResult>> ExecuteWithHttpMessagesAsync(
            string deviceId,
            string commandTypeId,
            CommandContext body = null,
            string apiVersion = null,
            Dictionary<string, List<string>> customHeaders = null,
            CancellationToken cancellationToken = default
        );

        /// <summary>
        /// Executes a command on several devices, one result per device id in order.
        /// </summary>
        Task<HttpOperationResponse<IList<CommandResult>>> ExecuteBulkWithHttpMessagesAsync(
            string commandTypeId,
            BulkCommandContext body,
            string apiVersion = null,
            Dictionary<string, List<string>> customHeaders = null,
            CancellationToken cancellationToken = default
        );
    }
}
