using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Sounds in named groups: each group is a child object holding one AudioSource per loaded clip.
/// </summary>
public class SoundManager : MonoBehaviour
{
    /// <summary>
    /// Resources folder that LoadResourcesSound reads from, e.g. "Sounds/BGM/".
    /// </summary>
    public string SoundFolder = string.Empty;

    private Dictionary<string, GameObject> groups = new Dictionary<string, GameObject>();
    private Dictionary<AudioSource, Coroutine> fades = new Dictionary<AudioSource, Coroutine>();

    public void CreateGroup(string group)
    {
        if (groups.ContainsKey(group))
        {
            return;
        }
        GameObject obj = new GameObject(group);
        obj.transform.SetParent(transform, false);
        groups.Add(group, obj);
    }

    public AudioSource LoadResourcesSound(string group, string name)
    {
        GameObject obj = new GameObject(name);
        obj.transform.SetParent(groups[group].transform, false);
        AudioSource source = obj.AddComponent<AudioSource>();
        source.clip = Resources.Load<AudioClip>(SoundFolder + name);
        source.playOnAwake = false;
        source.loop = group == "BGM";
        return source;
    }

    /// <summary>
    /// Raises the volume from 0 to volume over time; blPlay starts the sound if it is not playing.
    /// </summary>
    public void FadeInVolume(AudioSource source, float volume, float time, bool blPlay)
    {
        if (blPlay && !source.isPlaying)
        {
            source.Play();
        }
        source.volume = 0f;
        StartFade(source, volume, time, false);
    }

    /// <summary>
    /// Lowers the volume to volume over time; blStop stops the sound at the end.
    /// </summary>
    public void FadeOutVolume(AudioSource source, float volume, float time, bool blStop)
    {
        StartFade(source, volume, time, blStop);
    }

    void StartFade(AudioSource source, float volume, float time, bool blStop)
    {
        StopFade(source);
        fades[source] = StartCoroutine(Fade(source, volume, time, blStop));
    }

    void StopFade(AudioSource source)
    {
        Coroutine fade;
        if (fades.TryGetValue(source, out fade))
        {
            StopCoroutine(fade);
            fades.Remove(source);
        }
    }

    IEnumerator Fade(AudioSource source, float volume, float time, bool blStop)
    {
        float from = source.volume;
        for (float t = 0f; t < time; t += Time.deltaTime)
        {
            source.volume = Mathf.Lerp(from, volume, t / time);
            yield return null;
        }
        source.volume = volume;
        if (blStop)
        {
            source.Stop();
        }
        fades.Remove(source);
    }

    public void Stop(string group)
    {
        foreach (AudioSource source in groups[group].GetComponentsInChildren<AudioSource>())
        {
            StopFade(source);
            source.Stop();
        }
    }

    public void SetVolume(string group, float volume)
    {
        foreach (AudioSource source in groups[group].GetComponentsInChildren<AudioSource>())
        {
            StopFade(source);
            source.volume = volume;
        }
    }
}
