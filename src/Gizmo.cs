/*
 * Draws a wire sphere of gizmoSize and gizmoColor at the object's position in the Scene view.
 */
using UnityEngine;

public class Gizmo : MonoBehaviour {

    /// <summary>
    /// Gizmo的 大小
    /// </summary>
    public float gizmoSize = 0.3f;
    public Color gizmoColor = Color.yellow;

    void OnDrawGizmos()
    {
        Gizmos.color = gizmoColor;
        Gizmos.DrawWireSphere(transform.position, gizmoSize);
    }

}
