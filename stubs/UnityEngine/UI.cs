// Stand-in for Unity's UI, EventSystem and scene loading (UnityEngine.UI, .EventSystems,
// .SceneManagement): Unity is not here. Nothing is drawn; the components hold what would show.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text { get; set; } = string.Empty;
    }

    public class Image : MonoBehaviour
    {
        public Sprite sprite { get; set; }

        public Color color { get; set; } = new Color(1f, 1f, 1f, 1f);

        public float fillAmount { get; set; } = 1f;

        public bool raycastTarget { get; set; } = true;
    }

    public class Selectable : MonoBehaviour
    {
        public bool interactable { get; set; } = true;
    }

    public class Button : Selectable
    {
    }

    public class Toggle : Selectable
    {
        private bool on;
        private ToggleGroup toggleGroup;

        // Turning one toggle of a group on turns the others off.
        public bool isOn
        {
            get { return on; }
            set {
                on = value;
                if (value && toggleGroup != null) {
                    foreach (Toggle other in toggleGroup.toggles.Where(t => t != this)) {
                        other.on = false;
                    }
                }
            }
        }

        public ToggleGroup group
        {
            get { return toggleGroup; }
            set {
                toggleGroup?.toggles.Remove(this);
                toggleGroup = value;
                toggleGroup?.toggles.Add(this);
            }
        }
    }

    public class ToggleGroup : MonoBehaviour
    {
        internal readonly List<Toggle> toggles = new List<Toggle>();

        public bool AnyTogglesOn()
        {
            return toggles.Any(t => t.isOn);
        }

        public IEnumerable<Toggle> ActiveToggles()
        {
            return toggles.Where(t => t.isOn);
        }
    }
}

namespace UnityEngine.EventSystems
{
    // While it is disabled, no tap reaches a button.
    public class EventSystem : MonoBehaviour
    {
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        private static string activeScene = string.Empty;

        public static Scene GetActiveScene()
        {
            return new Scene { name = activeScene };
        }

        // Destroys the scene's objects, but those kept by DontDestroyOnLoad, and makes the named
        // scene the active one. The scenes' own content is not here: the host builds it.
        public static void LoadScene(string sceneName)
        {
            foreach (Object obj in Object.live.ToList()) {
                if (obj is GameObject go ? go.transform.parent == null && !go.kept : !(obj is Component) && !obj.kept) {
                    Object.Destroy(obj);
                }
            }
            activeScene = sceneName;
        }
    }
}
