using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Plays the clips that the scene assigns, found by the names in AUDIO. An unknown name is logged
/// and plays nothing.
/// </summary>
public class AudioManager : SingletonMonoBehaviourOld<AudioManager> {

    public AudioClip[] bgmList;
    public AudioClip[] seList;

    private AudioSource bgmSource;
    private AudioSource seSource;

    private void Awake() {
        bgmSource = gameObject.AddComponent<AudioSource>();
        bgmSource.loop = true;
        seSource = gameObject.AddComponent<AudioSource>();
    }

    /// <summary>
    /// Loops the named track. A track already playing is faded out first, losing fadeSpeedRate of
    /// its volume a second; the same track goes on as it is.
    /// </summary>
    public void PlayBGM(string name, float fadeSpeedRate) {
        AudioClip clip = FindClip(bgmList, name);
        if (clip == null || (bgmSource.isPlaying && bgmSource.clip == clip)) {
            return;
        }
        if (bgmSource.isPlaying) {
            StartCoroutine(CoroutineFadeOutBGM(fadeSpeedRate, clip));
        } else {
            PlayClip(clip);
        }
    }

    public void PlaySE(string name, float delay = 0f) {
        AudioClip clip = FindClip(seList, name);
        if (clip != null) {
            StartCoroutine(CoroutinePlaySE(clip, delay));
        }
    }

    /// <summary>
    /// Lowers the track's volume by fadeSpeedRate a second until it is silent, then stops it.
    /// </summary>
    public void FadeOutBGM(float fadeSpeedRate) {
        StartCoroutine(CoroutineFadeOutBGM(fadeSpeedRate, null));
    }

    private IEnumerator CoroutinePlaySE(AudioClip clip, float delay) {
        if (delay > 0) {
            yield return new WaitForSeconds(delay);
        }
        seSource.PlayOneShot(clip);
    }

    private IEnumerator CoroutineFadeOutBGM(float fadeSpeedRate, AudioClip next) {
        while (bgmSource.volume > 0) {
            bgmSource.volume -= fadeSpeedRate * Time.deltaTime;
            yield return null;
        }
        bgmSource.Stop();
        if (next != null) {
            PlayClip(next);
        }
    }

    private void PlayClip(AudioClip clip) {
        bgmSource.clip = clip;
        bgmSource.volume = 1f;
        bgmSource.Play();
    }

    private AudioClip FindClip(AudioClip[] list, string name) {
        AudioClip clip = Array.Find(list, c => c.name == name);
        if (clip == null) {
            Debug.Log("音声が見つからないのじゃ: " + name);
        }
        return clip;
    }
}
