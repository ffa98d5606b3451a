/*
 * Holds an area as a JSON model. Most properties have private setters, so only the constructor or
 * Newtonsoft deserialization, through the JsonProperty attributes, can fill them; DeviceIds is the
 * one publicly settable property. Validate enforces a single rule, a length cap on DomainId.
 */
using Microsoft.Rest;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Ixdalin.MapView.Client.Models
{
    public partial class Area
    {
        /// <summary>
        /// Initializes a new instance of the Area class.
        /// </summary>
        public Area()
        {
        }

        /// <summary>
        /// Initializes a new instance of the Area class.
        /// </summary>
        public Area(string id = default, string domainId = default, string name = default, string description = default, string parentAreaId = default, string parentDeviceId = default, string areaTypeId = default, IList<string> deviceIds = default, IList<string> capabilities = default, IList<string> tags = default, IDictionary<string, string> properties = default)
        {
            // Arguments are stored as given without checks, so the lists and dictionary are the
            // caller's own instances, not copies.
            Id = id;
            DomainId = domainId;
            Name = name;
            Description = description;
            ParentAreaId = parentAreaId;
            ParentDeviceId = parentDeviceId;
            AreaTypeId = areaTypeId;
            DeviceIds = deviceIds;
            Capabilities = capabilities;
            Tags = tags;
            Properties = properties;
        }

        [JsonProperty(PropertyName = "id")]
        public string Id { get; private set; }

        [JsonProperty(PropertyName = "domainId")]
        public string DomainId { get; private set; }

        [JsonProperty(PropertyName = "name")]
        public string Name { get; private set; }

        [JsonProperty(PropertyName = "description")]
        public string Description { get; private set; }

        [JsonProperty(PropertyName = "parentAreaId")]
        public string ParentAreaId { get; private set; }

        [JsonProperty(PropertyName = "parentDeviceId")]
        public string ParentDeviceId { get; private set; }

        [JsonProperty(PropertyName = "areaTypeId")]
        public string AreaTypeId { get; private set; }

        /// <summary>
        /// This is the only property here with a public setter, so it alone can be reassigned after
        /// construction.
        /// </summary>
        [JsonProperty(PropertyName = "deviceIds")]
        public IList<string> DeviceIds { get; set; }

        [JsonProperty(PropertyName = "capabilities")]
        public IList<string> Capabilities { get; private set; }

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
            // A null DomainId passes and only a non-null value is measured; Id and the other
            // strings have no length limit here.
            if (DomainId != null)
            {
                // Up to 8 characters are allowed: an 8-character DomainId passes, while a
                // 9-character one throws ValidationException naming DomainId with limit 8.
                if (DomainId.Length > 8)
                {
                    throw new ValidationException(ValidationRules.MaxLength, "DomainId", 8);
                }
            }
        }
    }
}
