using System.Collections.Generic;

namespace Ixdalin.MapView.Client
{
    /// <summary>
    /// One change on the map stream: what happened, to which entity, and who caused it.
    /// </summary>
    public class MapChangeNotification
    {
        /// <summary>
        /// Context the server sent with the change, such as the clientIdentifier of its author.
        /// </summary>
        public IDictionary<string, string> Context { get; set; }

        public MapChangeAction Action { get; set; }

        /// <summary>
        /// The SceneInfo, SceneNodeInfo or SceneImageInfo that changed.
        /// </summary>
        public object Entity { get; set; }
    }
}
