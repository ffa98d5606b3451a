/*
 * Holds the state that the resource accessors share and the two transports they use. Each accessor
 * is built in the constructor with a reference back to this client. For a REST call it goes to
 * SendAsync, which builds the URL from ResolveUrl, the route and the query arguments, signs the
 * request through Credentials when a token provider was given, and parses the JSON reply with
 * DeserializationSettings. Stream subscriptions go through ConnectAsync instead, which opens a
 * SignalR hub connection at a path under the same base URI and sends tokens from the same
 * provider.
 */
using Ixdalin.MapView.Client.Internal;
using Microsoft.AspNetCore.SignalR.Client;
using Microsoft.Rest;
using Microsoft.Rest.Serialization;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace Ixdalin.MapView.Client
{
    /// <summary>
    /// Root client for the MapView API: one accessor per resource group over a shared base URI,
    /// credentials and JSON settings.
    /// </summary>
    public class MapViewClient : ServiceClient<MapViewClient>, IMapViewClient
    {
        /// <summary>
        /// A given token provider serves both the REST credentials and the SignalR connections.
        /// </summary>
        public MapViewClient(Uri baseUri, MapViewTokenProvider tokenProvider = null)
        {
            // A null base URI is rejected here because ResolveUrl reads BaseUri.AbsoluteUri for
            // every request and every hub connection.
            BaseUri = baseUri ?? throw new ArgumentNullException(nameof(baseUri));
            // Without a token provider, Credentials and AccessTokenProvider both stay null, so
            // SendAsync skips signing and CreateHubConnection sends no token.
            if (tokenProvider != null)
            {
                AccessTokenProvider = tokenProvider;
                // TokenCredentials asks the provider for the authentication header each time
                // ProcessHttpRequestAsync signs a request, so tokens are fetched per request
                // rather than once here.
                Credentials = new TokenCredentials(tokenProvider);
                Credentials.InitializeServiceClient(this);
            }

            // The two settings come from separate CreateSettings calls, so indenting outgoing JSON
            // cannot change the object used to read responses.
            SerializationSettings = CreateSettings();
            SerializationSettings.Formatting = Formatting.Indented;
            DeserializationSettings = CreateSettings();

            // The accessors receive this client and keep it, so they all share its base URI,
            // credentials, serializer settings and HttpClient.
            AccessEvents = new AccessEvents(this);
            Areas = new Areas(this);
            AreaTypes = new AreaTypes(this);
            Claims = new Claims(this);
            Divisions = new Divisions(this);
            Commands = new Commands(this);
            CommandTypes = new CommandTypes(this);
            DeviceCommands = new DeviceCommands(this);
            AreaCommands = new AreaCommands(this);
            Photos = new Photos(this);
            Devices = new Devices(this);
            DeviceTypes = new DeviceTypes(this);
            Discovery = new Discovery(this);
            EventTypes = new EventTypes(this);
            SceneImages = new SceneImages(this);
            SceneNodes = new SceneNodes(this);
            Scenes = new Scenes(this);
            States = new States(this);
            StateTypes = new StateTypes(this);
            Configs = new Configs(this);
            ThreatLevels = new ThreatLevels(this);
            Version = new VersionOperations(this);
            Maps = new Maps(this);
        }

        /// <summary>
        /// Settable, and ResolveUrl reads it afresh each time, so a new value applies to later
        /// requests and hub connections only.
        /// </summary>
        public Uri BaseUri { get; set; }
        public JsonSerializerSettings SerializationSettings { get; }
        public JsonSerializerSettings DeserializationSettings { get; }
        public ServiceClientCredentials Credentials { get; }

        /// <summary>
        /// Token source for the SignalR connections; null when the client has no token provider.
        /// </summary>
        internal IAccessTokenProvider AccessTokenProvider { get; }

        public IAccessEvents AccessEvents { get; }
        public IAreas Areas { get; }
        public IAreaTypes AreaTypes { get; }
        public IClaims Claims { get; }
        public IDivisions Divisions { get; }
        public ICommands Commands { get; }
        public ICommandTypes CommandTypes { get; }
        public IDeviceCommands DeviceCommands { get; }
        public IAreaCommands AreaCommands { get; }
        public IPhotos Photos { get; }
        public IDevices Devices { get; }
        public IDeviceTypes DeviceTypes { get; }
        public IDiscovery Discovery { get; }
        public IEventTypes EventTypes { get; }
        public ISceneImages SceneImages { get; }
        public ISceneNodes SceneNodes { get; }
        public IScenes Scenes { get; }
        public IStates States { get; }
        public IStateTypes StateTypes { get; }
        public IConfigs Configs { get; }
        public IThreatLevels ThreatLevels { get; }
        public IVersion Version { get; }
        /// <summary>
        /// A new GUID string is generated for each client instance and stays fixed for that
        /// instance's lifetime.
        /// </summary>
        public string Id { get; } = Guid.NewGuid().ToString();
        public IMaps Maps { get; }

        /// <summary>
        /// Dates are written in ISO form and normalized to UTC, null members are left out when
        /// writing, and TimeSpan values use ISO 8601 durations, so 90 minutes is written as
        /// PT1H30M.
        /// </summary>
        private static JsonSerializerSettings CreateSettings()
        {
            return new JsonSerializerSettings
            {
                DateFormatHandling = DateFormatHandling.IsoDateFormat,
                DateTimeZoneHandling = DateTimeZoneHandling.Utc,
                NullValueHandling = NullValueHandling.Ignore,
                ReferenceLoopHandling = ReferenceLoopHandling.Serialize,
                ContractResolver = new ReadOnlyJsonContractResolver(),
                Converters = new List<JsonConverter> { new Iso8601TimeSpanConverter() }
            };
        }

        /// <summary>
        /// Joins a relative path to BaseUri, adding the separating slash when BaseUri lacks one.
        /// </summary>
        internal string ResolveUrl(string path)
        {
            // AbsoluteUri keeps the base path, so a base ending in /mapview joined with api/scenes
            // gives /mapview/api/scenes, and a base that already ends in a slash gets no second
            // slash.
            string baseUrl = BaseUri.AbsoluteUri;
            return (baseUrl.EndsWith("/") ? baseUrl : baseUrl + "/") + path;
        }

        /// <summary>
        /// Escapes a required route argument, rejecting null as AutoRest operations do.
        /// </summary>
        internal static string RouteValue(string value, string name)
        {
            // The check runs before any request is built. An empty string passes and yields an
            // empty path segment, so an empty photo id gives api/photos/.
            if (value == null)
            {
                throw new ValidationException(ValidationRules.CannotBeNull, name);
            }

            // Reserved characters are percent-encoded, so an id like a/b becomes a%2Fb and stays
            // one path segment instead of adding a level to the route.
            return Uri.EscapeDataString(value);
        }

        /// <summary>
        /// Builds an unstarted hub connection to the given path, sending the client's token.
        /// </summary>
        internal HubConnection CreateHubConnection(string path)
        {
            // The caller must attach its handlers before starting the connection; ConnectAsync
            // does this and then starts it through StartOrDisposeAsync.
            return new HubConnectionBuilder()
                .WithUrl(ResolveUrl(path), options =>
                {
                    if (AccessTokenProvider != null)
                    {
                        // SignalR calls this delegate when it needs a token, so each connection
                        // attempt gets one from the provider rather than a value captured when the
                        // connection is built.
                        options.AccessTokenProvider = AccessTokenProvider.GetAccessTokenAsync;
                    }
                })
                .Build();
        }

        /// <summary>
        /// Opens a hub connection that forwards one hub method to the handler; the handlers are
        /// attached before the connection starts, so no early message is lost.
        /// </summary>
        internal async Task<HubConnection> ConnectAsync<T>(string path, string methodName, Func<T, Task> handler, Func<Exception, Task> onClosed, CancellationToken cancellationToken)
        {
            // The handler is checked before any connection object is built, so a null handler
            // causes no network work.
            if (handler == null)
            {
                throw new ArgumentNullException(nameof(handler));
            }

            HubConnection connection = CreateHubConnection(path);
            // With a null onClosed nothing is attached, and the caller gets no notice when the
            // connection ends.
            if (onClosed != null)
            {
                connection.Closed += onClosed;
            }

            // Binds the hub method name to the handler, which receives each message's single
            // argument as T; States, for example, passes OnDeviceState with T set to State.
            connection.On(methodName, handler);
            // If the start fails or is cancelled, the connection is disposed and the exception
            // reaches the caller, so no unstarted connection is ever returned.
            await StartOrDisposeAsync(connection, cancellationToken).ConfigureAwait(false);
            return connection;
        }

        /// <summary>
        /// Starts the connection; one that fails to start is disposed, since nothing owns it.
        /// </summary>
        internal static async Task StartOrDisposeAsync(HubConnection connection, CancellationToken cancellationToken)
        {
            try
            {
                await connection.StartAsync(cancellationToken).ConfigureAwait(false);
            }
            catch
            {
                // The bare catch also covers cancellation, and the operand-less throw rethrows the
                // original exception with its stack trace once disposal has finished.
                await connection.DisposeAsync().ConfigureAwait(false);
                throw;
            }
        }

        /// <summary>
        /// Sends one REST request: the non-null arguments become the query string, a non-null
        /// body is sent as JSON, and a non-success status throws HttpOperationException.
        /// </summary>
        internal async Task<HttpOperationResponse<T>> SendAsync<T>(
            HttpMethod method,
            string route,
            object body,
            string apiVersion,
            Dictionary<string, List<string>> customHeaders,
            CancellationToken cancellationToken,
            params (string Name, object Value)[] query)
        {
            // api-version always comes after the operation's own arguments, and null values are
            // dropped. Values are formatted with the invariant culture, then names and values are
            // escaped: StateTypes with domainId null, limit 50, cursor null and apiVersion 1.0
            // gives limit=50&api-version=1.0.
            var arguments = query.Append(("api-version", apiVersion))
                .Where(argument => argument.Value != null)
                .Select(argument => Uri.EscapeDataString(argument.Name) + "=" +
                    Uri.EscapeDataString(Convert.ToString(argument.Value, CultureInfo.InvariantCulture)))
                .ToList();
            // The question mark is added only when at least one argument survived the filter, so a
            // call whose values are all null uses the bare route.
            string url = ResolveUrl(route) + (arguments.Count > 0 ? "?" + string.Join("&", arguments) : "");

            // On success the returned HttpOperationResponse holds this request, so the caller owns
            // it. It is disposed here only on the error path.
            var request = new HttpRequestMessage(method, url);
            if (customHeaders != null)
            {
                foreach (var header in customHeaders)
                {
                    // TryAddWithoutValidation skips format checks on the value. A header that
                    // request headers refuse, such as a content header, is silently dropped.
                    // SceneNodes sends its client identifier through this loop.
                    request.Headers.TryAddWithoutValidation(header.Key, header.Value);
                }
            }

            // The serialized text is kept so the error path can attach the exact body that was
            // sent.
            string requestContent = null;
            if (body != null)
            {
                // Only serialization happens here; models are not validated, so SceneNodes runs
                // Validate on its body before calling in.
                requestContent = SafeJsonConvert.SerializeObject(body, SerializationSettings);
                request.Content = new StringContent(requestContent, Encoding.UTF8, "application/json");
            }

            if (Credentials != null)
            {
                // Cancellation is checked before signing because ProcessHttpRequestAsync may wait
                // on the token provider. Without credentials, the request goes out unsigned.
                cancellationToken.ThrowIfCancellationRequested();
                await Credentials.ProcessHttpRequestAsync(request, cancellationToken).ConfigureAwait(false);
            }

            // HttpClient is the instance provided by the ServiceClient base class, so any handlers
            // it was built with run on every call.
            HttpResponseMessage response = await HttpClient.SendAsync(request, cancellationToken).ConfigureAwait(false);
            // The whole body is read as text before the status check, so the failure path can
            // attach it and the success path can parse it.
            string responseContent = await response.Content.ReadAsStringAsync(cancellationToken).ConfigureAwait(false);
            if (!response.IsSuccessStatusCode)
            {
                // Any status outside 2xx throws. A 404, for example, gives the message "Operation
                // returned an invalid status code 'NotFound'", and the wrappers carry the request
                // and response text.
                var exception = new HttpOperationException(
                    string.Format(CultureInfo.InvariantCulture, "Operation returned an invalid status code '{0}'", response.StatusCode))
                {
                    Request = new HttpRequestMessageWrapper(request, requestContent),
                    Response = new HttpResponseMessageWrapper(response, responseContent)
                };
                // The wrappers were already given both texts, so the exception still carries the
                // bodies after the live messages are disposed.
                request.Dispose();
                response.Dispose();
                throw exception;
            }

            var result = new HttpOperationResponse<T> { Request = request, Response = response };
            // An empty reply body leaves Body at default(T) without attempting to parse it; a
            // non-empty body that is not valid JSON for T throws from the deserializer.
            if (!string.IsNullOrEmpty(responseContent))
            {
                result.Body = SafeJsonConvert.DeserializeObject<T>(responseContent, DeserializationSettings);
            }

            return result;
        }
    }
}
