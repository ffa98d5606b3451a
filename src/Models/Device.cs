/*
 * Holds a device as a JSON model. Unlike Area and AreaType, every property has a public setter, so
 * any value can change after construction or deserialization. Validate's only rule caps DomainId
 * at 8 characters.
 */
using Microsoft.Rest;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Ixdalin.MapView.Client.Models
{
    public partial class Device
    {
        /// <summary>
        /// Initializes a new instance of the Device class.
        /// </summary>
        public Device()
        {
        }

        /// <summary>
        /// Initializes a new instance of the Device class.
        /// </summary>
        public Device(string id = default, string domainId = default, string name = default, string description = default, string parentDeviceId = default, string parentAreaId = default, string deviceTypeId = default, IList<string> capabilities = default, IList<string> tags = default, IDictionary<string, string> properties = default)
        {
            // Each argument, null by default, goes straight into its property, and the list and
            // dictionary references are kept, not copied.
            Id = id;
            DomainId = domainId;
            Name = name;
            Description = description;
            ParentDeviceId = parentDeviceId;
            ParentAreaId = parentAreaId;
            DeviceTypeId = deviceTypeId;
            Capabilities = capabilities;
            Tags = tags;
            Properties = properties;
        }

        /// <summary>
        /// Validate applies no length check to Id, unlike AreaType's Id.
        /// </summary>
        [JsonProperty(PropertyName = "id")]
        public string Id { get; set; }

        [JsonProperty(PropertyName = "domainId")]
        public string DomainId { get; set; }

        [JsonProperty(PropertyName = "name")]
        public string Name { get; set; }

        [JsonProperty(PropertyName = "description")]
        public string Description { get; set; }

        [JsonProperty(PropertyName = "parentDeviceId")]
        public string ParentDeviceId { get; set; }

        /// <summary>
        /// ParentDeviceId and ParentAreaId are plain strings, and nothing here checks that they
        /// name existing entities.
        /// </summary>
        [JsonProperty(PropertyName = "parentAreaId")]
        public string ParentAreaId { get; set; }

        [JsonProperty(PropertyName = "deviceTypeId")]
        public string DeviceTypeId { get; set; }

        [JsonProperty(PropertyName = "capabilities")]
        public IList<string> Capabilities { get; set; }

        [JsonProperty(PropertyName = "tags")]
        public IList<string> Tags { get; set; }

        [JsonProperty(PropertyName = "properties")]
        public IDictionary<string, string> Properties { get; set; }

        /// <summary>
        /// Validate the object.
        /// </summary>
        /// <exception cref="ValidationException">
        /// Thrown if validation fails
        /// </exception>
        public virtual void Validate()
        {
            // A null DomainId is accepted, and only a non-null one is measured.
            if (DomainId != null)
            {
                // E.g. "ABCDEFGH" (8 characters) passes, while "ABCDEFGHI" (9) throws
                // ValidationException naming DomainId with limit 8.
                if (DomainId.Length > 8)
                {
                    throw new ValidationException(ValidationRules.MaxLength, "DomainId", 8);
                }
            }
        }
    }
}
