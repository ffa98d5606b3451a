/*
 * Access-event outcome categories, numbered 0 to 3 in code.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace Ixdalin.MapView.Client.Models
{
    /// <summary>
    /// StringEnumConverter writes the EnumMember strings, so JSON carries "Success" rather than 1.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum AccessEventCategory
    {
        [EnumMember(Value = "None")]
        None = 0,
        [EnumMember(Value = "Success")]
        Success = 1,
        [EnumMember(Value = "Warning")]
        Warning = 2,
        [EnumMember(Value = "Error")]
        Error = 3,
    }
}
