using Microsoft.Rest;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Ixdalin.MapView.Client.Models
{
    /// <summary>
    /// Command type
    /// </summary>
    public partial class CommandType
    {
        /// <summary>
        /// Initializes a new instance of the CommandType class.
        /// </summary>
        public CommandType()
        {
        }

        /// <summary>
        /// Initializes a new instance of the CommandType class.
        /// </summary>
        public CommandType(string id = default, string domainId = default, string name = default, string description = default, IList<string> tags = default, IDictionary<string, string> properties = default, IList<string> categories = default)
        {
            // Every property has a private setter and is filled only here or by deserialization.
            Id = id;
            DomainId = domainId;
            Name = name;
            Description = description;
            Tags = tags;
            Properties = properties;
            Categories = categories;
        }

        /// <summary>
        /// Command type id
        /// </summary>
        [JsonProperty(PropertyName = "id")]
        public string Id { get; private set; }

        /// <summary>
        /// Domain id
        /// </summary>
        [JsonProperty(PropertyName = "domainId")]
        public string DomainId { get; private set; }

        /// <summary>
        /// Name
        /// </summary>
        [JsonProperty(PropertyName = "name")]
        public string Name { get; private set; }

        /// <summary>
        /// Optional description
        /// </summary>
        [JsonProperty(PropertyName = "description")]
        public string Description { get; private set; }

        /// <summary>
        /// Tags
        /// </summary>
        [JsonProperty(PropertyName = "tags")]
        public IList<string> Tags { get; private set; }

        /// <summary>
        /// Optional properties
        /// </summary>
        [JsonProperty(PropertyName = "properties")]
        public IDictionary<string, string> Properties { get; private set; }

        /// <summary>
        /// Command type categories
        /// </summary>
        [JsonProperty(PropertyName = "categories")]
        public IList<string> Categories { get; private set; }

        /// <summary>
        /// Validate the object.
        /// </summary>
        /// <exception cref="ValidationException">
        /// Thrown if validation fails
        /// </exception>
        public virtual void Validate()
        {
            // Same limits as AreaType: Id at most 32 characters and DomainId at most 8, with null
            // skipped.
            if (Id != null)
            {
                if (Id.Length > 32)
                {
                    // A 32-character id passes; one more character throws.
                    throw new ValidationException(ValidationRules.MaxLength, "Id", 32);
                }
            }
            if (DomainId != null)
            {
                if (DomainId.Length > 8)
                {
                    throw new ValidationException(ValidationRules.MaxLength, "DomainId", 8);
                }
            }
        }
    }
}
