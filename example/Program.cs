// The front's part and no more: sets up the front stand-in, creates the plug-in found in its
// assembly as the front does, shows what the plug-in did, and disposes it.
using System;
using System.Linq;
using System.Reflection;
using Resto.Front.Api;

var front = PluginContext.Front = new FrontStandIn();
var pluginType = Assembly.Load("Resto.Front.Api.QuateRo").GetTypes().Single(t => typeof(IFrontPlugin).IsAssignableFrom(t));

Console.WriteLine($"Creating {pluginType.FullName}");
using (var plugin = (IFrontPlugin)Activator.CreateInstance(pluginType, nonPublic: true))
{
    front.Logged.ForEach(line => Console.WriteLine($"log: {line}"));
    front.Messages.ForEach(message => Console.WriteLine($"shown: {message}"));
    Console.WriteLine($"registered: {front.Registered.Count}, buttons: {front.Buttons.Count}, shut down: {front.IsShutDown}");
}
Console.WriteLine("Plug-in disposed");
