using Dradavex.MyBoardGameCollection.CloudService;
using ReplacementServer;
using Xunit;

// The phone stand-in and the server address are process-wide, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Dradavex.MyBoardGameCollection.Tests;

/// <summary>
/// One replacement server for the whole test run, started in-process on a free port; the app's
/// outside requests are pointed at it.
/// </summary>
public static class TestServer
{
    private static readonly Lazy<Server> server = new(() =>
    {
        var started = Server.Start();
        Environment.SetEnvironmentVariable(ServerAddressHandler.Setting, started.Url);
        return started;
    });

    public static Server Instance => server.Value;
}
