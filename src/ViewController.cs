using UnityEngine;

/// <summary>
/// One screen of a NavigationController; its Title and SubTitle show in the header.
/// </summary>
public class ViewController : MonoBehaviour
{
    public virtual string Title
    {
        get { return string.Empty; }
    }

    public virtual string SubTitle
    {
        get { return string.Empty; }
    }
}
