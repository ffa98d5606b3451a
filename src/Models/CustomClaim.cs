using Microsoft.Rest;
using Newtonsoft.Json;
using System;

namespace Ixdalin.MapView.Client.Models
{
    public partial class CustomClaim
    {
        /// <summary>
        /// Initializes a new instance of the CustomClaim class.
        /// </summary>
        public CustomClaim()
        {
        }

        /// <summary>
        /// Initializes a new instance of the CustomClaim class.
        /// </summary>
        public CustomClaim(string type = default, string value = default)
        {
            // The claim type and value are left uninterpreted by this class.
            Type = type;
            Value = value;
        }

        [JsonProperty(PropertyName = "type")]
        public string Type { get; set; }

        [JsonProperty(PropertyName = "value")]
        public string Value { get; set; }
    }
}
