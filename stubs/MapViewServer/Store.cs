// Stand-in for the MapView server: the in-memory store, loaded at start from a JSON data file.
using Ixdalin.MapView.Client.Models;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Ixdalin.MapView.Stub
{
    /// <summary>
    /// Everything the stand-in serves, in the client's own models; lock it to read or change the
    /// lists that requests change.
    /// </summary>
    public class Store
    {
        public static readonly JsonSerializerSettings Settings = new JsonSerializerSettings
        {
            NullValueHandling = NullValueHandling.Ignore
        };

        public List<Area> Areas { get; set; } = new List<Area>();
        public List<AreaType> AreaTypes { get; set; } = new List<AreaType>();
        public List<Device> Devices { get; set; } = new List<Device>();
        public List<DeviceType> DeviceTypes { get; set; } = new List<DeviceType>();
        public List<CommandType> CommandTypes { get; set; } = new List<CommandType>();
        public List<EventType> EventTypes { get; set; } = new List<EventType>();
        public List<StateType> StateTypes { get; set; } = new List<StateType>();
        public List<State> States { get; set; } = new List<State>();
        public List<AccessEvent> AccessEvents { get; set; } = new List<AccessEvent>();
        public List<Division> Divisions { get; set; } = new List<Division>();
        public List<ThreatLevel> ThreatLevels { get; set; } = new List<ThreatLevel>();
        public List<VersionDocument> Versions { get; set; } = new List<VersionDocument>();
        public List<SceneInfo> Scenes { get; set; } = new List<SceneInfo>();
        public List<SceneImageInfo> SceneImages { get; set; } = new List<SceneImageInfo>();
        public List<SceneNodeInfo> SceneNodes { get; set; } = new List<SceneNodeInfo>();
        public List<CredentialHolderPhoto> Photos { get; set; } = new List<CredentialHolderPhoto>();
        public DiscoveryDocument? Discovery { get; set; }
        public ConfigModel? Config { get; set; }

        /// <summary>
        /// The clientIdentifier that created each scene node made through the API.
        /// </summary>
        [JsonIgnore]
        public Dictionary<int, string> SceneNodeOwners { get; } = new Dictionary<int, string>();

        /// <summary>
        /// The scene with its current nodes and image, or null when there is no such scene.
        /// </summary>
        public SceneInfo? CurrentScene(int id)
        {
            var scene = Scenes.FirstOrDefault(s => s.Id == id);
            if (scene != null)
            {
                scene.SceneNodes = SceneNodes.Where(n => n.SceneId == id).ToList();
                scene.SceneImage = SceneImages.FirstOrDefault(i => i.SceneId == id);
            }

            return scene;
        }

        public static Store Load(string path)
        {
            return JsonConvert.DeserializeObject<Store>(File.ReadAllText(path), Settings)!;
        }
    }
}
