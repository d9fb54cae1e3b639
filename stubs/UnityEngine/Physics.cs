// Stand-in for UnityEngine's physics components and values (Collider, BoxCollider, Rigidbody, RaycastHit,
// LayerMask): they keep their settings; there is no physics simulation (no contacts, no triggers, bodies don't move).
using System;

namespace UnityEngine
{
    public class Collider : Component
    {
    }

    public class BoxCollider : Collider
    {
    }

    public enum ForceMode
    {
        Force = 0,
        Impulse = 1,
        VelocityChange = 2,
        Acceleration = 5
    }

    public class Rigidbody : Component
    {
        public bool useGravity { get; set; } = true;
        public float mass { get; set; } = 1f;
        public Vector3 velocity { get; set; }

        public void AddForce(Vector3 force) { AddForce(force, ForceMode.Force); }

        // The velocity change the force makes over one physics step.
        public void AddForce(Vector3 force, ForceMode mode)
        {
            switch (mode)
            {
                case ForceMode.Force: velocity += force * (Time.fixedDeltaTime / mass); break;
                case ForceMode.Acceleration: velocity += force * Time.fixedDeltaTime; break;
                case ForceMode.Impulse: velocity += force / mass; break;
                case ForceMode.VelocityChange: velocity += force; break;
            }
        }
    }

    public struct RaycastHit
    {
    }

    [Serializable]
    public struct LayerMask
    {
    }
}
