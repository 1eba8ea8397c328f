using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// Keeps a JSON copy of each object under its key. Save writes every key to one file under
/// Application.persistentDataPath, and that file is read back on first use, so progress survives
/// a restart.
/// </summary>
public static class SaveData
{
  private const string FILE_NAME = "SaveData.json";

  private static Dictionary<string, string> saveDictionary;

  // The file the keys were read from. Another save folder is read anew.
  private static string loadedPath;

  private static string FilePath
  {
    get { return Path.Combine(Application.persistentDataPath, FILE_NAME); }
  }

  private static Dictionary<string, string> Entries
  {
    get {
      if (saveDictionary == null || loadedPath != FilePath) {
        loadedPath = FilePath;
        saveDictionary = File.Exists(loadedPath)
          ? System.Text.Json.JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(loadedPath))
          : new Dictionary<string, string>();
      }
      return saveDictionary;
    }
  }

  public static void SetClass<T>(string key, T obj)
  {
    Entries[key] = JsonUtility.ToJson(obj);
  }

  /// <summary>
  /// A fresh copy each call, so changing it changes nothing saved until SetClass.
  /// </summary>
  public static T GetClass<T>(string key, T defaultValue)
  {
    string json;
    return Entries.TryGetValue(key, out json) ? JsonUtility.FromJson<T>(json) : defaultValue;
  }

  public static void Save()
  {
    Directory.CreateDirectory(Application.persistentDataPath);
    File.WriteAllText(FilePath, System.Text.Json.JsonSerializer.Serialize(Entries));
  }
}
