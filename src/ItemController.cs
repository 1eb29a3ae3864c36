using UnityEngine;

public class ItemController : MonoBehaviour
{
    [SerializeField]
    GameObject itemFolder;

    [SerializeField]
    GameObject catchedFolder;

    // Use this for initialization
    void Start()
    {


    }

    // Update is called once per frame
    void Update()
    {
        // Has no effect at present.
        if (this.gameObject.transform.position.y <= 0.8 )
            {
            }
    }
}
