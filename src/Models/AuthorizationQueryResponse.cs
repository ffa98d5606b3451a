using Microsoft.Rest;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Ixdalin.MapView.Client.Models
{
    public partial class AuthorizationQueryResponse
    {
        /// <summary>
        /// Initializes a new instance of the AuthorizationQueryResponse class.
        /// </summary>
        public AuthorizationQueryResponse()
        {
        }

        /// <summary>
        /// Initializes a new instance of the AuthorizationQueryResponse class.
        /// </summary>
        public AuthorizationQueryResponse(IList<CustomClaim> results = default)
        {
            // Each claim is a plain type/value pair.
            Results = results;
        }

        [JsonProperty(PropertyName = "results")]
        public IList<CustomClaim> Results { get; set; }
    }
}
