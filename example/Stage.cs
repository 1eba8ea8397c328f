// The host's part, which Unity and the scene files play in the game: builds a manager's scene,
// feeds it taps, runs the frames and tells what the screen shows.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Stage
{
    // Objects that sit under another: child field → parent field.
    private static readonly Dictionary<string, string> parents = new Dictionary<string, string> {
        { "buttonLeft", "buttonGroup" }, { "buttonBack", "buttonGroup" }, { "buttonRight", "buttonGroup" },
        { "textMessage", "buttonMessage" }, { "imageGetItem", "buttonGetItem" }, { "textGetItem", "buttonGetItem" },
        { "textHintBody", "imageHint" }, { "help1", "imageHelp" }, { "help2", "imageHelp" }, { "help3", "imageHelp" },
        { "zoomItems", "panelZoom" }, { "buttonZoomClose", "panelZoom" },
        { "zoomKichenRightDoor", "zoomKitchenRight" }, { "zoomKichenLeftDoor", "zoomKitchenLeft" }, { "carrot", "yasaiGroup" },
        { "washituLightEffect", "LightGroup[0]" }, { "nasu", "zoomWindowView" },
    };

    // What lies in front of an object until it is taken away.
    private static readonly Dictionary<string, string> covers = new Dictionary<string, string> {
        { "key1", "leftPicture" }, { "carrot", "wallFlower" },
    };

    // The object each TapX handler's button sits on, where it is not the field named x.
    private static readonly Dictionary<string, string> targets = new Dictionary<string, string> {
        { "TapItemZoukin", "zoukin" }, { "TapWashitu1LightEffect", "washituLightEffect" },
        { "TapWashitu2Battery", "washituBattery" }, { "TapNearDogToy", "dogtoy" },
    };

    // Popups, and what shows only once the game puts it there.
    private static readonly HashSet<string> hidden = new HashSet<string> {
        "panelBlackBack", "panelZoom", "imageMenu", "imageHelp", "help2", "help3", "imageHint", "buttonMessage",
        "buttonGetItem", "shelfLightEffect", "fallenPicture", "batteryCable", "batteryCable2", "groupPhoneDisplay",
        "fallenCalendar", "key2", "key3", "oil", "akapen", "suidouCap", "suidouWater", "yasaiGroup", "putCarrot",
        "dogtoy", "dog2", "pizza", "stoveLightEffect", "colorSwitchLightEffect", "washituBattery", "LightGroup",
        "fallenFlower", "okura",
    };

    public readonly MonoBehaviour Manager;
    public readonly Dictionary<string, GameObject> Objects = new Dictionary<string, GameObject>();
    private readonly string sceneName;
    private readonly EventSystem eventSystem;

    private Stage(string managerName)
    {
        sceneName = managerName;
        SceneManager.LoadScene(managerName);
        eventSystem = Make("EventSystem").AddComponent<EventSystem>();
        GameObject fade = Make("FadeController");
        fade.AddComponent<Image>();
        fade.AddComponent<Fade>();
        AudioManager audio = Make("AudioManager").AddComponent<AudioManager>();
        audio.bgmList = Clips("BGM_");
        audio.seList = Clips("SE_");
        Make("AdMobManager").AddComponent<AdMobManager>();
        Make("SceneNavigator").AddComponent<SceneNavigator>();
        GameObject host = Make(managerName);
        Manager = managerName == "MinigameManager" ? host.AddComponent<MinigameManager>() : (MonoBehaviour)host.AddComponent<GameManager>();
        // The inventory toggles last, as they hold the slot pictures and join the toggle group.
        foreach (FieldInfo field in Manager.GetType().GetFields().OrderBy(f => f.FieldType == typeof(Toggle[]))) {
            field.SetValue(Manager, Build(field));
        }
        foreach (KeyValuePair<string, string> pair in parents.Where(p => Objects.ContainsKey(p.Key) && Objects.ContainsKey(p.Value))) {
            Objects[pair.Key].transform.SetParent(Objects[pair.Value].transform, false);
        }
        foreach (string key in Objects.Keys.Where(k => k.StartsWith("zoom") && !k.StartsWith("zoomKichen") && k != "zoomItems")) {
            Objects[key].transform.SetParent(Objects["zoomItems"].transform, false);
            Objects[key].SetActive(false);
        }
        if (Manager is GameManager) {
            for (int i = 0; i < 31; i++) {
                Make("Check" + i).SetActive(false);
            }
        }
        Settle();
    }

    // Builds the scene of GameManager or MinigameManager, saving under saveFolder if one is given.
    public static Stage Build(string managerName, string saveFolder = null)
    {
        if (saveFolder != null) {
            Application.persistentDataPath = saveFolder;
        }
        return new Stage(managerName);
    }

    public bool SceneChanged => SceneManager.GetActiveScene().name != sceneName;

    public T Get<T>(string key)
    {
        return Objects[key].GetComponent<T>();
    }

    // One command: a handler with its arguments, select N, offline, online or platform NAME.
    // Returns what the screen shows afterwards.
    public string Do(string line)
    {
        string[] words = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
        string note = null;
        if (words.Length == 0) {
            // An empty line only lets the time run.
        } else if (words[0] == "offline" || words[0] == "online") {
            Application.internetReachability = words[0] == "online" ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable;
        } else if (words[0] == "platform" && words.Length == 2 && Enum.TryParse(words[1], out RuntimePlatform platform)) {
            Application.platform = platform;
        } else if (words[0] == "select" && words.Length == 2 && Objects.ContainsKey("ToggleItem" + words[1])) {
            Toggle toggle = Get<Toggle>("ToggleItem" + words[1]);
            note = Tap(() => {
                if (toggle.interactable) {
                    toggle.isOn = !toggle.isOn;
                }
            });
        } else {
            MethodInfo method = Manager.GetType().GetMethods().FirstOrDefault(m => m.Name == words[0] && m.DeclaringType == Manager.GetType()
                && m.GetParameters().Length == words.Length - 1);
            if (method == null) {
                return "unknown command: " + line + Environment.NewLine + Screen();
            }
            object[] arguments;
            try {
                arguments = method.GetParameters().Select((p, i) => Argument(p.ParameterType, words[i + 1])).ToArray();
            } catch (Exception e) when (e is FormatException || e is OverflowException) {
                return "not a number that fits: " + line + Environment.NewLine + Screen();
            }
            if (!targets.TryGetValue(method.Name, out string target) && method.Name.StartsWith("Tap")) {
                target = char.ToLower(method.Name[3]) + method.Name.Substring(4);
            }
            // A button on an object that is gone or hidden cannot be tapped, though the press is made.
            bool gone = target != null && Objects.ContainsKey(target) && (!Shown(target) || covers.ContainsKey(target) && Shown(covers[target]));
            note = Tap(() => {
                if (!gone) {
                    method.Invoke(Manager, arguments);
                }
            }) ?? (gone ? "(nothing to tap there)" : null);
        }
        Settle();
        return (note == null ? string.Empty : note + Environment.NewLine) + Screen();
    }

    // Destroys the scene, so the managers save.
    public void Close()
    {
        SceneManager.LoadScene(string.Empty);
    }

    // What the screen shows, and what was heard, opened or shared since the last call.
    public string Screen()
    {
        StringBuilder screen = new StringBuilder();
        if (SceneChanged) {
            screen.AppendLine("scene: " + SceneManager.GetActiveScene().name);
        } else {
            Vector3 position = Objects["panelWalls"].transform.localPosition;
            FieldInfo view = typeof(WallPosition).GetFields().FirstOrDefault(f => f.GetValue(null).Equals(position));
            string buttons = string.Join(" ", new[] { "Left", "Back", "Right" }.Where(b => Shown("button" + b)).Select(b => b.ToLower()));
            screen.AppendLine("view: " + (view == null ? position.ToString() : view.Name) + "  buttons: " + buttons
                + (BannerView.Showing != null ? "  banner" : string.Empty) + (eventSystem.enabled ? string.Empty : "  input off"));
            Line(screen, "zoom", Shown("panelZoom") ? string.Join(" ", Children("zoomItems")) : null);
            Line(screen, "message", Shown("buttonMessage") ? Get<Text>("textMessage").text : null);
            Line(screen, "item", Shown("buttonGetItem") ? Get<Text>("textGetItem").text + " [" + Get<Image>("imageGetItem").sprite + "]" : null);
            Line(screen, "hint", Shown("imageHint") ? Get<Text>("textHintBody").text : null);
            Line(screen, "menu", Shown("imageMenu") ? "open" : null);
            Line(screen, "help", Shown("imageHelp") ? string.Join(" ", Children("imageHelp")) : null);
            if (Objects.ContainsKey("ToggleItem1")) {
                screen.AppendLine("inventory: " + string.Join(" ", Enumerable.Range(0, 5).Select(Slot)));
            } else {
                Line(screen, "found", string.Join(" ", Enumerable.Range(0, 7).Where(Found).Select(ItemSpriteName)));
            }
        }
        Line(screen, "sounds", string.Join(" ", AudioSource.Played));
        Line(screen, "opened", string.Join(" ", Application.OpenedURLs));
        Line(screen, "shared", string.Join(" | ", SocialConnector.SocialConnector.Shared.Concat(UniTwitter.Shared)));
        AudioSource.Played.Clear();
        Application.OpenedURLs.Clear();
        SocialConnector.SocialConnector.Shared.Clear();
        UniTwitter.Shared.Clear();
        return screen.ToString().TrimEnd().Replace("\n", Environment.NewLine);
    }

    private object Build(FieldInfo field)
    {
        Type type = field.FieldType;
        string name = field.Name;
        if (type == typeof(GameObject)) {
            return Make(name, name);
        }
        if (type == typeof(Sprite)) {
            return new Sprite { name = name };
        }
        if (type == typeof(ToggleGroup)) {
            return Make(name, name).AddComponent<ToggleGroup>();
        }
        if (type == typeof(AdMobRewardListener)) {
            return Make(name, name).AddComponent<AdMobRewardListener>();
        }
        Array slots = (Array)field.GetValue(Manager) ?? new GameObject[4];
        Array array = Array.CreateInstance(type.GetElementType(), slots.Length);
        for (int i = 0; i < array.Length; i++) {
            array.SetValue(Element(name, type.GetElementType(), i), i);
        }
        return array;
    }

    private object Element(string name, Type type, int i)
    {
        if (type == typeof(GameObject)) {
            return Make(name + "[" + i + "]", name);
        }
        if (type == typeof(Text)) {
            return Make(name + "[" + i + "]").AddComponent<Text>();
        }
        if (type == typeof(Sprite)) {
            return new Sprite { name = name == "spriteItemList" ? ItemSpriteName(i) : name + i };
        }
        // The inventory: ToggleItemN holds Background/ItemImage, the slot's picture.
        GameObject slot = Make("ToggleItem" + (i + 1));
        slot.transform.SetParent(Objects["itemToggleGroup"].transform, false);
        GameObject background = new GameObject("Background");
        background.transform.SetParent(slot.transform, false);
        Objects["imageItemList[" + i + "]"].name = "ItemImage";
        Objects["imageItemList[" + i + "]"].transform.SetParent(background.transform, false);
        Toggle toggle = slot.AddComponent<Toggle>();
        toggle.group = (ToggleGroup)Manager.GetType().GetField("itemToggleGroup").GetValue(Manager);
        toggle.interactable = false;
        return toggle;
    }

    // Item sprites are named from ItemName in ItemNumber order; the vegetables from MinigameItem.
    private string ItemSpriteName(int i)
    {
        if (Manager is GameManager) {
            string item = typeof(ItemNumber).GetFields().First(f => (int)f.GetValue(null) == i).Name;
            return (string)typeof(ItemName).GetField(item).GetValue(null);
        }
        return typeof(MinigameItem).GetFields().First(f => (int)f.GetValue(null) == i).Name.Substring(2).ToLower();
    }

    // A GameObject with what the game looks up on it: a Text on text fields, an Image on the
    // rest, a Button on buttons, the window's Animator.
    private GameObject Make(string key, string field = null)
    {
        GameObject go = new GameObject(key);
        Objects[key] = go;
        if (field == null) {
            return go;
        }
        if (field.StartsWith("text")) {
            // The kitchen clock starts at 00:00.
            go.AddComponent<Text>().text = field.EndsWith("Time") ? "00" : string.Empty;
        } else {
            go.AddComponent<Image>();
        }
        if (field.StartsWith("button")) {
            go.AddComponent<Button>();
        }
        if (field == "living5Window") {
            go.AddComponent<Animator>();
        }
        go.SetActive(!hidden.Contains(field) && !(field == "imageItemList" && Manager is GameManager));
        return go;
    }

    private static AudioClip[] Clips(string prefix)
    {
        return typeof(AUDIO).GetFields().Where(f => f.Name.StartsWith(prefix)).Select(f => new AudioClip { name = (string)f.GetValue(null) }).ToArray();
    }

    private object Argument(Type type, string word)
    {
        if (type == typeof(GameObject)) {
            return Objects.TryGetValue(word, out GameObject go) ? go : null;
        }
        return Convert.ChangeType(word, type, CultureInfo.InvariantCulture);
    }

    // A tap: the press is seen by the game's Update, and reaches the button only while input is on.
    private string Tap(Action press)
    {
        Input.PressMouseButton();
        if (!eventSystem.enabled) {
            return "(input is off: the tap is dropped)";
        }
        try {
            press();
        } catch (TargetInvocationException e) {
            // As in Unity, a handler's exception is logged and the game goes on.
            Debug.Log(e.InnerException);
        }
        return null;
    }

    // Runs the frames until every wait, fade and tween is over.
    private static void Settle()
    {
        Engine.Advance(Engine.FrameTime);
        for (int frames = 0; Engine.Busy && frames < 3600; frames++) {
            Engine.Advance(Engine.FrameTime);
        }
    }

    public bool Shown(string key)
    {
        return Objects.TryGetValue(key, out GameObject go) && go != null && go.activeInHierarchy;
    }

    private IEnumerable<string> Children(string key)
    {
        return Objects[key].transform.Cast<Transform>().Where(t => t.gameObject.activeSelf).Select(t => t.name);
    }

    private string Slot(int i)
    {
        string picture = Shown("imageItemList[" + i + "]") ? Get<Image>("imageItemList[" + i + "]").sprite.name : "-";
        return Get<Toggle>("ToggleItem" + (i + 1)).isOn ? "*" + picture : picture;
    }

    private bool Found(int i)
    {
        return !Get<Image>("imageItemList[" + i + "]").color.Equals(new Color(1f, 1f, 1f, 1f));
    }

    private static void Line(StringBuilder screen, string label, string text)
    {
        if (!string.IsNullOrEmpty(text)) {
            screen.AppendLine(label + ": " + text.Replace("\n", " "));
        }
    }
}
