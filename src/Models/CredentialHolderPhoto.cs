using Microsoft.Rest;
using Newtonsoft.Json;

namespace Ixdalin.MapView.Client.Models
{
    public partial class CredentialHolderPhoto
    {
        /// <summary>
        /// Initializes a new instance of the CredentialHolderPhoto class.
        /// </summary>
        public CredentialHolderPhoto()
        {
        }

        /// <summary>
        /// Initializes a new instance of the CredentialHolderPhoto class.
        /// </summary>
        public CredentialHolderPhoto(string credentialHolderId = default, byte[] image = default)
        {
            // Image holds raw bytes, which Newtonsoft.Json writes and reads as a base64 string.
            CredentialHolderId = credentialHolderId;
            Image = image;
        }

        /// <summary>
        /// Credential holder id
        /// </summary>
        [JsonProperty(PropertyName = "credentialHolderId")]
        public string CredentialHolderId { get; set; }

        /// <summary>
        /// Image
        /// </summary>
        [JsonProperty(PropertyName = "image")]
        public byte[] Image { get; set; }
    }
}
