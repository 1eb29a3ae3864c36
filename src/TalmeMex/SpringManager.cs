/*
 * Calls UpdateSpring on each listed bone in LateUpdate, after Update, in array order.
 */
using UnityEngine;
using TalmeMex;

namespace TalmeMex
{
    public class SpringManager : MonoBehaviour
    {
        public SpringBone[] springBones;

        void LateUpdate ()
        {
            for (int i = 0; i < springBones.Length; ++i) {
                springBones[i].UpdateSpring ();
            }
        }
    }
}
