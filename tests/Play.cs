using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Builds a scene through the example's Stage, saving in a folder of the test's own.
public abstract class Play : IDisposable
{
    protected readonly string folder = Path.Combine(Path.GetTempPath(), "escape-test-" + Guid.NewGuid().ToString("N"));
    protected Stage stage;

    protected Stage Open(string manager = "GameManager")
    {
        stage?.Close();
        stage = Stage.Build(manager, folder);
        return stage;
    }

    public void Dispose()
    {
        stage?.Close();
        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        Application.platform = RuntimePlatform.LinuxPlayer;
        if (Directory.Exists(folder)) {
            Directory.Delete(folder, true);
        }
    }
}
