using Microsoft.Rest;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Ixdalin.MapView.Client.Models
{
    /// <summary>
    /// Device query response
    /// </summary>
    public partial class DeviceQueryResponse
    {
        /// <summary>
        /// Initializes a new instance of the DeviceQueryResponse class.
        /// </summary>
        public DeviceQueryResponse()
        {
        }

        /// <summary>
        /// Initializes a new instance of the DeviceQueryResponse class.
        /// </summary>
        public DeviceQueryResponse(IList<Device> results = default, string nextCursor = default)
        {
            // A null NextCursor marks the final page.
            Results = results;
            NextCursor = nextCursor;
        }

        /// <summary>
        /// Results
        /// </summary>
        [JsonProperty(PropertyName = "results")]
        public IList<Device> Results { get; set; }

        /// <summary>
        /// Next cursor token
        /// </summary>
        [JsonProperty(PropertyName = "nextCursor")]
        public string NextCursor { get; set; }
    }
}
