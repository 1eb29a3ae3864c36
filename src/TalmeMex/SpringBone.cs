/*
 * Makes a bone swing like a spring toward its child. Start records the rest distance to the child.
 * Each UpdateSpring call, driven by SpringManager, restores the rest rotation and advances a tip
 * point by Verlet integration. It then holds the tip at that distance, pushes it out of
 * SpringCollider spheres, and rotates the bone to face it.
 */
using UnityEngine;

namespace TalmeMex
{
    public class SpringBone : MonoBehaviour
    {
        public Vector3 boneAxis = new Vector3(0f, 1f, 0f);
        public float radius = 0.5f;
        public float radiusVolume = 1f;
        public Transform child;
        public float stiffnessForce = 0.2f;
        public float dragForce = 0.1f;
        public Vector3 springForce = new Vector3(0f, -0.05f, 0f);
        public SpringCollider[] colliders;
        public bool debug = false;
        private float springLength;
        private Quaternion localRotation;
        private Transform trs;
        private Vector3 currTipPos;
        private Vector3 prevTipPos;

        void Awake ()
        {
            trs = transform;
            localRotation = transform.localRotation;
        }

        void Start ()
        {
            // child must be assigned. This distance becomes the fixed length the tip is held at.
            springLength = Vector3.Distance (trs.position, child.position);
            currTipPos = child.position;
            prevTipPos = child.position;
        }

        public void UpdateSpring ()
        {
            // Resetting to the rest rotation each step keeps swings from piling up.
            trs.localRotation = Quaternion.identity * localRotation;

            // The division by dt here cancels the multiplication at the Verlet step. Each frame's
            // push is therefore stiffness plus drag plus springForce whatever the frame time; for
            // example, (0,-0.05,0) lowers the tip by 0.05.
            float dt = Time.deltaTime * Time.deltaTime;
            Vector3 stiffness = trs.rotation * (boneAxis * stiffnessForce) / dt;
            Vector3 drag = (prevTipPos - currTipPos) * dragForce / dt;
            Vector3 force = springForce / dt;

            Vector3 crt = currTipPos;

            // Verlet step: the current position, plus the velocity (current minus previous), plus
            // the push.
            currTipPos = currTipPos - prevTipPos + currTipPos + (stiffness + drag + force) * dt;
            currTipPos = (currTipPos - trs.position).normalized * springLength + trs.position;

            // handle colliders
            for (int i = 0; i < colliders.Length; ++i) {
                // Radii add, for example 0.5*1 + 0.5*1 = 1.0. A tip 0.8 from a collider centre is
                // moved out to 1.0 along the normal, then back onto the bone length.
                if (Vector3.Distance (currTipPos, colliders[i].transform.position) <= radius * radiusVolume + colliders[i].radius * colliders[i].radiusVolume) {
                    Vector3 normal = (currTipPos - colliders[i].transform.position).normalized;
                    currTipPos = colliders[i].transform.position + normal * (radius * radiusVolume + colliders[i].radius * colliders[i].radiusVolume);
                    currTipPos = (currTipPos - trs.position).normalized * springLength + trs.position;
                }
            }

            prevTipPos = crt;

            Vector3 worldBoneAxis = trs.TransformDirection (boneAxis);
            // The swing turns the bone's world axis onto the tip direction and is applied on top
            // of the rest rotation.
            Quaternion swing = Quaternion.FromToRotation (worldBoneAxis, currTipPos - trs.position);

            trs.rotation = swing * trs.rotation;
        }

        void OnDrawGizmos ()
        {
            if (debug) {
                Gizmos.color = Color.yellow;
                Gizmos.DrawWireSphere (currTipPos, radius * radiusVolume);
            }
        }

    }
}
