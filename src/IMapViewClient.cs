/*
 * Declares the client surface: a settable base URI, separate JSON settings for writing and
 * reading, credentials, an Id, and one property for each API group. The groups cover areas,
 * commands, devices, events, scenes, states, maps and more. Through IDisposable, disposing the
 * client is part of the contract.
 */
using Ixdalin.MapView.Client.Internal;
using Microsoft.Rest;
using Newtonsoft.Json;
using System;
using System.Net.Http;

namespace Ixdalin.MapView.Client
{
    public interface IMapViewClient : IDisposable
    {
        /// <summary>
        /// BaseUri has a setter, so a caller can repoint an existing client.
        /// </summary>
        Uri BaseUri { get; set; }

        /// <summary>
        /// Only a getter is exposed, so callers cannot replace the settings object.
        /// </summary>
        JsonSerializerSettings SerializationSettings { get; }

        JsonSerializerSettings DeserializationSettings { get; }
        ServiceClientCredentials Credentials { get; }

        IAccessEvents AccessEvents { get; }

        IAreas Areas { get; }
        IAreaTypes AreaTypes { get; }

        IClaims Claims { get; }

        IDivisions Divisions { get; }

        ICommands Commands { get; }
        ICommandTypes CommandTypes { get; }
        IDeviceCommands DeviceCommands { get; }
        IAreaCommands AreaCommands { get; }

        IPhotos Photos { get; }

        IDevices Devices { get; }
        IDeviceTypes DeviceTypes { get; }

        IDiscovery Discovery { get; }

        IEventTypes EventTypes { get; }

        ISceneImages SceneImages { get; }
        ISceneNodes SceneNodes { get; }
        IScenes Scenes { get; }

        IStates States { get; }
        IStateTypes StateTypes { get; }

        IConfigs Configs { get; }

        IThreatLevels ThreatLevels { get; }

	    IVersion Version { get; }

        string Id { get; }

        IMaps Maps { get; }
    }
}
