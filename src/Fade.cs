using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The black cover on the "FadeController" object. FadeStart darkens it, waits, and clears it
/// again, raising an event at each step, so a view can be changed while the screen is dark.
/// </summary>
public class Fade : MonoBehaviour {

    public event Action FadeInStarted;
    public event Action FadeInFinished;
    public event Action FadeOutFinished;

    private Image image;

    private void Awake() {
        image = GetComponent<Image>();
        SetAlpha(0);
    }

    /// <summary>
    /// Darkens over time seconds, stays dark for wait seconds, then clears over time seconds.
    /// </summary>
    public void FadeStart(float time, float wait) {
        StartCoroutine(CoroutineFade(time, wait));
    }

    private IEnumerator CoroutineFade(float time, float wait) {
        if (FadeInStarted != null) {
            FadeInStarted();
        }
        for (float t = 0; t < time; t += Time.deltaTime) {
            SetAlpha(t / time);
            yield return null;
        }
        SetAlpha(1);
        if (FadeInFinished != null) {
            FadeInFinished();
        }
        yield return new WaitForSeconds(wait);
        for (float t = 0; t < time; t += Time.deltaTime) {
            SetAlpha(1 - t / time);
            yield return null;
        }
        SetAlpha(0);
        if (FadeOutFinished != null) {
            FadeOutFinished();
        }
    }

    private void SetAlpha(float alpha) {
        image.color = new Color(0, 0, 0, alpha);
    }
}
