using Microsoft.Rest;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Ixdalin.MapView.Client.Models
{
    /// <summary>
    /// Area type query response
    /// </summary>
    public partial class AreaTypeQueryResponse
    {
        /// <summary>
        /// Initializes a new instance of the AreaTypeQueryResponse class.
        /// </summary>
        public AreaTypeQueryResponse()
        {
        }

        /// <summary>
        /// Initializes a new instance of the AreaTypeQueryResponse class.
        /// </summary>
        public AreaTypeQueryResponse(IList<AreaType> results = default)
        {
            // This response has no cursor, so all area types arrive in a single response.
            Results = results;
        }

        /// <summary>
        /// Results
        /// </summary>
        [JsonProperty(PropertyName = "results")]
        public IList<AreaType> Results { get; set; }
    }
}
