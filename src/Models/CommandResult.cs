using Microsoft.Rest;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Ixdalin.MapView.Client.Models
{
    public partial class CommandResult
    {
        /// <summary>
        /// Initializes a new instance of the CommandResult class.
        /// </summary>
        public CommandResult()
        {
        }

        /// <summary>
        /// Initializes a new instance of the CommandResult class.
        /// </summary>
        public CommandResult(bool success, Error error = default, IDictionary<string, string> payload = default)
        {
            // Success is a required argument; Error and Payload are optional.
            Success = success;
            Error = error;
            Payload = payload;
        }

        [JsonProperty(PropertyName = "success")]
        public bool Success { get; set; }

        [JsonProperty(PropertyName = "error")]
        public Error Error { get; set; }

        [JsonProperty(PropertyName = "payload")]
        public IDictionary<string, string> Payload { get; set; }

        /// <summary>
        /// Validate the object.
        /// </summary>
        /// <exception cref="ValidationException">
        /// Thrown if validation fails
        /// </exception>
        public virtual void Validate()
        {
            // A missing Error skips nested validation, so a success result with no error
            // validates.
            if (Error != null)
            {
                // Validation problems in the nested error surface as this result's
                // ValidationException.
                Error.Validate();
            }
        }
    }
}
