// Stand-in for the Unity engine's physics types. The host delivers contacts with SendMessage.
using System;

namespace UnityEngine
{
    [Flags]
    public enum RigidbodyConstraints
    {
        None = 0,
        FreezeRotationX = 16,
        FreezeRotationY = 32,
        FreezeRotationZ = 64,
        FreezeRotation = FreezeRotationX | FreezeRotationY | FreezeRotationZ
    }

    public class Rigidbody : Component
    {
        public float drag;
        public RigidbodyConstraints constraints;
        public Vector3 velocity;

        /// <summary>
        /// A force on a body of 1 kg over one step of Time.deltaTime.
        /// </summary>
        public void AddForce(float x, float y, float z)
        {
            velocity = velocity + new Vector3(x, y, z) * Time.deltaTime;
        }
    }

    public class Collider : Component
    {
    }

    public class Collision
    {
        public GameObject gameObject;
        public ContactPoint[] contacts;
    }

    public struct ContactPoint
    {
        public Vector3 point;
        public Vector3 normal;
    }
}
