using Microsoft.Rest;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Ixdalin.MapView.Client.Models
{
    public partial class CommandContext
    {
        /// <summary>
        /// Initializes a new instance of the CommandContext class.
        /// </summary>
        public CommandContext()
        {
        }

        /// <summary>
        /// Initializes a new instance of the CommandContext class.
        /// </summary>
        public CommandContext(IDictionary<string, string> parameters = default)
        {
            // Parameters are free-form strings; their keys depend on the command type.
            Parameters = parameters;
        }

        [JsonProperty(PropertyName = "parameters")]
        public IDictionary<string, string> Parameters { get; set; }
    }
}
