// Stand-in for the MapView server: the claims of the caller's bearer token.
using Ixdalin.MapView.Client.Models;
using Microsoft.AspNetCore.Http;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Ixdalin.MapView.Stub
{
    internal static class Claims
    {
        /// <summary>
        /// Reads the bearer token as a JWT: one claim per payload property, one per element of an
        /// array; 401 without a bearer token or with one that is not a JWT.
        /// </summary>
        public static IResult Read(HttpRequest request)
        {
            string header = request.Headers.Authorization.ToString();
            string[] parts = header.StartsWith("Bearer ", StringComparison.Ordinal) ? header.Substring(7).Split('.') : Array.Empty<string>();
            JObject payload;
            try
            {
                payload = parts.Length == 3 ? JObject.Parse(Encoding.UTF8.GetString(FromBase64Url(parts[1]))) : null!;
            }
            catch (Exception e) when (e is FormatException || e is JsonReaderException)
            {
                payload = null!;
            }

            if (payload == null)
            {
                return Results.Unauthorized();
            }

            var claims = payload.Properties()
                .SelectMany(p => p.Value is JArray array ? array : new[] { p.Value }.AsEnumerable(), (p, v) => new CustomClaim(p.Name, Text(v)))
                .ToList();
            return MapViewServer.Json(new AuthorizationQueryResponse(claims));
        }

        private static string Text(JToken value)
        {
            return value.Type == JTokenType.String ? (string)value! : value.ToString(Formatting.None);
        }

        private static byte[] FromBase64Url(string text)
        {
            string base64 = text.Replace('-', '+').Replace('_', '/');
            return Convert.FromBase64String(base64.PadRight(base64.Length + (4 - base64.Length % 4) % 4, '='));
        }
    }
}
