/*
 * Marks a sphere of radius times radiusVolume around this transform that SpringBone pushes tips
 * out of, and draws it green when selected.
 */
using UnityEngine;

namespace TalmeMex
{
    public class SpringCollider : MonoBehaviour
    {
        public float radius = 0.5f;
        public float radiusVolume = 1f;

        void OnDrawGizmosSelected ()
        {
            Gizmos.color = Color.green;
            Gizmos.DrawWireSphere (transform.position, radius * radiusVolume);
        }

    }
}
