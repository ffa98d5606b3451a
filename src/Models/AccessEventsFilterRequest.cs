using Microsoft.Rest;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Ixdalin.MapView.Client.Models
{
    public partial class AccessEventsFilterRequest
    {
        /// <summary>
        /// Initializes a new instance of the AccessEventsFilterRequest class.
        /// </summary>
        public AccessEventsFilterRequest()
        {
        }

        /// <summary>
        /// Initializes a new instance of the AccessEventsFilterRequest class.
        /// </summary>
        public AccessEventsFilterRequest(string name = default, IList<string> deviceIds = default, bool? isActive = default)
        {
            // Every filter field is optional, and null fields are left to the service to
            // interpret.
            Name = name;
            DeviceIds = deviceIds;
            IsActive = isActive;
        }

        [JsonProperty(PropertyName = "name")]
        public string Name { get; set; }

        [JsonProperty(PropertyName = "deviceIds")]
        public IList<string> DeviceIds { get; set; }

        /// <summary>
        /// Nullable so that "not specified" stays distinct from false.
        /// </summary>
        [JsonProperty(PropertyName = "isActive")]
        public bool? IsActive { get; set; }
    }
}
