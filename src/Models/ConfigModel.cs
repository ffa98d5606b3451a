using Microsoft.Rest;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Ixdalin.MapView.Client.Models
{
    public partial class ConfigModel
    {
        /// <summary>
        /// Initializes a new instance of the ConfigModel class.
        /// </summary>
        public ConfigModel()
        {
        }

        /// <summary>
        /// Initializes a new instance of the ConfigModel class.
        /// </summary>
        public ConfigModel(IList<string> deviceIds = default)
        {
            // Only a list of device ids is carried here.
            DeviceIds = deviceIds;
        }

        [JsonProperty(PropertyName = "deviceIds")]
        public IList<string> DeviceIds { get; set; }
    }
}
