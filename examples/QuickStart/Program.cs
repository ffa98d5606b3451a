/*
 * Ties together the client, the device query, the command call and the state subscription in one
 * run. The subscription opens before the command is sent, so the state change the command causes
 * reaches the handler.
 */
using Ixdalin.MapView.Client;
using Ixdalin.MapView.Client.Extensions;
using Ixdalin.MapView.Client.Models;
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

// Lists the devices of a domain, locks the first one and prints the state change that arrives.
// Usage: dotnet run --project examples/QuickStart -- http://127.0.0.1:5080
var baseUri = new Uri(args.Length > 0 ? args[0] : "http://127.0.0.1:5080");

using IMapViewClient client = await new MapViewClientFactory().CreateAsync(baseUri,
    options => options.TokenProvider = () => Task.FromResult("quickstart-token"));

// ToList lets the code index devices[0]; if the domain has no devices, that index throws.
var devices = (await client.Devices.QueryAllAsync("SITE1")).ToList();
foreach (Device device in devices)
{
    Console.WriteLine($"Device {device.Id}: {device.Name}");
}

// TrySetResult keeps only the first state delivered, and any later ones are ignored.
var arrived = new TaskCompletionSource<State>();
IStateSubscription subscription = await client.States.SubscribeAsync(
    state => Task.FromResult(arrived.TrySetResult(state)), null, CancellationToken.None);

CommandResult result = (await client.Commands.ExecuteWithHttpMessagesAsync(devices[0].Id, "lock")).Body;
Console.WriteLine($"Lock {devices[0].Id}: {(result.Success ? "done" : result.Error?.Message)}");

// Throws TimeoutException if no state arrives within 10 seconds.
State changed = await arrived.Task.WaitAsync(TimeSpan.FromSeconds(10));
Console.WriteLine($"State {changed.SourceId} {changed.TypeId} = {changed.Value} at {changed.LastUpdated:O}");

await subscription.DisposeAsync();
