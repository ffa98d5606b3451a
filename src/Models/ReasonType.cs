using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace Ixdalin.MapView.Client.Models
{
    /// <summary>
    /// Sent on the wire as the name given in each EnumMember attribute, so renaming a member in
    /// code leaves the JSON unchanged. Allowed is zero, so a value that is never set reads as
    /// Allowed.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum ReasonType
    {
        /// <summary>
        /// The command can be processed.
        /// </summary>
        [EnumMember(Value = "Allowed")]
        Allowed = 0,

        /// <summary>
        /// The command isn't valid for the targeted device type.
        /// </summary>
        [EnumMember(Value = "NotValidForDeviceType")]
        NotValidForDeviceType = 1,

        /// <summary>
        /// The command isn't valid for the targeted device configuration.
        /// </summary>
        [EnumMember(Value = "NotValidForConfiguration")]
        NotValidForConfiguration = 2,

        /// <summary>
        /// The command isn't valid for the targeted device's current state.
        /// </summary>
        [EnumMember(Value = "NotValidForDeviceState")]
        NotValidForDeviceState = 3,

        /// <summary>
        /// The user has no permission to send the command.
        /// </summary>
        [EnumMember(Value = "NoPermission")]
        NoPermission = 4,
    }
}
