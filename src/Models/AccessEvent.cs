/*
 * Holds one access event as a JSON model and converts its category enum to and from fixed strings.
 * Newtonsoft attributes map each AccessEvent property to a camel-case JSON name. CreationTime is
 * the only non-nullable value and the only required constructor argument, and the rest default to
 * null. Validate checks nothing. The extension class turns AccessEventCategory, nullable or plain,
 * into its name string and parses that string back, with null standing for any unknown value.
 */
using Newtonsoft.Json;
using System;
using System.Runtime;
using Microsoft.Rest;

namespace Ixdalin.MapView.Client.Models
{
    /// <summary>
    /// Access Event
    /// </summary>
    public partial class AccessEvent
    {
        /// <summary>
        /// Initializes a new instance of the AccessEvent class.
        /// </summary>
        public AccessEvent()
        {
        }

        /// <summary>
        /// Initializes a new instance of the AccessEvent class.
        /// </summary>
        public AccessEvent(System.DateTimeOffset creationTime, System.Guid? id = default, AccessEventCategory? category = default, string deviceId = default, string deviceName = default, string deviceDivisionId = default, string deviceGroup = default, string eventTypeName = default, string credentialHolderId = default, string credentialHolderFirstName = default, string credentialHolderLastName = default, string credentialHolderDivisionId = default, string credentialNumber = default, string credentialDivisionId = default, string companyName = default, string companyDivisionId = default, string department = default)
        {
            // Each argument is copied into its property without checks, and omitted optional
            // arguments leave the property null.
            Id = id;
            // Category stays null when omitted rather than becoming None, so null and None are
            // distinct states.
            Category = category;
            // This is the one argument with no default. An event built this way always has a real
            // time, while the parameterless constructor leaves CreationTime at
            // default(DateTimeOffset), which equals DateTimeOffset.MinValue.
            CreationTime = creationTime;
            DeviceId = deviceId;
            DeviceName = deviceName;
            DeviceDivisionId = deviceDivisionId;
            DeviceGroup = deviceGroup;
            EventTypeName = eventTypeName;
            CredentialHolderId = credentialHolderId;
            CredentialHolderFirstName = credentialHolderFirstName;
            CredentialHolderLastName = credentialHolderLastName;
            CredentialHolderDivisionId = credentialHolderDivisionId;
            CredentialNumber = credentialNumber;
            CredentialDivisionId = credentialDivisionId;
            CompanyName = companyName;
            CompanyDivisionId = companyDivisionId;
            Department = department;
        }

        /// <summary>
        /// Access event id
        /// </summary>
        [JsonProperty(PropertyName = "id")]
        public System.Guid? Id { get; set; }

        /// <summary>
        /// Access event category
        /// </summary>
        [JsonProperty(PropertyName = "category")]
        public AccessEventCategory? Category { get; set; }

        /// <summary>
        /// Creation time
        /// </summary>
        [JsonProperty(PropertyName = "creationTime")]
        public System.DateTimeOffset CreationTime { get; set; }

        /// <summary>
        /// Device id
        /// </summary>
        [JsonProperty(PropertyName = "deviceId")]
        public string DeviceId { get; set; }

        /// <summary>
        /// Device name
        /// </summary>
        [JsonProperty(PropertyName = "deviceName")]
        public string DeviceName { get; set; }

        /// <summary>
        /// Device division id
        /// </summary>
        [JsonProperty(PropertyName = "deviceDivisionId")]
        public string DeviceDivisionId { get; set; }

        /// <summary>
        /// Device group
        /// </summary>
        [JsonProperty(PropertyName = "deviceGroup")]
        public string DeviceGroup { get; set; }

        /// <summary>
        /// Event type name
        /// </summary>
        [JsonProperty(PropertyName = "eventTypeName")]
        public string EventTypeName { get; set; }

        /// <summary>
        /// Credential holder id
        /// </summary>
        [JsonProperty(PropertyName = "credentialHolderId")]
        public string CredentialHolderId { get; set; }

        /// <summary>
        /// Credential holder first name
        /// </summary>
        [JsonProperty(PropertyName = "credentialHolderFirstName")]
        public string CredentialHolderFirstName { get; set; }

        /// <summary>
        /// Credential holder last name
        /// </summary>
        [JsonProperty(PropertyName = "credentialHolderLastName")]
        public string CredentialHolderLastName { get; set; }

        /// <summary>
        /// Credential holder division id
        /// </summary>
        [JsonProperty(PropertyName = "credentialHolderDivisionId")]
        public string CredentialHolderDivisionId { get; set; }

        /// <summary>
        /// Credential number
        /// </summary>
        [JsonProperty(PropertyName = "credentialNumber")]
        public string CredentialNumber { get; set; }

        /// <summary>
        /// Credential division id
        /// </summary>
        [JsonProperty(PropertyName = "credentialDivisionId")]
        public string CredentialDivisionId { get; set; }

        /// <summary>
        /// Company name
        /// </summary>
        [JsonProperty(PropertyName = "companyName")]
        public string CompanyName { get; set; }

        /// <summary>
        /// Company division id
        /// </summary>
        [JsonProperty(PropertyName = "companyDivisionId")]
        public string CompanyDivisionId { get; set; }

        /// <summary>
        /// Department
        /// </summary>
        [JsonProperty(PropertyName = "department")]
        public string Department { get; set; }

        /// <summary>
        /// Validate the object.
        /// </summary>
        /// <exception cref="Microsoft.Rest.ValidationException">
        /// Thrown if validation fails
        /// </exception>
        public virtual void Validate()
        {
        }
    }

    /// <summary>
    /// Writes and reads AccessEventCategory as its plain member name, and is internal, so only this
    /// assembly can call it.
    /// </summary>
    internal static class AccessEventCategoryEnumExtension
    {
        /// <summary>
        /// Null maps to null; any other value goes to the non-nullable overload, e.g. Warning gives
        /// "Warning".
        /// </summary>
        internal static string ToSerializedValue(this AccessEventCategory? value)
        {
            return value == null ? null : value.Value.ToSerializedValue();
        }

        internal static string ToSerializedValue(this AccessEventCategory value)
        {
            // Each case returns the member's own name, spelled exactly as declared.
            switch (value)
            {
                // None is a real member with its own string, distinct from the null returned for a
                // null or unknown value.
                case AccessEventCategory.None:
                    return "None";
                case AccessEventCategory.Success:
                    return "Success";
                case AccessEventCategory.Warning:
                    return "Warning";
                case AccessEventCategory.Error:
                    return "Error";
            }
            // Reached only for a value outside the four named members, such as an integer cast to
            // the enum, and callers get null rather than an exception.
            return null;
        }

        /// <summary>
        /// The match is exact and case-sensitive: "Error" parses to Error, while "error" or a null
        /// string matches no case and gives null.
        /// </summary>
        internal static AccessEventCategory? ParseAccessEventCategory(this string value)
        {
            switch (value)
            {
                // These are the strings ToSerializedValue writes, so each member survives the
                // trip: serializing and then parsing returns the same value.
                case "None":
                    return AccessEventCategory.None;
                case "Success":
                    return AccessEventCategory.Success;
                case "Warning":
                    return AccessEventCategory.Warning;
                case "Error":
                    return AccessEventCategory.Error;
            }
            // A null result here means the text was not recognised, and it looks the same as a
            // null input.
            return null;
        }
    }
}
