// Starts the stand-in (see StandInServer.cs) on http://127.0.0.1:PORT/, port from the command line, default 5088.
using StandIn;

var port = args.Length > 0 ? int.Parse(args[0]) : 5088;
using var server = new StandInServer(port);
server.Start();
Console.WriteLine($"Stand-in listening on {server.Url} (Ctrl+C to stop)");
var stop = new TaskCompletionSource();
Console.CancelKeyPress += (_, e) => { e.Cancel = true; stop.TrySetResult(); };
await stop.Task;
