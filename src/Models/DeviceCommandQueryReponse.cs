using Microsoft.Rest;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Ixdalin.MapView.Client.Models
{
    public partial class DeviceCommandQueryReponse
    {
        /// <summary>
        /// Initializes a new instance of the DeviceCommandQueryReponse class.
        /// </summary>
        public DeviceCommandQueryReponse()
        {
        }

        /// <summary>
        /// Initializes a new instance of the DeviceCommandQueryReponse class.
        /// </summary>
        public DeviceCommandQueryReponse(IList<CommandStatus> results = default)
        {
            // Holds the command statuses evaluated for a device.
            Results = results;
        }

        [JsonProperty(PropertyName = "results")]
        public IList<CommandStatus> Results { get; set; }
    }
}
