using Microsoft.Rest;
using Newtonsoft.Json;
using System;

namespace Ixdalin.MapView.Client.Models
{
    public partial class CommandStatus
    {
        /// <summary>
        /// Initializes a new instance of the CommandStatus class.
        /// </summary>
        public CommandStatus()
        {
        }

        /// <summary>
        /// Initializes a new instance of the CommandStatus class.
        /// </summary>
        public CommandStatus(bool canExecute, System.DateTimeOffset evaluatedOn, string commandTypeId = default, string reasonText = default, ReasonType? reasonType = default)
        {
            // CanExecute and EvaluatedOn are required, while the reason fields are optional.
            CommandTypeId = commandTypeId;
            ReasonText = reasonText;
            ReasonType = reasonType;
            CanExecute = canExecute;
            EvaluatedOn = evaluatedOn;
        }

        [JsonProperty(PropertyName = "commandTypeId")]
        public string CommandTypeId { get; set; }

        [JsonProperty(PropertyName = "reasonText")]
        public string ReasonText { get; set; }

        /// <summary>
        /// Null means no reason was given, which the service typically uses when CanExecute is
        /// true.
        /// </summary>
        [JsonProperty(PropertyName = "reasonType")]
        public ReasonType? ReasonType { get; set; }

        [JsonProperty(PropertyName = "canExecute")]
        public bool CanExecute { get; set; }

        /// <summary>
        /// Records when the status was computed, so the answer may be stale later.
        /// </summary>
        [JsonProperty(PropertyName = "evaluatedOn")]
        public System.DateTimeOffset EvaluatedOn { get; set; }

        /// <summary>
        /// Validate the object.
        /// </summary>
        /// <exception cref="ValidationException">
        /// Thrown if validation fails
        /// </exception>
        public virtual void Validate()
        {
        }
    }
}
