using UnityEngine;

/// <summary>
/// Holds references for a selectable set row; shows no behaviour of its own.
/// </summary>
public class PrizeCellController : MonoBehaviour
{
    [SerializeField] GameObject chkbox;
    [SerializeField] UnityEngine.UI.Text cellTitle;
    [SerializeField] UnityEngine.UI.Image[] itemImgs;


    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
