using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Changes the scene behind the scene's fade: the screen darkens over the given seconds, and the
/// next scene loads once it is dark. Loading destroys the old scene, so its managers save.
/// </summary>
public class SceneNavigator : SingletonMonoBehaviour<SceneNavigator> {

    public void Change(string sceneName, float time) {
        Fade fade = GameObject.Find("FadeController").GetComponent<Fade>();
        fade.FadeInFinished += () => {
            SceneManager.LoadScene(sceneName);
        };
        fade.FadeStart(time, 0);
    }
}
