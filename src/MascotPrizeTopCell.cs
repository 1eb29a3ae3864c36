using UnityEngine;
using UnityEngine.Assertions;
using UnityEngine.Networking;
using UnityEngine.UI;

using Object = UnityEngine.Object;

/// <summary>
/// Has no fields or behaviour of its own; only its presence as a component is shown.
/// </summary>
public class MascotPrizeTopCell : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }


}
