using Microsoft.Rest;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Ixdalin.MapView.Client.Models
{
    public partial class BulkCommandContext
    {
        /// <summary>
        /// Initializes a new instance of the BulkCommandContext class.
        /// </summary>
        public BulkCommandContext()
        {
        }

        /// <summary>
        /// Initializes a new instance of the BulkCommandContext class.
        /// </summary>
        public BulkCommandContext(IList<string> deviceIds = default, IDictionary<string, string> parameters = default)
        {
            // A single parameter set is applied to every listed device.
            DeviceIds = deviceIds;
            Parameters = parameters;
        }

        /// <summary>
        /// Null and empty device lists are sent as they are, with no client-side check.
        /// </summary>
        [JsonProperty(PropertyName = "deviceIds")]
        public IList<string> DeviceIds { get; set; }

        [JsonProperty(PropertyName = "parameters")]
        public IDictionary<string, string> Parameters { get; set; }
    }
}
