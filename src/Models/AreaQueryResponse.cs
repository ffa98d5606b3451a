using Microsoft.Rest;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Ixdalin.MapView.Client.Models
{
    /// <summary>
    /// Area query response
    /// </summary>
    public partial class AreaQueryResponse
    {
        /// <summary>
        /// Initializes a new instance of the AreaQueryResponse class.
        /// </summary>
        public AreaQueryResponse()
        {
        }

        /// <summary>
        /// Initializes a new instance of the AreaQueryResponse class.
        /// </summary>
        public AreaQueryResponse(IList<Area> results = default, string nextCursor = default)
        {
            // A null NextCursor marks the last page of results.
            Results = results;
            NextCursor = nextCursor;
        }

        /// <summary>
        /// Results
        /// </summary>
        [JsonProperty(PropertyName = "results")]
        public IList<Area> Results { get; set; }

        /// <summary>
        /// Next cursor token
        /// </summary>
        [JsonProperty(PropertyName = "nextCursor")]
        public string NextCursor { get; set; }
    }
}
