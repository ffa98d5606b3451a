/*
 * Holds an area type as a JSON model. The constructor copies each optional argument into a
 * property, and Newtonsoft fills the privately set properties on deserialization through their
 * JsonProperty attributes. Id is the one property with a public setter. Validate caps Id at 32
 * characters and DomainId at 8, checking Id first.
 */
using Microsoft.Rest;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Ixdalin.MapView.Client.Models
{
    public partial class AreaType
    {
        /// <summary>
        /// Initializes a new instance of the AreaType class.
        /// </summary>
        public AreaType()
        {
        }

        /// <summary>
        /// Initializes a new instance of the AreaType class.
        /// </summary>
        public AreaType(string id = default, string domainId = default, string name = default, string description = default, string areaFamily = default, IList<string> eventTypeIds = default, IList<string> stateTypeIds = default, IList<string> commandTypeIds = default, IList<string> categories = default, IList<string> tags = default, IDictionary<string, string> properties = default)
        {
            // Values are stored as given. Every argument defaults to null, so an instance built
            // with no arguments passes both validation rules.
            Id = id;
            DomainId = domainId;
            Name = name;
            Description = description;
            AreaFamily = areaFamily;
            EventTypeIds = eventTypeIds;
            StateTypeIds = stateTypeIds;
            CommandTypeIds = commandTypeIds;
            Categories = categories;
            Tags = tags;
            Properties = properties;
        }

        /// <summary>
        /// Because this setter is public, an Id assigned after construction is still subject to the
        /// 32-character check in Validate.
        /// </summary>
        [JsonProperty(PropertyName = "id")]
        public string Id { get; set; }

        [JsonProperty(PropertyName = "domainId")]
        public string DomainId { get; private set; }

        [JsonProperty(PropertyName = "name")]
        public string Name { get; private set; }

        [JsonProperty(PropertyName = "description")]
        public string Description { get; private set; }

        [JsonProperty(PropertyName = "areaFamily")]
        public string AreaFamily { get; private set; }

        [JsonProperty(PropertyName = "eventTypeIds")]
        public IList<string> EventTypeIds { get; private set; }

        [JsonProperty(PropertyName = "stateTypeIds")]
        public IList<string> StateTypeIds { get; private set; }

        [JsonProperty(PropertyName = "commandTypeIds")]
        public IList<string> CommandTypeIds { get; private set; }

        [JsonProperty(PropertyName = "categories")]
        public IList<string> Categories { get; private set; }

        [JsonProperty(PropertyName = "tags")]
        public IList<string> Tags { get; private set; }

        [JsonProperty(PropertyName = "properties")]
        public IDictionary<string, string> Properties { get; private set; }

        /// <summary>
        /// Validate the object.
        /// </summary>
        /// <exception cref="ValidationException">
        /// Thrown if validation fails
        /// </exception>
        public virtual void Validate()
        {
            // A null Id passes, and only a non-null value is measured.
            if (Id != null)
            {
                // Length 32 passes and 33 throws, e.g. a 33-character id raises
                // ValidationException(MaxLength, "Id", 32).
                if (Id.Length > 32)
                {
                    throw new ValidationException(ValidationRules.MaxLength, "Id", 32);
                }
            }
            // This check runs only when Id has passed, so an object with both fields too long
            // reports only the Id error.
            if (DomainId != null)
            {
                // This is the same rule Area and Device apply to DomainId: at most 8 characters.
                if (DomainId.Length > 8)
                {
                    throw new ValidationException(ValidationRules.MaxLength, "DomainId", 8);
                }
            }
        }
    }
}
