using Ixdalin.MapView.Stub;
using Microsoft.AspNetCore.Builder;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Xunit;

namespace Ixdalin.MapView.Client.Tests
{
    /// <summary>
    /// The stand-in MapView server started in-process on a free 127.0.0.1 port, and clients for it
    /// made by MapViewClientFactory.
    /// </summary>
    public sealed class StandIn : IAsyncDisposable
    {
        private readonly WebApplication _app;

        private StandIn(WebApplication app)
        {
            _app = app;
            BaseUri = new Uri(app.Urls.First());
        }

        public Uri BaseUri { get; }

        /// <summary>
        /// Starts on data.json, or on the given store written to a file of its own.
        /// </summary>
        public static async Task<StandIn> StartAsync(Store store = null)
        {
            var args = new List<string> { "--urls", "http://127.0.0.1:0" };
            if (store != null)
            {
                string path = Path.GetTempFileName();
                File.WriteAllText(path, JsonConvert.SerializeObject(store, Store.Settings));
                args.AddRange(new[] { "--data", path });
            }

            var app = MapViewServer.Build(args.ToArray());
            await app.StartAsync();
            return new StandIn(app);
        }

        /// <summary>
        /// A client whose token provider hands out the given token, or none when it is null.
        /// </summary>
        public Task<IMapViewClient> ClientAsync(string token = "")
        {
            token = token == "" ? Jwt(new { sub = "tester", scope = MapViewConstants.Scope }) : token;
            return new MapViewClientFactory().CreateAsync(BaseUri, options =>
            {
                if (token != null)
                {
                    options.TokenProvider = () => Task.FromResult(token);
                }
            });
        }

        /// <summary>
        /// An unsigned JWT whose payload is the given object.
        /// </summary>
        public static string Jwt(object payload)
        {
            static string Encode(string json) =>
                Convert.ToBase64String(Encoding.UTF8.GetBytes(json)).TrimEnd('=').Replace('+', '-').Replace('/', '_');
            return Encode("{\"alg\":\"none\"}") + "." + Encode(JsonConvert.SerializeObject(payload)) + ".";
        }

        public ValueTask DisposeAsync()
        {
            return _app.DisposeAsync();
        }
    }

    /// <summary>
    /// Starts a stand-in, and a client for it, for each test.
    /// </summary>
    public abstract class StandInTests : IAsyncLifetime
    {
        protected StandIn Server { get; set; }

        protected IMapViewClient Client { get; private set; }

        /// <summary>
        /// The store to start on; null starts on data.json.
        /// </summary>
        protected virtual Store CreateStore() => null;

        public async Task InitializeAsync()
        {
            Server = await StandIn.StartAsync(CreateStore());
            Client = await Server.ClientAsync();
        }

        public async Task DisposeAsync()
        {
            Client.Dispose();
            await Server.DisposeAsync();
        }
    }
}
