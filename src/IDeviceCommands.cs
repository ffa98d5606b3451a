using Ixdalin.MapView.Client.Models;
using Microsoft.Rest;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Ixdalin.MapView.Client
{
    public interface IDeviceCommands
    {
        /// <summary>
        /// Whether each command of the device's type can run now.
        /// </summary>
        Task<HttpOperationResponse<DeviceCommandQueryReponse>> QueryWithHttpMessagesAsync(
            string deviceId,
            string apiVersion = null,
            Dictionary<string, List<string>> customHeaders = null,
            CancellationToken cancellationToken = default
        );
    }
}
