using UnityEngine;

/// <summary>
/// Holds the game event posted for AppSound, which clears it once handled.
/// </summary>
public class GameDefines : MonoBehaviour
{
    public static GameDefines instance = null;

    /// <summary>
    /// Empty until an event such as "catching" or "nextcatch" is posted.
    /// </summary>
    public string gEventName = string.Empty;

    void Awake()
    {
        instance = this;
    }
}
