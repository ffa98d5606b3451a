using Microsoft.Rest;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Ixdalin.MapView.Client.Models
{
    /// <summary>
    /// Command type query response
    /// </summary>
    public partial class CommandTypeQueryResponse
    {
        /// <summary>
        /// Initializes a new instance of the CommandTypeQueryResponse class.
        /// </summary>
        public CommandTypeQueryResponse()
        {
        }

        /// <summary>
        /// Initializes a new instance of the CommandTypeQueryResponse class.
        /// </summary>
        public CommandTypeQueryResponse(IList<CommandType> results = default, string nextCursor = default)
        {
            // Pass NextCursor back to fetch the following page; null means there are no more
            // pages.
            Results = results;
            NextCursor = nextCursor;
        }

        /// <summary>
        /// Results
        /// </summary>
        [JsonProperty(PropertyName = "results")]
        public IList<CommandType> Results { get; set; }

        /// <summary>
        /// Next cursor token
        /// </summary>
        [JsonProperty(PropertyName = "nextCursor")]
        public string NextCursor { get; set; }
    }
}
