using UnityEngine;

/// <summary>
/// Instance is the live T in the scene, found the first time it is asked for and kept while it
/// lives. Once it is destroyed, the next call finds the new one.
/// </summary>
public class SingletonMonoBehaviour<T> : MonoBehaviour where T : MonoBehaviour {

    private static T instance;

    public static T Instance {
        get {
            if (instance == null) {
                instance = FindObjectOfType<T>();
                if (instance == null) {
                    Debug.Log(typeof(T) + " is not in the scene.");
                }
            }
            return instance;
        }
    }
}
