using UnityEngine;

/// <summary>
/// The older name of SingletonMonoBehaviour, which some callers still use. It is the same base.
/// </summary>
public class SingletonMonoBehaviourOld<T> : SingletonMonoBehaviour<T> where T : MonoBehaviour {
}
