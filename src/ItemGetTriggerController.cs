/*
 * Logs every trigger entry and passes any collider tagged Jewel to ItemGet, which frees its slot
 * and shows its points.
 */
using UnityEngine;

public class ItemGetTriggerController : MonoBehaviour {

    [SerializeField]
    ItemCreateController jewelCreate;

    private void OnTriggerEnter(Collider other)
    {
        Debug.Log("OnTriggerEnter");


        if (other.tag == "Jewel")
        {
            Debug.Log("OnTriggerEnter Jewel!!!");

            jewelCreate.ItemGet(other.gameObject);
        }

    }

}
