using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Builds a scene through the example's Stage, saving in a folder of the test's own.
public abstract class Play : IDisposable
{
    private readonly List<string> folders = new List<string>();
    private string folder;

    protected Play()
    {
        folder = NewFolder();
    }
    protected Stage stage;

    protected Stage Open(string manager = "GameManager")
    {
        stage?.Close();
        stage = Stage.Build(manager, folder);
        return stage;
    }

    // Starts from a save file holding this progress, as an earlier session would have left it.
    protected Stage Given(Action<UserData> progress, string manager = "GameManager")
    {
        stage?.Close();
        UserData userData = new UserData { sawOpening = 1 };
        progress(userData);
        folder = NewFolder();
        Directory.CreateDirectory(folder);
        File.WriteAllText(Path.Combine(folder, "SaveData.json"), JsonSerializer.Serialize(new Dictionary<string, string> { { "UserData", JsonUtility.ToJson(userData) } }));
        return Open(manager);
    }

    // Leaves the scene and starts anew from the save file alone, as a new run of the program.
    protected Stage Restart(string manager = "GameManager")
    {
        stage.Close();
        string next = NewFolder();
        Directory.CreateDirectory(next);
        File.Copy(Path.Combine(folder, "SaveData.json"), Path.Combine(next, "SaveData.json"));
        folder = next;
        return Open(manager);
    }

    protected string Do(params string[] commands)
    {
        string screen = null;
        foreach (string command in commands) {
            screen = stage.Do(command);
        }
        return screen;
    }

    protected static UserData Saved()
    {
        return SaveData.GetClass("UserData", new UserData());
    }

    protected bool Shown(string key)
    {
        return stage.Shown(key);
    }

    private string NewFolder()
    {
        folders.Add(Path.Combine(Path.GetTempPath(), "escape-test-" + Guid.NewGuid().ToString("N")));
        return folders.Last();
    }

    public void Dispose()
    {
        stage?.Close();
        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        Application.platform = RuntimePlatform.LinuxPlayer;
        foreach (string used in folders.Where(Directory.Exists)) {
            Directory.Delete(used, true);
        }
    }
}
