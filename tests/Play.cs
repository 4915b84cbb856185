// Test helper: a host on a fresh data folder, driven by the same typed commands as the start.
using System;
using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class Play
{
    public readonly GameHost host;
    public readonly string data;

    public Play()
    {
        data = Path.Combine(Path.GetTempPath(), "slime-test-" + Guid.NewGuid().ToString("N"));
        host = new GameHost(data);
    }

    public string Start(string scene) { return host.Start(scene); }
    public string Do(string command) { return host.Do(command); }
    public string scene { get { return host.sceneName; } }
}
