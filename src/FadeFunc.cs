using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// A full-screen overlay that fades the screen out to a color and back in. Made on first use and
/// kept across scene loads.
/// </summary>
public class FadeFunc : MonoBehaviour
{
    private static FadeFunc instance = null;

    private Image overlay;

    public static FadeFunc Instance
    {
        get
        {
            if (instance == null)
            {
                GameObject obj = new GameObject("FadeCanvas");
                obj.AddComponent<Canvas>();
                instance = obj.AddComponent<FadeFunc>();
                instance.overlay = obj.AddComponent<Image>();
                instance.overlay.enabled = false;
                DontDestroyOnLoad(obj);
            }
            return instance;
        }
    }

    public void FadeOut(Color color, float time)
    {
        overlay.color = new Color(color.r, color.g, color.b, 0f);
        overlay.enabled = true;
        overlay.DOFade(1f, time).Play();
    }

    public void FadeIn(Color color, float time)
    {
        overlay.color = new Color(color.r, color.g, color.b, 1f);
        overlay.enabled = true;
        overlay.DOFade(0f, time).OnComplete(() => overlay.enabled = false).Play();
    }
}
