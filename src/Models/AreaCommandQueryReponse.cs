using Microsoft.Rest;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Ixdalin.MapView.Client.Models
{
    public partial class AreaCommandQueryReponse
    {
        /// <summary>
        /// Initializes a new instance of the AreaCommandQueryReponse class.
        /// </summary>
        public AreaCommandQueryReponse()
        {
        }

        /// <summary>
        /// Initializes a new instance of the AreaCommandQueryReponse class.
        /// </summary>
        public AreaCommandQueryReponse(IList<CommandStatus> results = default)
        {
            // Holds the command statuses evaluated for an area.
            Results = results;
        }

        /// <summary>
        /// Each entry says whether a command type can execute, and gives the reason if it cannot.
        /// </summary>
        [JsonProperty(PropertyName = "results")]
        public IList<CommandStatus> Results { get; set; }
    }
}
