// Stand-in for the MapView server: builds the app, its REST routes and its hubs.
using Ixdalin.MapView.Client;
using Ixdalin.MapView.Client.Models;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace Ixdalin.MapView.Stub
{
    public static class MapViewServer
    {
        private static void Main(string[] args)
        {
            Build(args).Run();
        }

        /// <summary>
        /// Builds the stand-in from its arguments: --urls where it listens, --data its data file.
        /// </summary>
        public static WebApplication Build(string[] args)
        {
            var builder = WebApplication.CreateBuilder(args);
            var store = Store.Load(builder.Configuration["data"] ?? Path.Combine(AppContext.BaseDirectory, "data.json"));
            builder.Services.AddSingleton<AccessEventFilters>();
            builder.Services.AddSignalR();
            var app = builder.Build();
            app.MapHub<MapHub>("/mapstream");
            app.MapHub<StateHub>("/statestream");
            app.MapHub<AccessEventHub>("/accesseventstream");
            SceneNodeRoutes.Map(app, store);
            CommandRoutes.Map(app, store);

            app.MapGet("/api/areas", (string? domainId, string? areaTypeId, int? limit, string? cursor) =>
                Page(store.Areas.Where(a => Is(domainId, a.DomainId) && Is(areaTypeId, a.AreaTypeId)), limit, cursor,
                    (page, next) => new AreaQueryResponse(page, next)));
            app.MapGet("/api/devices", (string? deviceTypeId, string? domainId, string? name, int? limit, string? cursor) =>
                Page(store.Devices.Where(d => Is(deviceTypeId, d.DeviceTypeId) && Is(domainId, d.DomainId) && NameHas(name, d.Name)), limit, cursor,
                    (page, next) => new DeviceQueryResponse(page, next)));
            app.MapGet("/api/commandtypes", (string? id, string? domainId, string? name, string? category, string? tag, int? limit, string? cursor) =>
                Page(store.CommandTypes.Where(c => Is(id, c.Id) && Is(domainId, c.DomainId) && NameHas(name, c.Name) && Listed(category, c.Categories) && Listed(tag, c.Tags)), limit, cursor,
                    (page, next) => new CommandTypeQueryResponse(page, next)));
            app.MapGet("/api/eventtypes", (string? domainId, string? eventTypeId, string? name, string? category, string? tag, int? limit, string? cursor) =>
                Page(store.EventTypes.Where(e => Is(domainId, e.DomainId) && Is(eventTypeId, e.Id) && NameHas(name, e.Name) && Listed(category, e.Categories) && Listed(tag, e.Tags)), limit, cursor,
                    (page, next) => new EventTypeQueryResponse(page, next)));
            app.MapGet("/api/areatypes", (string? domainId) =>
                Json(new AreaTypeQueryResponse(store.AreaTypes.Where(t => Is(domainId, t.DomainId)).ToList())));
            app.MapGet("/api/devicetypes", (string? domainId) =>
                Json(new DeviceTypeQueryResponse(store.DeviceTypes.Where(t => Is(domainId, t.DomainId)).ToList())));
            app.MapGet("/api/statetypes", (string? domainId, int? limit, string? cursor) =>
                Page(store.StateTypes.Where(t => Is(domainId, t.DomainId)), limit, cursor,
                    (page, next) => new StateTypeQueryResponse(page, next)));
            app.MapGet("/api/divisions", () => Json(new DivisionQueryResponse(store.Divisions)));
            app.MapGet("/api/threatlevels", () => Json(new ThreatLevelQueryResponse(store.ThreatLevels)));
            app.MapGet("/api/version", () => Json(new VersionQueryResponse(store.Versions)));
            app.MapGet("/api/discovery", () => Json(store.Discovery!));
            app.MapGet("/api/configs", () => Json(store.Config!));
            app.MapGet("/api/claims", (HttpRequest request) => Claims.Read(request));
            app.MapGet("/api/photos/{credentialHolderId}", (string credentialHolderId) =>
                store.Photos.FirstOrDefault(p => p.CredentialHolderId == credentialHolderId) is { } photo ? Json(photo) : Results.NotFound());
            app.MapGet("/api/sceneimages", (int? sceneId) =>
                Json(new SceneImageQueryResponse(store.SceneImages.Where(i => sceneId == null || i.SceneId == sceneId).ToList())));
            app.MapGet("/api/scenes", () =>
            {
                lock (store)
                {
                    return Json(new SceneQueryResponse(store.Scenes.Select(s => store.CurrentScene(s.Id)!).ToList()));
                }
            });

            return app;
        }

        /// <summary>
        /// Writes a model as the client reads it, in its own JSON.
        /// </summary>
        internal static IResult Json(object value)
        {
            return Results.Text(JsonConvert.SerializeObject(value, Store.Settings), "application/json");
        }

        internal static async Task<T?> ReadAsync<T>(HttpRequest request)
        {
            using var reader = new StreamReader(request.Body);
            return JsonConvert.DeserializeObject<T>(await reader.ReadToEndAsync(), Store.Settings);
        }

        /// <summary>
        /// One page of the items: the cursor is the position of the page's first item, the limit
        /// at most MapViewConstants.QueryLimit; a cursor that is no position gives 400.
        /// </summary>
        internal static IResult Page<T>(IEnumerable<T> items, int? limit, string? cursor, Func<IList<T>, string?, object> respond)
        {
            var all = items.ToList();
            int start = 0;
            if (cursor != null && (!int.TryParse(cursor, NumberStyles.None, CultureInfo.InvariantCulture, out start) || start > all.Count))
            {
                return Results.BadRequest();
            }

            int size = Math.Clamp(limit ?? MapViewConstants.QueryLimit, 1, MapViewConstants.QueryLimit);
            var page = all.Skip(start).Take(size).ToList();
            int end = start + page.Count;
            return Json(respond(page, end < all.Count ? end.ToString(CultureInfo.InvariantCulture) : null));
        }

        internal static bool Is(string? filter, string? value) => filter == null || filter == value;

        private static bool NameHas(string? filter, string? name) =>
            filter == null || (name != null && name.Contains(filter, StringComparison.OrdinalIgnoreCase));

        private static bool Listed(string? filter, IList<string>? list) => filter == null || (list != null && list.Contains(filter));
    }
}
